using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes through the engine stand-in with the example's commands; the ad stand-in answers on a free loopback port.
static class Play
{
	public static readonly List<string> Log = new List<string>();

	static Play()
	{
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + AdServer.Start(0));
		Engine.Log = Log.Add;
	}

	// Launches with these prefs kept (lines "key\tint|float|string\tvalue"); "preloader" holds the launch redirect back.
	public static void Launch(params string[] prefs)
	{
		Engine.PrefsPath = Path.GetTempFileName();
		File.WriteAllLines(Engine.PrefsPath, prefs.Append("preloader\tint\t1"));
		Log.Clear();
		Scenes.OtherInterstitial = false;
		Program.Start();
	}

	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Assert.Equal("", Program.Do(c));
	}

	public static T Get<T>(string name) where T : class => GameObject.Find(name)?.GetComponent<T>();
	public static bool Drawn(string label) => Engine.Draws.Any(d => d.label == label);
	public static Vector3 At(string name) => GameObject.Find(name).transform.position;
}
