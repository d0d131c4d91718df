// Stand-in for the Unity engine (UnityEngine), not Unity itself: scene objects, the frame loop,
// coroutines, input, the camera, 2D raycasts, levels, PlayerPrefs and the game service, with only
// the members that the game's scripts call, plus what the host needs (marked "stand-in only").
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		public virtual string name { get; set; }
		public HideFlags hideFlags { get; set; }

		// A deep copy of the object, its children and components; references inside the copy
		// point at the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> copies = new Dictionary<object, object>();
			GameObject copy = ((GameObject)original).copy(copies, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour component in copies.Values.OfType<MonoBehaviour>())
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				{
					object value = field.GetValue(component);
					if (value is Object && copies.ContainsKey(value))
						field.SetValue(component, copies[value]);
				}
			return copy;
		}

		/// <summary>
		/// Removal here is immediate, and any argument other than a GameObject is ignored; Unity
		/// destroys at the end of the frame and can destroy a single component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// A texture has nothing to free here.
			GameObject gameObject = obj as GameObject;
			if (gameObject == null)
				return;
			foreach (Transform child in gameObject.transform.children.ToArray())
				Destroy(child.gameObject);
			foreach (Component component in gameObject.components)
				if (component.state > 0)
					component.send("OnDestroy");
			gameObject.destroyed = true;
			gameObject.transform.parent = null;
			scene.Remove(gameObject);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept, destroyed;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>
		/// Awake is not called here but on the next runFrame; Unity calls it during AddComponent
		/// when the object is active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal GameObject copy(Dictionary<object, object> copies, Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.active = active;
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			copies[this] = copy;
			foreach (Component component in components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)component.clone();
				clone.gameObject = copy;
				clone.state = 0;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (Transform child in transform.children)
				child.gameObject.copy(copies, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		internal int state;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		internal bool live { get { return gameObject.activeInHierarchy; } }
		internal object clone() { return MemberwiseClone(); }

		// Messages are found by name, whatever their access.
		internal void send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null)
				method.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// position is a world-space field of its own, so unlike Unity, moving a parent never moves
		/// its children.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
		public void Translate(Vector3 translation) { position = position + translation; }
		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
	}

	public class MonoBehaviour : Component
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			Coroutine.running.Add(coroutine);
			coroutine.step();
			return coroutine;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }
	public class WaitForEndOfFrame : YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal static List<Coroutine> running = new List<Coroutine>();
		private MonoBehaviour owner;
		private IEnumerator routine;
		private float until;
		private int frame;
		private bool endOfFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void step()
		{
			if (!routine.MoveNext())
			{
				running.Remove(this);
				return;
			}
			// A yielded Coroutine is treated as a one-frame wait; Unity resumes the caller only
			// when that coroutine ends.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			until = wait == null ? 0 : Time.time + wait.seconds;
			frame = Time.frameCount;
			endOfFrame = routine.Current is WaitForEndOfFrame;
		}

		// A destroyed behaviour's coroutines stop; an inactive one's wait.
		internal static void resume(bool atEndOfFrame)
		{
			running.RemoveAll(c => c.owner.gameObject.destroyed);
			foreach (Coroutine c in running.ToArray())
				if (c.endOfFrame == atEndOfFrame && c.owner.live && (atEndOfFrame || c.frame < Time.frameCount) && Time.time >= c.until)
					c.step();
		}
	}

	public static class Time
	{
		public static float deltaTime = 1f / 30;
		public static float time;
		public static int frameCount;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		public static string inputString = string.Empty;
		// stand-in only: what the host pressed in this frame
		public static bool mouseDown, escapeDown;

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escapeDown; }
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	public class Camera : Component
	{
		public float orthographicSize = 8;
		/// <summary>
		/// The first camera found, where Unity takes the one tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(); } }
		private float unit { get { return orthographicSize * 2 / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x - Screen.width / 2f) * unit, eye.y + (position.y - Screen.height / 2f) * unit, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3((position.x - eye.x) / unit + Screen.width / 2f, (position.y - eye.y) / unit + Screen.height / 2f, position.z - eye.z);
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D
	{
		// Every box that holds the point, farthest first, so the nearest comes last.
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
		{
			// direction and distance are ignored: only boxes holding the origin point count,
			// unlike Unity's cast along a ray.
			return Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.holds(origin))
				.OrderByDescending(b => b.transform.position.z).Select(b => new RaycastHit2D { collider = b }).ToArray();
		}
	}

	public static class Application
	{
		private static Dictionary<string, Action> levels = new Dictionary<string, Action>();

		// stand-in only: the host's levels
		public static void registerLevel(string name, Action build) { levels[name] = build; }

		/// <summary>
		/// The level is built at once, and the old objects go even when the name is unknown; Unity
		/// loads on the next frame and keeps the scene if the level is missing.
		/// </summary>
		public static void LoadLevel(string name)
		{
			foreach (GameObject gameObject in Object.scene.ToArray())
				if (gameObject.transform.parent == null && !gameObject.kept && !gameObject.destroyed)
					Object.Destroy(gameObject);
			if (levels.ContainsKey(name))
				levels[name]();
			else
				Debug.Log("Level '" + name + "' is not in this build");
		}

		public static void Quit() { Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

		// stand-in only: one frame of every behaviour of an object active in the hierarchy
		public static void runFrame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.state == 0))
			{
				behaviour.state = 1;
				behaviour.send("Awake");
			}
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.state == 1))
			{
				behaviour.state = 2;
				behaviour.send("Start");
			}
			send("Update");
			Coroutine.resume(false);
			GUI.labels.Clear();
			send("OnGUI");
			Coroutine.resume(true);
			Input.mouseDown = Input.escapeDown = false;
			Input.inputString = string.Empty;
		}

		private static void send(string message)
		{
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
				if (behaviour.state == 2 && behaviour.live)
					behaviour.send(message);
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values = new Dictionary<string, object>();
		private static string file;

		// stand-in only: keeps the values in this file
		public static void useFile(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t')))
					values[line[1]] = line[0] == "i" ? int.Parse(line[2]) : line[2];
		}

		private static void save()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(v => (v.Value is int ? "i\t" : "s\t") + v.Key + "\t" + v.Value));
		}

		public static int GetInt(string key, int defaultValue) { return values.ContainsKey(key) && values[key] is int ? (int)values[key] : defaultValue; }
		public static string GetString(string key, string defaultValue) { return values.ContainsKey(key) && values[key] is string ? (string)values[key] : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; save(); }
		public static void SetString(string key, string value) { values[key] = value; save(); }
		public static void DeleteKey(string key) { values.Remove(key); save(); }
		public static void DeleteAll() { values.Clear(); save(); }
	}

	public static class Random
	{
		private static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Resources
	{
		// There are no assets: a blank object named after the path's last part.
		public static T Load<T>(string path) where T : Object, new()
		{
			T asset = new T();
			asset.name = path.Substring(path.LastIndexOf('/') + 1);
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Social
	{
		// The game service is not here: the score is logged and taken.
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Social.ReportScore " + score + " to " + board);
			callback(true);
		}
	}
}
