using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start as a user does, through its commands.</summary>
static class Host {
	static Host() {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	}

	public static void Load(string level) {
		Assert.True(Program.Load(level));
		Engine.sounds.Clear();
	}

	public static void Run(string command) { Program.Run(command); }

	/// <summary>Clicks where the main camera shows the object.</summary>
	public static void Click(GameObject o) {
		Vector3 s = GameObject.Find("MainCamera").camera.WorldToScreenPoint(o.transform.position);
		Run("click " + s.x + " " + s.y);
	}

	public static string Text(GameObject o) { return o.GetComponent<fgSpriteTextMesh>().Text; }
}
