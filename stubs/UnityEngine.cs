// Stand-in for the Unity engine (4.x API), not the engine itself: only the members that src/, the
// example and the tests call, and in Engine the few duties of the Unity player that the scripts rely on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public static void Destroy (Object obj, float t) {
			Engine.destroys.Add (new KeyValuePair<GameObject, float> ((GameObject)obj, Engine.time + t));
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform = new Transform ();
		public bool activeSelf { get; private set; } = true;
		readonly List<Component> components = new List<Component> ();

		/// <summary>
		/// A new object joins the loaded scene, as in Unity.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
		}

		public Animation animation { get { return GetComponent<Animation> (); } }

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour behaviour) {
				Engine.behaviours.Add (behaviour);
				Engine.unstarted.Add (behaviour);
			}
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// Calls the method of that name, public or not, on every component; a destroyed object gets none.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			if (Engine.objects.Contains (this)) {
				foreach (Component component in components.ToArray ()) {
					Engine.Call (component, methodName, value);
				}
			}
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localEulerAngles;

		public void Rotate (Vector3 eulers) {
			localEulerAngles = new Vector3 ((localEulerAngles.x + eulers.x) % 360, (localEulerAngles.y + eulers.y) % 360, (localEulerAngles.z + eulers.z) % 360);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	/// <summary>
	/// Keeps its keys in a plain text file in the working directory: read at first use, written by Save.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> keys;

		static Dictionary<string, int> Keys {
			get {
				if (keys == null) {
					keys = new Dictionary<string, int> ();
					if (File.Exists (file)) {
						foreach (string line in File.ReadAllLines (file)) {
							string[] parts = line.Split ('=');
							keys [parts [0]] = int.Parse (parts [1]);
						}
					}
				}
				return keys;
			}
		}

		public static int GetInt (string key) {
			int value;
			Keys.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			Keys [key] = value;
		}

		public static void Save () {
			File.WriteAllLines (file, Keys.Select (pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll () {
			Keys.Clear ();
		}
	}

	public static class Application {
		public static string loadedLevelName { get; private set; }

		public static void LoadLevel (int index) {
			LoadLevel (Engine.levels [index]);
		}

		/// <summary>
		/// Drops the loaded scene's objects (static fields survive, as in Unity) and builds the new one.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.objects.Clear ();
			Engine.behaviours.Clear ();
			Engine.unstarted.Clear ();
			Engine.destroys.Clear ();
			loadedLevelName = name;
			Engine.build (name);
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("Opening " + url);
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.key == key;
		}

		public static bool GetKeyUp (KeyCode key) {
			return Engine.key == key;
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Mathf {
		public static int RoundToInt (float f) {
			return (int)Math.Round (f);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Collider : Component {
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Pause () {
			isPlaying = false;
		}
	}

	public class Animation : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}
	}

	/// <summary>
	/// The Unity player's own duties: the loaded scene, its frames, the tapped key, delayed Destroy and the
	/// build list with the builder that LoadLevel hands a scene name to. The host fills levels and build.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour> ();
		internal static readonly List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>> ();
		internal static float time;
		public static string[] levels;
		public static Action<string> build;
		public static KeyCode key;
		public static bool quit;

		/// <summary>
		/// One frame: Start on each new behaviour, then Update on the enabled ones of active objects, then
		/// the destroys that are due; a key tapped before the frame is seen in it only.
		/// </summary>
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in unstarted.ToArray ()) {
				unstarted.Remove (behaviour);
				Call (behaviour, "Start", null);
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray ()) {
				if (behaviour.enabled && behaviour.gameObject.activeSelf) {
					Call (behaviour, "Update", null);
				}
			}
			foreach (KeyValuePair<GameObject, float> destroy in destroys.ToArray ()) {
				if (destroy.Value <= time) {
					destroys.Remove (destroy);
					objects.Remove (destroy.Key);
					behaviours.RemoveAll (behaviour => behaviour.gameObject == destroy.Key);
				}
			}
			key = KeyCode.None;
		}

		internal static void Call (Component component, string methodName, object value) {
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (component, method.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}
	}
}
