using System;
using System.IO;
using System.Linq;
using AnimationOrTween;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh run: an empty profile, the output caught, the store unpaid.</summary>
public abstract class Play
{
	static int levels;
	protected readonly StringWriter output = new StringWriter();

	static Play() { Levels.Register(); }

	protected Play()
	{
		Console.SetOut(output);
		PlayerPrefs.Open(Path.GetTempFileName());
		Time.timeScale = 1;
		GoogleIAB.catalogue.Clear();
		GoogleIAB.owned.Clear();
		GoogleIAB.pays = false;
	}

	/// <summary>Builds a level of the test's own objects and loads it.</summary>
	protected static void Level(Action build)
	{
		string name = "Test" + levels++;
		Engine.AddLevel(name, build);
		Engine.Load(name);
	}

	/// <summary>Loads a level of the start, with the given profile saved, and runs its first frame.</summary>
	protected static void Start(string level, string profile = null)
	{
		if (profile != null) PlayerPrefs.SetString(Levels.saveName, profile);
		Engine.Load(level);
		Engine.Frame();
	}

	/// <summary>"Main" after its countdown, spawning only the figures of one tag.</summary>
	protected static void Playing(string profile = null, string tag = "WeiNiang")
	{
		Start("Main", profile);
		Only(tag);
		Run("wait 3.1");
	}

	protected static void Only(string tag)
	{
		InstantiateGirlController spawner = Get<InstantiateGirlController>("InstantiateGirlController");
		GameObject[] kinds = spawner.girlArray.Where(g => g.tag == tag).ToArray();
		spawner.girlArray = Enumerable.Range(0, 7).Select(i => kinds[i % kinds.Length]).ToArray();
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Commands.Run(command);
	}

	protected static void Until(Func<bool> done)
	{
		for (int i = 0; i < 5000 && !done(); i++) Engine.Frame();
		Assert.True(done());
	}

	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static string Text(string name) { return Get<UILabel>(name).text; }
	protected static bool Out(string panel) { return Get<UITweener>(panel).direction == Direction.Forward; }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static int EscapeCount { get { return Get<AndroidKey>("AndroidKey").escapeKeyCount; } }
	protected static GameController Game { get { return Get<GameController>("GameController"); } }
	protected string Said { get { return output.ToString(); } }

	/// <summary>A saved pref, as read back from the file.</summary>
	protected static string Saved(string key)
	{
		PlayerPrefs.Open(PlayerPrefs.path);
		return PlayerPrefs.GetString(key);
	}
}
