/*
 * Keeps game progress and settings in PlayerPrefs through static getters and setters, so any
 * script can call them without an instance. Per-level and per-vehicle values use the base key plus
 * the number, so level 3's best score lives under "LevelBest3". Flags are stored as the string
 * "true" and read back by exact comparison. Because a missing int key reads as 0, some getters
 * turn 0 into a default.
 */
using UnityEngine;

public class GameData : MonoBehaviour {

	public static int starCollected;

	public static void SetTotalScore(int totalScore)
	{
		PlayerPrefs.SetInt ("TotalScore",totalScore);
	}

	public static int GetTotalScore()
	{
		return PlayerPrefs.GetInt ("TotalScore");
	}
		
	public static void SetLevelBest(int levelBest, int level)
	{
		PlayerPrefs.SetInt ("LevelBest" + level,levelBest);
	}

	public static int GetLevelBest(int level)
	{
		return PlayerPrefs.GetInt ("LevelBest" + level);
	}
		
	public static bool IsNeverRate()
	{
		// Any stored value other than exactly "true", including a missing key, counts as false.
		if (PlayerPrefs.GetString("IsNeverRate")=="true") 
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}

	public static void SetNeverRate()
	{
		PlayerPrefs.SetString("IsNeverRate","true");
	}

	public static bool IsRated()
	{
		if (PlayerPrefs.GetString("IsRated")=="true") 
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}

	public static void SetIsRated()
	{
		PlayerPrefs.SetString("IsRated","true");
	}

	public static int SteeringPos()
	{
		// A missing key and a stored 0 both read as 0, so ChangeSteeringTo(0) later reads back as
		// -1.
		if (PlayerPrefs.GetInt ("SteeringPos") == 0) 
		{
			return -1;
		}
		return PlayerPrefs.GetInt ("SteeringPos");
	}

	public static void ChangeSteeringTo(int val)
	{
		PlayerPrefs.SetInt ("SteeringPos",val);
	}

	public static int GetCoins()
	{
		return PlayerPrefs.GetInt ("Coins");
	}
	public static void SetCoins(int coins)
	{
		PlayerPrefs.SetInt ("Coins",coins);
	}

	//stars
	public static int GetCurrentLevelStar(int levelNo)
	{
		return PlayerPrefs.GetInt ("CurrentLevelStar" + levelNo);
	}

	public static void SetCurrentLevelStar(int levelNo, int noOfStar)
	{
		PlayerPrefs.SetInt ("CurrentLevelStar" + levelNo,noOfStar);
	}

	//Unlock Save

	public static bool IsLevelUnlock(int levelNo)
	{
		// Level 1 and any lower number count as unlocked without a saved flag.
		if (levelNo <= 1) 
		{
			return true;
		}
		if (PlayerPrefs.GetString("IsLevelUnlock" + levelNo)=="true") 
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}

	public static void UnlockLevel(int levelNo)
	{
		PlayerPrefs.SetString("IsLevelUnlock" + levelNo,"true");
	}

	//Vehicle Unlock Save


	public static bool IsVehicleUnlock(int vehicleNo)
	{
		// Vehicle 1 and any lower number are available without a saved flag.
		if (vehicleNo <= 1) 
		{
			return true;
		}
		if (PlayerPrefs.GetString("IsVehicleUnlock" + vehicleNo)=="true") 
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}

	public static void UnLockVehicle(int vehicleNo)
	{
		PlayerPrefs.SetString("IsVehicleUnlock" + vehicleNo,"true");
	}

	// Use this for initialization
	void Start () {

	}

	public static string GetComeFrom()
	{
		return PlayerPrefs.GetString ("ComeFrom");
	}

	public static void SetComeFrom(string val)
	{
		PlayerPrefs.SetString ("ComeFrom",val);
	}

	public static void SetLevel(int no)
	{
		PlayerPrefs.SetInt ("Level",no);
	}

	public static int GetLevel()
	{
		// An unset level reads 0 and becomes 1; SetLevel(0) likewise reads back as 1.
		if (PlayerPrefs.GetInt ("Level") == 0) {
			return 1;
		}
		return PlayerPrefs.GetInt ("Level");
	}

	public static void SetVehicleNo(int no)
	{
		PlayerPrefs.SetInt ("Vehicle",no);
	}

	public static int GetVehicleNo()
	{
		// Same default as GetLevel: unset or 0 gives vehicle 1.
		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			return 1;
		}
		return PlayerPrefs.GetInt ("Vehicle");
	}

	// Update is called once per frame
	void Update () {
		
	}
}
