// Stand-in for the Unity engine, which does not run here: not Unity, only what the scripts and the other stubs/
// files call, and the host's part (Host): the scene's objects, their Awake, OnEnable and Start, and a clock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public static void Destroy(Object obj) {
			// Destroys at once and only GameObjects, since passing a component fails the cast.
			// Unity's Destroy takes either and destroys after the current frame's update.
			GameObject gameObject = (GameObject)obj;
			gameObject.SendMessage("OnDisable");
			gameObject.destroyed = true;
			Host.scene.Remove(gameObject);
		}

		/// <summary>
		/// Does nothing in this stub, whereas Unity keeps the object when a new level loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) {
		}
	}

	public class GameObject : Object {
		internal bool destroyed;
		List<Component> components = new List<Component>();
		List<Component> awake = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			Host.scene.Add(this);
		}

		public bool activeSelf { get; private set; }

		public static GameObject Find(string name) {
			// Inactive objects are found too, unlike Unity, where GameObject.Find returns only
			// active objects.
			return Host.scene.Find(gameObject => gameObject.name == name);
		}

		public T AddComponent<T>() where T : Component {
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			SetActive(activeSelf);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		//An inactive object holds back its components' Awake, OnEnable and Start until it is activated
		public void SetActive(bool value) {
			activeSelf = value;
			// OnEnable runs only at a component's first activation, and Start runs straight after,
			// unlike Unity. Unity calls OnEnable on every activation and OnDisable on
			// deactivation, and calls Start just before the first frame update.
			if (value) {
				List<Component> waking = components.Except(awake).ToList();
				awake.AddRange(waking);
				foreach (Component component in waking) {
					Call(component, "Awake");
					Call(component, "OnEnable");
				}
				foreach (Component component in waking) {
					Call(component, "Start");
				}
			}
		}

		public void SendMessage(string methodName, object value = null) {
			foreach (Component component in components.ToList()) {
				Call(component, methodName, value);
			}
		}

		internal void Call(Component component, string methodName, object value = null) {
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && !destroyed) {
				object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.invocations.Add(new Host.Invocation { behaviour = this, methodName = methodName, next = Host.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) {
			Host.invocations.RemoveAll(invocation => invocation.behaviour == this && invocation.methodName == methodName);
		}
	}

	//What Unity itself does between the scripts' calls: the scene, the frames and the clock
	public static class Host {
		internal class Invocation {
			public MonoBehaviour behaviour;
			public string methodName;
			public float next, rate;
		}

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Invocation> invocations = new List<Invocation>();
		static List<Action> nextFrame = new List<Action>();

		public static float time { get; private set; }

		public static void OnNextFrame(Action message) {
			nextFrame.Add(message);
		}

		//Delivers the messages queued for the next frame, then runs each InvokeRepeating call due before time + seconds
		public static void Advance(float seconds) {
			List<Action> messages = nextFrame;
			nextFrame = new List<Action>();
			messages.ForEach(message => message());
			float end = time + seconds;
			Invocation due;
			while ((due = invocations.Where(invocation => invocation.next < end).OrderBy(invocation => invocation.next).FirstOrDefault()) != null) {
				time = due.next;
				due.next += due.rate;
				due.behaviour.gameObject.Call(due.behaviour, due.methodName);
			}
			time = end;
		}

		//A new, empty scene at time 0
		public static void Reset() {
			scene.Clear();
			invocations.Clear();
			nextFrame.Clear();
			time = 0;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool mute, ignoreListenerVolume, ignoreListenerPause, playOnAwake = true;

		public bool isPlaying { get; private set; }

		//There is no speaker here: what would be heard is written to the log
		public void Play() {
			if (clip != null) {
				isPlaying = true;
				Debug.Log("Playing " + clip.name);
			}
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	//Kept in memory: a missing key reads 0, 0f or ""
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
		public static void Save() { }

		static T Get<T>(string key, T missing) {
			object value;
			return prefs.TryGetValue(key, out value) && value is T ? (T)value : missing;
		}
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Resources {
		//The assets are the files under Resources beside the program; each is an AudioClip named as its file
		public static Object Load(string path) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			bool found = Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length > 0;
			return found ? new AudioClip { name = Path.GetFileName(path) } : null;
		}
	}

	//Loading a level only records its name: the scene's objects are built by the host
	public static class Application {
		public static string loadedLevelName { get; private set; }

		public static void LoadLevel(string name) { loadedLevelName = name; }
		public static void LoadLevelAdditiveAsync(string levelName) { loadedLevelName = levelName; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum TextAnchor { LowerCenter }

	public struct Vector4 {
	}

	public class HideInInspector : Attribute {
	}

	public class MultilineAttribute : Attribute {
	}

	public class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max) { }
	}
}
