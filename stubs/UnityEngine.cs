// A plain stand-in for the Unity engine, which hosts the scripts and isn't rebuilt here: only what its callers use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum SendMessageOptions { DontRequireReceiver }

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public class Object {
		// Every GameObject and component of the scene, in the order they were made.
		internal static List<Object> scene = new List<Object> ();
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Marks the object and its components at once, unlike Unity, which destroys them after the
		/// current frame's updates.
		/// </summary>
		public static void Destroy (Object obj) {
			obj.destroyed = true;
			foreach (Component component in scene.OfType<Component> ().Where (c => c.gameObject == obj)) {
				component.destroyed = true;
			}
		}

		/// <summary>
		/// Gives a new empty GameObject, unlike Unity, which copies the original with its
		/// components and values.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object {
			return (T) (Object) new GameObject (original.name + "(Clone)");
		}

		public static T FindObjectOfType<T> () where T : Object {
			return scene.OfType<T> ().FirstOrDefault (o => !o.destroyed);
		}
	}

	public class GameObject : Object {
		public Transform transform;
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add (this);
		}

		public static GameObject Find (string name) {
			return scene.OfType<GameObject> ().FirstOrDefault (o => !o.destroyed && o.name == name);
		}

		/// <summary>
		/// Only sets the flag, unlike Unity, which also deactivates the object's components and
		/// calls their OnDisable or OnEnable.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			scene.Add (component);
			return component;
		}

		// Calls the named method, of any visibility, on each of this object's MonoBehaviours that has one.
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in scene.OfType<MonoBehaviour> ().Where (c => c.gameObject == this).ToList ()) {
				behaviour.Call (methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }

		public void SendMessage (string methodName, SendMessageOptions options) {
			gameObject.SendMessage (methodName);
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Collider : Component {
	}

	public class Camera : Component {
		/// <summary>
		/// Any camera not destroyed counts here, unlike Unity, which looks for an enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main { get { return FindObjectOfType<Camera> (); } }
	}

	public class MonoBehaviour : Component {
		internal void Call (string methodName, object value) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new [] { value });
		}

		public void Invoke (string methodName, float time) {
			Engine.due.Add ((Engine.time + time, this, methodName));
		}
	}

	// The host's side: a clock that it moves on, running the Invokes that fall due, and a clean scene.
	public static class Engine {
		internal static float time;
		internal static List<(float at, MonoBehaviour behaviour, string methodName)> due = new List<(float, MonoBehaviour, string)> ();

		public static void Advance (float seconds) {
			float end = time + seconds;
			while (due.Count > 0) {
				var next = due.OrderBy (d => d.at).First ();
				if (next.at > end) {
					break;
				}
				due.Remove (next);
				time = next.at;
				next.behaviour.Call (next.methodName, null);
			}
			time = end;
		}

		public static void Clear () {
			Object.scene.Clear ();
			due.Clear ();
			time = 0;
		}
	}

	// Held in memory; a missing key reads as 0 or "".
	public static class PlayerPrefs {
		/// <summary>
		/// Values are lost when the program ends, unlike Unity, which saves them.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			return prefs.GetValueOrDefault (key) as int? ?? 0;
		}

		public static void SetInt (string key, int value) {
			prefs [key] = value;
		}

		public static string GetString (string key) {
			return prefs.GetValueOrDefault (key) as string ?? "";
		}

		public static void SetString (string key, string value) {
			prefs [key] = value;
		}

		public static void DeleteAll () {
			prefs.Clear ();
		}
	}

	public static class Application {
		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL: " + url);
		}
	}

	public static class Resources {
		// An asset is a file of that name in the Resources folder beside the program.
		public static Object Load (string path) {
			return File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".prefab")) ? new GameObject (path) : null;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
