using UnityEngine;

public class DollarHandler : MonoBehaviour {

	private bool isCollected;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) 
	{
		if (other.name == "colBody" && !isCollected)
		{
			// The collider name check means only the vehicle body collects; isCollected is set
			// before Destroy so that a second trigger cannot pay again.
			isCollected = true;
			Destroy(gameObject);
			GameObject sound_coin = Instantiate(Resources.Load("CoinSound")) as GameObject; 
			if (Camera.main) 
			{
				sound_coin.transform.position = Camera.main.transform.position;
			}
			GameData.SetCoins (GameData.GetCoins () + 10);
		}
	}
}
