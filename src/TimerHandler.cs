/*
 * Once StartNextTime is called, waits waitTime seconds, then sends GainSomethingByTime to its
 * object.
 */
using UnityEngine;

public class TimerHandler : MonoBehaviour {

	public float waitTime = 3;

	public void StartNextTime () {
		Invoke ("TimeUp", waitTime);
	}

	void TimeUp () {
		SendMessage ("GainSomethingByTime", SendMessageOptions.DontRequireReceiver);
	}
}
