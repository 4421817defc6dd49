// Stand-in for the game engine's script API (UnityEngine): only the members that the scripts in
// src/ call. Nothing is drawn or played; positions are world positions, with no hierarchy maths.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) { Engine.Destroy((GameObject)obj); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone((GameObject)original, position, rotation);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.Join(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null && child.gameObject.activeInHierarchy) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>Finds an active object of the loaded level; "A/B" walks from A to its child B.</summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			foreach (GameObject go in Engine.objects)
			{
				GameObject at = go.name == parts[0] && go.activeInHierarchy ? go : null;
				for (int i = 1; at != null && i < parts.Length; i++)
				{
					GameObject next = null;
					foreach (Transform child in at.transform.children)
						if (child.name == parts[i] && child.gameObject.activeInHierarchy) next = child.gameObject;
					at = next;
				}
				if (at != null) return at;
			}
			return null;
		}

		public void SendMessage(string method, object value = null)
		{
			foreach (Component c in components.ToArray()) if (c is MonoBehaviour) Engine.Call(c, method, value);
		}

		public void BroadcastMessage(string method)
		{
			SendMessage(method);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(method);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public void BroadcastMessage(string method) { gameObject.BroadcastMessage(method); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { Debug.Log(message); }
		public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Repeat(this, methodName, time, repeatRate); }
	}

	/// <summary>A box of size around its object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}

		float Unit { get { return rect.height * Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((rect.x + rect.width / 2) * Screen.width + (p.x - c.x) * Unit,
				(rect.y + rect.height / 2) * Screen.height + (p.y - c.y) * Unit, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (s.x - (rect.x + rect.width / 2) * Screen.width) / Unit,
				c.y + (s.y - (rect.y + rect.height / 2) * Screen.height) / Unit, c.z), Vector3.forward);
		}
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(string name) { LoadLevel(Engine.levelNames.IndexOf(name)); }

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.levelNames.Count) Debug.LogError("No such level in the build: " + index);
			else Engine.nextLevel = index;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.loading = new AsyncOperation();
			LoadLevel(name);
			return Engine.loading;
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return key == Engine.key; }
		public static bool GetKeyUp(KeyCode key) { return key == Engine.key; }
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text) { return text == Engine.guiClick; }
	}

	/// <summary>Strings and ints kept in a file, written on each Set and read on first use.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> data;

		public static void Open(string file)
		{
			path = file;
			data = null;
		}

		static Dictionary<string, string> Data()
		{
			if (data == null) data = Read(path);
			return data;
		}

		/// <summary>A file's key=value lines; none if there is no file.</summary>
		internal static Dictionary<string, string> Read(string file)
		{
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					if (line.Contains("=")) pairs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			return pairs;
		}

		public static string GetString(string key)
		{
			string value;
			return Data().TryGetValue(key, out value) ? value : "";
		}

		public static int GetInt(string key)
		{
			int value;
			return int.TryParse(GetString(key), out value) ? value : 0;
		}

		public static void SetString(string key, string value)
		{
			Data()[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in data) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(path, lines);
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Mathf
	{
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>A rotation kept as its Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object o) { return o is Rect && this == (Rect)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ width.GetHashCode() ^ height.GetHashCode(); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }

		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public class ExecuteInEditMode : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
