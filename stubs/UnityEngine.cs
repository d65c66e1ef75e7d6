// A plain stand-in for the Unity engine, not the engine: it holds the members that the game's scripts
// call, and what the host needs to build a level, run frames and pass on contacts. It draws, sounds
// and simulates nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Copies the GameObject (or the component's) and its components into the level and wakes its
		/// scripts; returns the copy of what was passed.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components.Skip (1)) {
				Component made = copy.AddComponent (component.GetType ());
				for (Type type = component.GetType (); type != typeof (MonoBehaviour) && type != typeof (Component); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						field.SetValue (made, field.GetValue (component));
				}
				if (made is Renderer renderer)
					renderer.material = new Material (renderer.material);
			}
			foreach (MonoBehaviour script in copy.components.OfType<MonoBehaviour> ())
				script.Wake ();
			return original is Component ? copy.components[source.components.IndexOf ((Component)original)] : copy;
		}

		/// <summary>
		/// The GameObject (or the component's) and its children leave the level at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Application.destroys.Add (obj as GameObject ?? ((Component)obj).gameObject);
		}

		public static void DestroyObject (Object obj) {
			Destroy (obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name, params Type[] types) {
			this.name = name;
			transform = AddComponent<Transform> ();
			foreach (Type type in types)
				AddComponent (type);
			Application.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find (component => component is T);
		}

		public static GameObject Find (string name) {
			return Application.objects.Find (obj => obj.name == name);
		}

		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				script.Call (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return gameObject.GetComponent<Camera> (); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer> (); } }
		public ConstantForce constantForce { get { return gameObject.GetComponent<ConstantForce> (); } }

		public bool CompareTag (string tag) {
			return gameObject.tag == tag;
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public static void print (object message) {
			Console.WriteLine (message);
		}

		public void Invoke (string methodName, float time) {
			Application.invokes.Add ((this, methodName, Time.time + time));
		}

		internal void Wake () {
			awoken = true;
			Call ("Awake");
		}

		/// <summary>
		/// Calls the script's method of that name, private ones too, if it has one.
		/// </summary>
		internal void Call (string methodName, params object[] args) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : args, null);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public void DetachChildren () {
			foreach (Transform child in children.ToArray ())
				child.parent = null;
		}
	}

	public class Collider : Component {
	}

	public class Camera : Component {
		public float fieldOfView = 60;
	}

	public class AudioSource : Component {
		public float pitch = 1;
		public bool played;

		/// <summary>
		/// Stands in for the speaker.
		/// </summary>
		public void Play () {
			played = true;
			Console.WriteLine (FormattableString.Invariant ($"{gameObject.name} plays at pitch {pitch}"));
		}
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class Material : Object {
		public Color color;
		public Texture mainTexture;
		Dictionary<string, float> floats = new Dictionary<string, float> ();

		public Material () {
		}

		public Material (Material source) {
			color = source.color;
			mainTexture = source.mainTexture;
			floats = new Dictionary<string, float> (source.floats);
		}

		public void SetFloat (string name, float value) {
			floats[name] = value;
		}

		public float GetFloat (string name) {
			return floats.TryGetValue (name, out float value) ? value : 0;
		}
	}

	public class Texture : Object {
	}

	public class ConstantForce : Component {
		public Vector3 force;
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
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion { w = 1 };
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Random {
		static readonly System.Random source = new System.Random ();
		public static float value { get { return (float)source.NextDouble (); } }
	}

	public static class Time {
		public static float time, deltaTime;
	}

	public static class Screen {
		public static bool showCursor = true;
	}

	public static class Input {
		/// <summary>
		/// The keys that the host holds.
		/// </summary>
		public static readonly HashSet<string> held = new HashSet<string> ();

		public static bool GetKey (string name) {
			return held.Contains (name);
		}
	}

	public static class Application {
		public static string loadedLevelName;
		public static bool quitRequested;
		/// <summary>
		/// The host's builders, one a level name.
		/// </summary>
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		/// <summary>
		/// The objects in the level; a prefab is kept out of it.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<GameObject> destroys = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		static string levelToLoad;

		/// <summary>
		/// Carried out at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) {
			levelToLoad = name;
		}

		public static void Quit () {
			quitRequested = true;
		}

		/// <summary>
		/// Every object of the level goes and the builder registered under name builds the new level.
		/// </summary>
		public static void BuildLevel (string name) {
			levelToLoad = null;
			objects.Clear ();
			invokes.Clear ();
			loadedLevelName = name;
			levels[name] ();
		}

		/// <summary>
		/// Awake once, Start once, Update; then the due Invokes, the Destroys and a requested LoadLevel.
		/// </summary>
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> scripts = objects.SelectMany (obj => obj.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour script in scripts.Where (script => !script.awoken))
				script.Wake ();
			foreach (MonoBehaviour script in scripts.Where (script => !script.started)) {
				script.started = true;
				script.Call ("Start");
			}
			foreach (MonoBehaviour script in scripts)
				script.Call ("Update");
			foreach (var due in invokes.FindAll (invoke => invoke.time <= Time.time)) {
				invokes.Remove (due);
				due.script.Call (due.method);
			}
			foreach (GameObject obj in destroys)
				Remove (obj);
			destroys.Clear ();
			if (levelToLoad != null)
				BuildLevel (levelToLoad);
		}

		static void Remove (GameObject obj) {
			objects.Remove (obj);
			invokes.RemoveAll (invoke => invoke.script.gameObject == obj);
			foreach (Transform child in obj.transform.children)
				Remove (child.gameObject);
		}
	}
}
