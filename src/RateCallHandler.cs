using UnityEngine;
using UnityEngine.UI;

public class RateCallHandler : MonoBehaviour {

    JGoogleAnalytics jGoogleAnalytics;
    bool isRatedClick = false;
    bool isTimerFinished = false;

    /// <summary>
    /// Start is called on the frame when a script is enabled just before
    /// any of the Update methods is called the first time.
    /// </summary>
    void Start()
    {
        // to check if a object Exist Use this  IF-else Statement
        if (FindObjectOfType<JGoogleAnalytics>()) {
            jGoogleAnalytics = FindObjectOfType<JGoogleAnalytics> ();
        }
    }

    /// <summary>
    /// OnApplicationFocus is called when the game gains or loses focus,
    /// e.g. when returning from the store after pressing the Rate button.
    /// </summary>
    /// <param name="hasFocus">The focus state of the game.</param>
    void OnApplicationFocus(bool hasFocus)
    {
        // Runs on both gaining and losing focus; the check waits one second.
        Invoke ("CheckisRated", 1);
    }

    /// <summary>
    /// This function is Called On Application Focus
    /// </summary>
    void CheckisRated() {
        if (isRatedClick && isTimerFinished) {
            // Cleared before sending so one rate tap reports at most once, though focus changes
            // keep arriving.
            isRatedClick = false;
            SendDataToGoogle ();
        }
    }

    /// <summary>
    /// Use to SEnd Data To google
    /// </summary>
    void SendDataToGoogle() { 
        if (jGoogleAnalytics) {
            jGoogleAnalytics.SendView ("App Rated");
            jGoogleAnalytics.SetKey ("SCREEN", "RatedSuccessfully");
            // Level reads as 0 when no "Level" key is saved.
            jGoogleAnalytics.SendEvent ("Level", "" + PlayerPrefs.GetInt("Level"), "Rated");
        }
    }

    /// <summary>
    /// This function is Called when Google Play Store is Called may be by Pressing Rate Now
    /// </summary>
    public void OnRateStarted()
    {
        Application.OpenURL ("market://details?id=com.example.stuntracer");
        isRatedClick = true;
        SendMessage ("StartNextTime", SendMessageOptions.DontRequireReceiver);
        // SendMessage runs receivers immediately, so this reset comes after it: a StartNextTime
        // that calls GainSomethingByTime at once has its flag cleared.
        isTimerFinished = false;
    }

    public void GainSomethingByTime() {
        isTimerFinished = true;
    }

    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    void Update()
    {

    }
}
