/*
 * Builds a small scene in code, sends it the engine's messages and prints what each part did.
 * Saved data is set first, then the manager gets Awake so its static instance exists. Two level
 * buttons print their stars and lock, and the body collider touches a dollar pickup and a star
 * pickup. The rating object is then started and time moved on, and last the fall-off trigger
 * wrecks the vehicle.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The engine's part: a scene built in code as the editor would wire it, then the engine's messages.
T Add<T> (string name) where T : Component, new () {
	return new GameObject (name).AddComponent<T> ();
}

// Saved values are wiped first, so every printed result comes only from the values set below.
PlayerPrefs.DeleteAll ();
GameData.SetLevel (2);
GameData.SetVehicleNo (2);
GameData.SetCurrentLevelStar (1, 2);

Camera camera = Add<Camera> ("Main Camera");
camera.transform.position = new Vector3 (0, 5, -10);
vehicleController vehicle = Add<vehicleController> ("Vehicle");
vehicle.transform.position = new Vector3 (3, 0, 40);
Collider body = Add<Collider> ("colBody");
GameManager manager = Add<GameManager> ("GameManager");
// The crash at the end looks for a clone of Wreck2, the entry at the saved vehicle number 2.
manager._vehicleDestructors = new [] { new GameObject ("Wreck0"), new GameObject ("Wreck1"), new GameObject ("Wreck2") };
manager.levelFailedPanel = new GameObject ("LevelFailed");
manager.levelFailedPanel.SetActive (false);
manager.gameObject.SendMessage ("Awake");

foreach (int levelNo in new [] { 1, 2 }) {
	LevelButtons button = Add<LevelButtons> ("Level" + levelNo);
	button.levelNo = levelNo;
	button.levelText = Add<Text> ("Text");
	button.lockObj = new GameObject ("Lock");
	button.stars = new [] { new GameObject ("Star1"), new GameObject ("Star2"), new GameObject ("Star3") };
	button.gameObject.SendMessage ("Awake");
	Console.WriteLine ("Level button " + button.levelText.text + ": stars lit " + Array.FindAll (button.stars, s => s.activeSelf).Length + " of 3, lock shown " + button.lockObj.activeSelf);
}

Add<DollarHandler> ("Dollar").gameObject.SendMessage ("OnTriggerEnter", body);
Add<CoinHandler> ("Star").gameObject.SendMessage ("OnTriggerEnter", body);
Console.WriteLine ("Coins " + GameData.GetCoins () + ", stars collected " + GameData.starCollected + ", sounds at " + GameObject.Find ("CoinSound(Clone)").transform.position + " and " + GameObject.Find ("StarSound(Clone)").transform.position);

Add<JGoogleAnalytics> ("Analytics");
GameObject rate = new GameObject ("Rate");
rate.AddComponent<RateCallHandler> ();
TimerHandler timer = rate.AddComponent<TimerHandler> ();
rate.SendMessage ("Start");
rate.SendMessage ("OnRateStarted");
// Time moves on by the timer's whole wait before focus returns; the tests expect no analytics
// output when focus returns first.
Engine.Advance (timer.waitTime);
rate.SendMessage ("OnApplicationFocus", true);
Engine.Advance (1);

Add<FallOffDetector> ("FallOff").gameObject.SendMessage ("OnTriggerEnter", body);
GameObject wreck = GameObject.Find ("Wreck2(Clone)");
Console.WriteLine ("Crash: " + wreck.name + " at " + wreck.transform.position + ", vehicle gone " + !vehicle + ", failed panel shown " + manager.levelFailedPanel.activeSelf);
