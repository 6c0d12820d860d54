/*
 * Shows a level button's number, earned stars and lock state from GameData when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButtons : MonoBehaviour {

	public GameObject[] stars;
	public GameObject lockObj;
    public Text levelText;
    public int levelNo;

	// Use this for initialization
	void Start () {

	}

	void Awake() {
		CheckLock ();
    }
	// Update is called once per frame
	void Update () {
	
	}

    public void CheckLock() {
        levelText.text = "" + levelNo;
        SetStar();

        // The lock overlay is only ever hidden here, never re-shown.
        if (GameData.IsLevelUnlock(levelNo))
        {
            lockObj.SetActive(false);
        }
    }

    void SetStar() {
        for (int i = 0; i < stars.Length; i++) {
            stars [i].SetActive (false);
        }
        // With a score of 2, stars 0 and 1 are shown; the score must not exceed stars.Length.
        for (int i = 0; i < GameData.GetCurrentLevelStar(levelNo); i++) {
            stars [i].SetActive (true);
        }
    }
}
