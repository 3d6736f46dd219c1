using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a test from a fresh level scene of the start, with GlobalScripts as at launch.</summary>
static class Scene
{
	static readonly FieldInfo[] globals = typeof(GlobalScripts).GetFields();
	static readonly object[] atLaunch = globals.Select(f => f.GetValue(null)).ToArray();

	public static GameUI Start(int level)
	{
		PlayerLoop.Unload();
		for (int i = 0; i < globals.Length; i++)
			globals[i].SetValue(null, atLaunch[i]);
		Time.time = 0;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Program.Start(level);
		return GameObject.Find("UI").GetComponent<GameUI>();
	}

	/// <summary>Runs the start's typed commands.</summary>
	public static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Assert.True(Program.Do(line), line);
	}

	public static bool Shown(string name) => GameObject.Find(name) != null;
}
