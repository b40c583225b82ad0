using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>Drives the scenes as the example does.</summary>
static class Play
{
	/// <summary>A fresh start: an empty scene, no input, no stored prefs.</summary>
	public static void Start(string game, int scene, string bike = null)
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		Scenes.Build(game, scene, bike);
		Host.Frame();
	}

	/// <summary>The ride on the given bike, with GameGUI's boost counters back at zero.</summary>
	public static void Ride(string bike = "HayabusaBike", int scene = 2)
	{
		foreach (string f in new[] { "DollarsCount", "BoostBars", "BoostBarsCount" }) Static<GameGUI>(f, 0);
		Static<GameGUI>("BoostCountText", "0x");
		Start("bike", scene, bike);
	}

	public static GameObject Find(string name) { return Host.Find(name); }

	public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	public static void Run(float seconds) { Host.Run(seconds); }

	public static bool Drew(string text) { return Host.Gui.Any(d => d.text == text); }

	public static bool Happened(string e) { return Host.Events.Contains(e); }

	// A private field of a script, as its own code keeps it.
	const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
	public static object Field(object script, string name) { return script.GetType().GetField(name, Any).GetValue(script); }
	public static void Field(object script, string name, object value) { script.GetType().GetField(name, Any).SetValue(script, value); }
	public static object Static<T>(string name) { return typeof(T).GetField(name, Any).GetValue(null); }
	public static void Static<T>(string name, object value) { typeof(T).GetField(name, Any).SetValue(null, value); }
}
