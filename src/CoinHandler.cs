/*
 * Counts a star pickup when an object named "colBody" enters this trigger, then removes the pickup
 * and spawns a sound prefab at the main camera.
 */
using UnityEngine;

public class CoinHandler : MonoBehaviour {

	private bool isCollected;
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){

		if(other.name == "colBody" && !isCollected){


			// Destroy is deferred until the frame ends, so this flag keeps further trigger events
			// from counting the same star twice.
			isCollected = true;
			GameData.starCollected++;
			Destroy (this.gameObject);

			GameObject sound_star = Instantiate(Resources.Load("StarSound")) as GameObject;
			// Without a main camera, the sound keeps the prefab's own position.
			if(Camera.main)
			sound_star.transform.position = Camera.main.transform.position;



		}

	}

}
