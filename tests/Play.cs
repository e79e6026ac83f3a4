using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as a player does: a fresh program (statics back to their start), saved progress
/// in a file of the test's own, and typed commands through the host.
/// </summary>
static class Play
{
	static string prefsFile;

	/// <summary>
	/// Starts the program at a scene. With <paramref name="keepPrefs"/> the saved progress of the
	/// last start survives, as after a restart; <paramref name="saved"/> is saved before the start.
	/// </summary>
	public static void Start(string scene = "Menu", bool keepPrefs = false, Dictionary<string, string> saved = null, int seed = 0)
	{
		foreach (FieldInfo f in typeof(StaticLOLDefends).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			object fresh = f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null;
			if (typeof(IList).IsAssignableFrom(f.FieldType))
			{
				fresh = Activator.CreateInstance(f.FieldType);
			}
			f.SetValue(null, fresh);
		}
		if (!keepPrefs || prefsFile == null)
		{
			if (prefsFile != null)
			{
				File.Delete(prefsFile);
			}
			prefsFile = Path.Combine(Path.GetTempPath(), "td-test-" + Guid.NewGuid().ToString("N") + ".prefs");
		}
		Game.Setup(prefsFile, seed);
		if (saved != null)
		{
			foreach (KeyValuePair<string, string> pair in saved)
			{
				int number;
				if (int.TryParse(pair.Value, out number))
				{
					PlayerPrefs.SetInt(pair.Key, number);
				}
				else
				{
					PlayerPrefs.SetString(pair.Key, pair.Value);
				}
			}
			PlayerPrefs.Save();
		}
		Engine.Errors.Clear();
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	/// <summary>Saved progress of a player who has finished the tutorial, plus the given keys.</summary>
	public static Dictionary<string, string> Helped(params string[] keyValues)
	{
		var saved = new Dictionary<string, string> { { "LOLDefendsIsHelped_BRARETO", "True" } };
		for (int i = 0; i + 1 < keyValues.Length; i += 2)
		{
			saved[keyValues[i]] = keyValues[i + 1];
		}
		return saved;
	}

	/// <summary>Runs typed commands; each must name objects that are there and raise no script error.</summary>
	public static string Do(params string[] commands)
	{
		string all = "";
		foreach (string command in commands)
		{
			string result = Game.Command(command);
			Assert.DoesNotContain("no active object", result);
			Assert.DoesNotContain("error:", result);
			all += result + "\n";
		}
		return all;
	}

	public static GameObject Find(string path)
	{
		GameObject go = Game.Find(path);
		Assert.True(go != null, "no active object at " + path);
		return go;
	}

	public static T Get<T>(string path) where T : Component
	{
		return Find(path).GetComponent<T>();
	}

	/// <summary>The label text at PATH as the player sees it.</summary>
	public static string Label(string path)
	{
		return Get<EvmeTo.LabelGui>(path).shown;
	}

	public static bool Active(string path)
	{
		return Game.Find(path) != null;
	}

	/// <summary>Runs game time until the condition holds, failing after the limit.</summary>
	public static void Until(Func<bool> condition, float limitSeconds, string what)
	{
		float waited = 0;
		while (!condition())
		{
			Assert.True(waited < limitSeconds, "timed out waiting for " + what);
			Engine.Run(0.1f);
			waited += 0.1f;
		}
	}
}
