// The start: plays the engine's part from the console. It registers the levels, keeps PlayerPrefs
// in a file in the working folder, loads the first level and reads commands, one a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main(string[] args)
	{
		Levels.Register();
		PlayerPrefs.Open(Path.GetFullPath("PlayerPrefs.txt"));
		string first = args.Length > 0 ? args[0] : "Login";
		if (!Engine.Load(first))
		{
			Console.WriteLine("No level named " + first);
			return;
		}
		Console.WriteLine("Level " + first + ". Commands: click NAME, key escape, swipe up|down|left|right, tap, gui TEXT, pause, wait SECONDS, show, show NAME, quit");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") Commands.Run(line);
	}
}

public static class Commands
{
	/// <summary>Runs one typed command; each but wait and show runs one frame.</summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		GameObject go;
		KeyCode key;
		FingerGestures.SwipeDirection direction;
		float seconds;
		switch (words[0])
		{
			case "": break;
			case "click":
				go = GameObject.Find(arg);
				if (go == null) Console.WriteLine("No active object named " + arg);
				else Engine.Frame(() => go.SendMessage("OnClick"));
				break;
			case "key":
				if (Parse(arg, out key)) Engine.Press(key);
				else Console.WriteLine("Unknown key " + arg);
				break;
			case "swipe":
				if (Parse(arg, out direction)) Gesture("OnSwipe", new SwipeGesture { Direction = direction, StartSelection = Figures().FirstOrDefault() });
				else Console.WriteLine("Unknown direction " + arg);
				break;
			case "tap":
				Gesture("OnTap", new TapGesture { Selection = Figures().FirstOrDefault() });
				break;
			case "gui":
				Engine.ClickGui(arg);
				break;
			case "pause":
				Engine.Frame(() => { foreach (GameObject o in Engine.objects.ToArray()) o.SendMessage("OnApplicationPause", true); });
				break;
			case "wait":
				if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Console.WriteLine("Not a number of seconds: " + arg);
				for (int i = (int)Math.Round(seconds / Engine.frameTime); i > 0 && !Engine.quit; i--) Engine.Frame();
				break;
			case "show":
				if (arg == "") Show();
				else ShowObject(arg);
				break;
			default:
				Console.WriteLine("Unknown command " + words[0]);
				break;
		}
	}

	static bool Parse<T>(string text, out T value) where T : struct
	{
		return Enum.TryParse(text, true, out value) && Enum.IsDefined(typeof(T), value);
	}

	/// <summary>The figures in play still short of the "Success" zone, the furthest along first: the
	/// first is the one a gesture reaches, as a player touches a figure still coming towards the line.</summary>
	public static List<GameObject> Figures()
	{
		GameObject success = GameObject.Find("Success");
		return Engine.objects.Where(o => o.activeInHierarchy && (o.tag == "Girl" || o.tag == "WeiNiang") && !Reached(o, success))
			.OrderBy(o => o.transform.position.x).ToList();
	}

	// Whether the figure's trigger with the zone has fired: the engine's overlap test along x, the
	// axis the figures move on; a figure past the zone has touched it too.
	static bool Reached(GameObject figure, GameObject zone)
	{
		return zone != null && (figure.transform.position.x - zone.transform.position.x) * 2
			< figure.GetComponent<Collider>().size.x + zone.GetComponent<Collider>().size.x;
	}

	/// <summary>Sends a gesture to BasicGesturesSample, as the gesture plug-in would, in one frame.</summary>
	public static void Gesture(string method, object gesture)
	{
		GameObject receiver = GameObject.Find("BasicGesturesSample");
		if (receiver == null) Console.WriteLine("No gestures on this level");
		else Engine.Frame(() => receiver.SendMessage(method, gesture));
	}

	static string Path(GameObject go)
	{
		return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
	}

	static void Show()
	{
		Console.WriteLine("Level: " + Engine.levelNames[Application.loadedLevel]);
		foreach (GameObject go in Engine.objects)
			if (go.activeInHierarchy && go.GetComponent<UILabel>() != null) Console.WriteLine("  " + Path(go) + ": " + go.GetComponent<UILabel>().text);
		IEnumerable<string> panels = Engine.objects.Where(o => o.GetComponent<UITweener>() != null && o.GetComponent<UITweener>().direction == AnimationOrTween.Direction.Forward).Select(Path);
		Console.WriteLine("Panels out: " + string.Join(", ", panels));
		Console.WriteLine("Saved:");
		if (File.Exists(PlayerPrefs.path))
			foreach (string pref in File.ReadAllLines(PlayerPrefs.path)) Console.WriteLine("  " + pref);
	}

	static void ShowObject(string name)
	{
		GameObject go = Engine.objects.FirstOrDefault(o => Path(o) == name || Path(o).EndsWith("/" + name));
		if (go == null)
		{
			Console.WriteLine("No object named " + name);
			return;
		}
		Console.WriteLine(Path(go) + (go.activeInHierarchy ? " (active)" : " (inactive)") + " at " + go.transform.position);
		foreach (Transform child in go.transform.children)
			Console.WriteLine("  child " + child.name + (child.gameObject.activeInHierarchy ? "" : " (inactive)") + " at " + child.position
				+ ": " + string.Join(", ", child.children.Select(t => t.name + (t.gameObject.activeSelf ? "" : " (inactive)"))));
		foreach (Component c in go.components)
			if (c is MonoBehaviour) Console.WriteLine("  " + c.GetType().Name + ": " + Fields(c));
	}

	static string Fields(object o)
	{
		return string.Join(", ", o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
			.Where(f => f.DeclaringType.Namespace != "UnityEngine").Select(f => f.Name + "=" + Text(f.GetValue(o))));
	}

	static string Text(object value)
	{
		if (value == null) return "null";
		if (value is Object) return ((Object)value).name;
		if (value is string || value.GetType().IsPrimitive || value.GetType().IsEnum || value.GetType().Namespace == "UnityEngine") return value.ToString();
		if (value is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Text)) + "]";
		return "{" + Fields(value) + "}";
	}
}
