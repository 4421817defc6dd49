using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh run: an empty profile, the output caught, the store unpaid.</summary>
public abstract class Play
{
	static int levels;
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		PlayerPrefs.Open(Path.GetTempFileName());
		Time.timeScale = 1;
	}

	/// <summary>Builds a level of the test's own objects and loads it.</summary>
	protected static void Level(Action build)
	{
		string name = "Test" + levels++;
		Engine.AddLevel(name, build);
		Engine.Load(name);
	}
}
