/*
 * Ends the run when a collider whose name contains "col" enters, swapping the vehicle for its
 * destructor prefab and reporting a crash.
 */
using UnityEngine;

public class FallOffDetector : MonoBehaviour {

	private bool isDestroyed;

	void OnTriggerEnter(Collider col) 
	{
		if (col.transform.name.Contains("col") && !isDestroyed)
		{
			if (!FindObjectOfType<vehicleController>()) {
				return;
			}
			// Set first so repeat entries do nothing.
			isDestroyed = true;
			GameObject vehicleDestructor = Instantiate (GameManager.instance._vehicleDestructors [GameData.GetVehicleNo ()]);
			vehicleController vh = FindObjectOfType<vehicleController> ();
			vehicleDestructor.transform.position = vh.transform.position;
			Destroy (vh.gameObject);
			GameManager.instance.LevelFailedByCrash ();
		}	
	}
}
