using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player on a scene with its own empty prefs file and no server mapping.
public abstract class PlayerTest {
	protected PlayerTest() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
		Environment.SetEnvironmentVariable("WWW_HOSTS", null);
	}

	protected static string Run(string command) { return Player.Run(command); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).guiText.text; }
	protected static string Scene { get { return Application.loadedLevelName; } }
	protected static T Script<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

	protected static string Promo {
		get {
			string dir = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(dir, "stubs", "promo"))) dir = Path.GetDirectoryName(dir);
			return Path.Combine(dir, "stubs", "promo");
		}
	}

	// a new run of the game: the free-cash bonuses, kept for a run, can be claimed again
	protected static void NewRun() {
		foreach (string flag in new[] { "addedDownloadMoney", "addedShareMoney", "addedLikeMoney" })
			typeof(FreeCashScript).GetField(flag, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}
}
