/*
 * Checks the game's scripts by building objects in code and sending them the engine's messages,
 * then reading saved data, object state and printed output. Console output, PlayerPrefs, the
 * static star count and the scene are shared by the whole process. The constructor therefore
 * resets them before each test, and parallel runs are turned off. The Button, Manager and
 * RateStarted helpers fill a component's fields before sending it Start or Awake.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from a clean scene and clean PlayerPrefs, with what is printed caught.
public class JobTests {

	/// <summary>
	/// xUnit makes a new class instance per test, so each test reads only its own printed lines.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public JobTests () {
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
		// The star count is reset on its own, apart from clearing PlayerPrefs.
		GameData.starCollected = 0;
		Console.SetOut (output);
	}

	static T Add<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	[Fact]
	public void SaveDataReadsBack () {
		GameData.SetCoins (40);
		GameData.SetLevel (4);
		GameData.SetVehicleNo (3);
		GameData.ChangeSteeringTo (1);
		GameData.SetCurrentLevelStar (2, 3);
		GameData.SetLevelBest (900, 2);
		GameData.UnlockLevel (3);
		GameData.UnLockVehicle (2);
		GameData.SetIsRated ();
		GameData.SetNeverRate ();
		// SetLevelBest takes the score first and the level second, unlike SetCurrentLevelStar;
		// level 3, never given stars or a best, reads back 0 for both.
		Assert.Equal (new [] { 40, 4, 3, 1, 3, 0, 900, 0 }, new [] { GameData.GetCoins (), GameData.GetLevel (), GameData.GetVehicleNo (), GameData.SteeringPos (),
			GameData.GetCurrentLevelStar (2), GameData.GetCurrentLevelStar (3), GameData.GetLevelBest (2), GameData.GetLevelBest (3) });
		// Unlocking level 3 or vehicle 2 leaves the next number locked.
		Assert.True (GameData.IsLevelUnlock (3) && !GameData.IsLevelUnlock (4) && GameData.IsVehicleUnlock (2) && !GameData.IsVehicleUnlock (3));
		Assert.True (GameData.IsRated () && GameData.IsNeverRate ());
	}

	[Fact]
	public void SaveDataDefaults () {
		// With nothing saved, level and vehicle read 1 and steering reads -1.
		Assert.Equal (new [] { 1, 1, -1 }, new [] { GameData.GetLevel (), GameData.GetVehicleNo (), GameData.SteeringPos () });
		Assert.True (GameData.IsLevelUnlock (1) && GameData.IsVehicleUnlock (1));
		Assert.False (GameData.IsLevelUnlock (2) || GameData.IsVehicleUnlock (2) || GameData.IsRated () || GameData.IsNeverRate ());
	}

	LevelButtons Button (int levelNo) {
		LevelButtons button = Add<LevelButtons> ("Level" + levelNo);
		button.levelNo = levelNo;
		button.levelText = Add<Text> ("Text");
		button.lockObj = new GameObject ("Lock");
		button.stars = new [] { new GameObject ("Star1"), new GameObject ("Star2"), new GameObject ("Star3") };
		// Awake is sent only after every field is filled, since the assertions read its results
		// straight after.
		button.gameObject.SendMessage ("Awake");
		return button;
	}

	[Fact]
	public void LevelButtonShowsItsNumberStarsAndLock () {
		GameData.UnlockLevel (2);
		GameData.SetCurrentLevelStar (2, 2);
		GameData.SetCurrentLevelStar (3, 1);
		LevelButtons unlocked = Button (2);
		// Level 3 is never unlocked but has 1 star saved, so its lock is expected to show
		// alongside one lit star.
		LevelButtons locked = Button (3);
		Assert.Equal ("2", unlocked.levelText.text);
		Assert.Equal (new [] { true, true, false }, Array.ConvertAll (unlocked.stars, s => s.activeSelf));
		Assert.False (unlocked.lockObj.activeSelf);
		Assert.Equal (new [] { true, false, false }, Array.ConvertAll (locked.stars, s => s.activeSelf));
		Assert.True (locked.lockObj.activeSelf);
	}

	[Fact]
	public void BodyCollectsEachPickupOnce () {
		Camera camera = Add<Camera> ("Main Camera");
		camera.transform.position = new Vector3 (0, 5, -10);
		Collider body = Add<Collider> ("colBody");
		DollarHandler dollar = Add<DollarHandler> ("Dollar");
		CoinHandler star = Add<CoinHandler> ("Star");
		foreach (Component pickup in new Component [] { dollar, star }) {
			// Each pickup gets two triggers; Assert.False on its object relies on
			// UnityEngine.Object's bool conversion, and the totals of 10 coins and 1 star show the
			// second trigger added nothing.
			pickup.gameObject.SendMessage ("OnTriggerEnter", body);
			pickup.gameObject.SendMessage ("OnTriggerEnter", body);
			Assert.False (pickup.gameObject);
		}
		Assert.Equal (10, GameData.GetCoins ());
		Assert.Equal (1, GameData.starCollected);
		// Each pickup's sound is expected at the camera's position.
		Assert.Equal (camera.transform.position, GameObject.Find ("CoinSound(Clone)").transform.position);
		Assert.Equal (camera.transform.position, GameObject.Find ("StarSound(Clone)").transform.position);
	}

	[Fact]
	public void OtherCollidersCollectNothing () {
		Collider wheel = Add<Collider> ("colWheel");
		DollarHandler dollar = Add<DollarHandler> ("Dollar");
		CoinHandler star = Add<CoinHandler> ("Star");
		// A collider named other than colBody must neither count nor remove a pickup.
		dollar.gameObject.SendMessage ("OnTriggerEnter", wheel);
		star.gameObject.SendMessage ("OnTriggerEnter", wheel);
		Assert.Equal (0, GameData.GetCoins ());
		Assert.Equal (0, GameData.starCollected);
		Assert.True (dollar.gameObject);
		Assert.True (star.gameObject);
	}

	GameManager Manager () {
		GameManager manager = Add<GameManager> ("GameManager");
		manager._vehicleDestructors = new [] { new GameObject ("Wreck0"), new GameObject ("Wreck1"), new GameObject ("Wreck2") };
		manager.levelFailedPanel = new GameObject ("LevelFailed");
		manager.levelFailedPanel.SetActive (false);
		manager.gameObject.SendMessage ("Awake");
		return manager;
	}

	[Fact]
	public void FallingOffWrecksTheSavedVehicleOnce () {
		GameData.SetVehicleNo (2);
		GameManager manager = Manager ();
		vehicleController vehicle = Add<vehicleController> ("Vehicle");
		vehicle.transform.position = new Vector3 (3, 0, 40);
		Collider body = Add<Collider> ("colBody");
		GameObject detector = Add<FallOffDetector> ("FallOff").gameObject;
		detector.SendMessage ("OnTriggerEnter", body);
		// Saved vehicle 2 is expected to pick the clone of Wreck2, placed where the vehicle stood.
		GameObject wreck = GameObject.Find ("Wreck2(Clone)");
		Assert.Equal (vehicle.transform.position, wreck.transform.position);
		Assert.False (vehicle.gameObject);
		Assert.True (manager.levelFailedPanel.activeSelf);
		// Renaming the first wreck means a second Find can only hit a new clone, so null shows the
		// second trigger made none.
		wreck.name = "first wreck";
		detector.SendMessage ("OnTriggerEnter", body);
		Assert.Null (GameObject.Find ("Wreck2(Clone)"));
	}

	[Fact]
	public void FallingOffWithNoVehicleDoesNothing () {
		GameManager manager = Manager ();
		// No vehicle exists here; with the default vehicle 1, no clone of Wreck1 may appear and
		// the panel must stay hidden.
		Add<FallOffDetector> ("FallOff").gameObject.SendMessage ("OnTriggerEnter", Add<Collider> ("colBody"));
		Assert.Null (GameObject.Find ("Wreck1(Clone)"));
		Assert.False (manager.levelFailedPanel.activeSelf);
	}

	GameObject RateStarted () {
		Add<JGoogleAnalytics> ("Analytics");
		// Level 3 is what the rated event's label is expected to carry.
		GameData.SetLevel (3);
		GameObject rate = new GameObject ("Rate");
		rate.AddComponent<RateCallHandler> ();
		rate.AddComponent<TimerHandler> ();
		rate.SendMessage ("Start");
		rate.SendMessage ("OnRateStarted");
		return rate;
	}

	[Fact]
	public void RatingReportsOnceAfterTheWait () {
		GameObject rate = RateStarted ();
		// Five seconds passes the default three-second wait; the later focus loss must add no
		// lines to the four expected.
		Engine.Advance (5);
		rate.SendMessage ("OnApplicationFocus", true);
		Engine.Advance (1);
		rate.SendMessage ("OnApplicationFocus", false);
		Engine.Advance (1);
		Assert.Equal (new [] { "OpenURL: market://details?id=com.example.stuntracer", "Analytics view: App Rated",
			"Analytics key: SCREEN = RatedSuccessfully", "Analytics event: Level / 3 / Rated" }, output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void ComingBackBeforeTheWaitReportsNothing () {
		GameObject rate = RateStarted ();
		// Focus returns before any time passes, so nothing from analytics may be printed.
		rate.SendMessage ("OnApplicationFocus", true);
		Engine.Advance (1);
		Assert.DoesNotContain ("Analytics", output.ToString ());
	}
}
