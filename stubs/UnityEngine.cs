// Stand-in for the Unity engine: only the members that src/ calls, doing the engine's plain work,
// plus what a host needs (Host.Frame plays one frame, Host.Clear empties the scene). No rendering, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// In this stub the object is marked destroyed and removed from the scene at once. Unity
		/// delays the actual destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			GameObject.scene.Remove(obj as GameObject);
		}

		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));

		public static GameObject Find(string name) => scene.Find(g => g.name == name);

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		// The object itself first, then its children in order.
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			void Walk(Transform t)
			{
				found.AddRange(t.gameObject.components.FindAll(type.IsInstanceOfType));
				t.children.ForEach(Walk);
			}
			Walk(transform);
			return found.ToArray();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			// Setting null throws here, unlike Unity, where a null parent makes the object a root.
			// The object is also not removed from its old parent's children.
			set { parentTransform = value; value.children.Add(this); }
		}

		// No rotation or scale here, so local space is only shifted.
		public Vector3 InverseTransformPoint(Vector3 point) => new Vector3(point.x - position.x, point.y - position.y, point.z - position.z);
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		private List<(IEnumerator routine, float resumeAt)> waiting = new List<(IEnumerator, float)>();

		public void StartCoroutine_Auto(IEnumerator routine)
		{
			if (routine.MoveNext())
				waiting.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal void Resume()
		{
			var due = waiting.FindAll(w => w.resumeAt <= Time.time);
			waiting.RemoveAll(due.Contains);
			due.ForEach(w => StartCoroutine_Auto(w.routine));
		}
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
	}

	// Nothing is drawn, so the place is not kept.
	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}

	public class GUIStyle { }

	public static class GUI
	{
		public static string label;

		public static void Label(Rect position, string text, GUIStyle style) => label = text;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed in this stub, while Unity reports the real screen size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static KeyCode[] keys = new KeyCode[0];

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	}

	public static class Time
	{
		public static float deltaTime;
		internal static float time;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value) => ints[key] = value;

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
	}

	public class AsyncOperation
	{
		public float progress;
	}

	public static class Application
	{
		public static string loadedLevelName, openedURL;
		public static int levelLoads;
		public static bool quitRequested;

		/// <summary>
		/// Only the name and a count are recorded here. Unity replaces the scene and destroys the
		/// current objects.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			levelLoads++;
		}

		// Loads at once, so the operation is already done.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return new AsyncOperation { progress = 1 };
		}

		public static void OpenURL(string url) => openedURL = url;

		public static void Quit() => quitRequested = true;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public static class Host
	{
		// Sends Start (once), Update, the coroutines' resumes and OnGUI to each MonoBehaviour of each live GameObject.
		public static void Frame(float deltaTime, params KeyCode[] keys)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.keys = keys;
			GUI.label = null;
			foreach (MonoBehaviour m in Live().Where(m => !m.started))
			{
				m.started = true;
				Send(m, "Start");
			}
			Live().ForEach(m => Send(m, "Update"));
			Live().ForEach(m => m.Resume());
			Live().ForEach(m => Send(m, "OnGUI"));
		}

		public static void Clear()
		{
			GameObject.scene.Clear();
			PlayerPrefs.ints.Clear();
			Time.time = 0;
			Application.loadedLevelName = Application.openedURL = null;
			Application.levelLoads = 0;
			Application.quitRequested = false;
		}

		private static List<MonoBehaviour> Live() => GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		private static void Send(MonoBehaviour m, string method)
		{
			if (m.gameObject)
				m.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(m, null);
		}
	}
}
