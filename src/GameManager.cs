/*
 * Publishes itself through a static instance on Awake and shows the failed panel on crash.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager instance;
	public GameObject[] _vehicleDestructors;
	public GameObject levelFailedPanel;

	void Awake () {
		instance = this;
	}

	public void LevelFailedByCrash () {
		levelFailedPanel.SetActive (true);
	}
}
