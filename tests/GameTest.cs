using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays scenes as the example builds them, on a stand-in set back to a new run.
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 0.5f; // neither on nor off, so a test sees what a scene sets
		Engine.quit = false;
		Console.SetOut(output);
	}

	protected static void Play(params string[] actions)
	{
		foreach (string action in actions)
			Host.Do(action);
	}

	protected static bool Shown(string name)
	{
		// Find sees only objects active in the hierarchy, so a child of a hidden parent counts as
		// not shown.
		return GameObject.Find(name) != null;
	}
}
