// A plain stand-in for the analytics plugin, an outside analytics service that isn't rebuilt: each hit it would send is written to standard output.
using System;
using UnityEngine;

public class JGoogleAnalytics : MonoBehaviour {

	public void SendView (string screen) {
		Console.WriteLine ("Analytics view: " + screen);
	}

	public void SetKey (string key, string value) {
		Console.WriteLine ("Analytics key: " + key + " = " + value);
	}

	public void SendEvent (string category, string action, string label) {
		Console.WriteLine ("Analytics event: " + category + " / " + action + " / " + label);
	}
}
