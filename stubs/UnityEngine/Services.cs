// Stand-in for the Unity engine's services: time, screen, input, application and scene loading,
// logging, PlayerPrefs, Resources, WWW and Network. Plain: input comes from the host, events are
// recorded in Host.Events for the host to print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>Scaled by timeScale, as are time, Invoke, WaitForSeconds and delayed Destroy.</summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get { return 1000; } }
		public static int height { get { return 600; } }
		public static int sleepTimeout { get; set; }
	}

	public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, Menu, UpArrow, DownArrow, RightArrow, LeftArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
		public static float GetAxis(string axisName) { Host.Axes.TryGetValue(axisName, out float v); return v; }
		public static Vector3 acceleration { get { return Host.Acceleration; } }
		public static Touch[] touches
		{
			get { return Host.TouchAt == null ? new Touch[0] : new[] { new Touch { position = Host.TouchAt.Value, phase = TouchPhase.Stationary } }; }
		}
	}

	public class AsyncOperation
	{
		internal int level;
		public float progress { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>The scene switches at the end of the frame.</summary>
		public static void LoadLevel(int index) { Host.pendingLevel = index; }
		/// <summary>Progress rises over several frames, then the scene switches as LoadLevel does.</summary>
		public static AsyncOperation LoadLevelAsync(int index) { return Host.loading = new AsyncOperation { level = index }; }
		public static void OpenURL(string url) { Host.Record("open url: " + url); }
		public static void Quit() { Host.Record("quit"); Host.QuitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Record("log: " + message); }
		public static void LogError(object message) { Host.Record("error: " + message); }
	}

	/// <summary>Kept in memory; Save writes them to a file beside the program, read at first use.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string[] p in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
						prefs[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? int.Parse(p[2]) : (object)Uri.UnescapeDataString(p[2]);
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteAll() { Prefs.Clear(); }
		public static void Save()
		{
			File.WriteAllLines(file, Prefs.Select(p => Uri.EscapeDataString(p.Key) + "\t" + (p.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(p.Value.ToString())));
		}
		internal static string Dump() { return string.Join("\n", Prefs.OrderBy(p => p.Key).Select(p => p.Key + " = " + p.Value)); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Case-insensitive: a prefab the host registered, else a blank texture when
		/// Resources/NAME.png lies beside the program, else null.</summary>
		public static Object Load(string path)
		{
			GameObject prefab = Host.FindPrefab(path);
			if (prefab != null) return prefab;
			if (textures.TryGetValue(path, out Texture2D t)) return t;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string png = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.png").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), path, StringComparison.OrdinalIgnoreCase)) : null;
			return png == null ? null : textures[path] = new Texture2D { name = Path.GetFileNameWithoutExtension(png) };
		}
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	/// <summary>A real HTTP POST of the form's fields, done when it is made; error is set on failure.</summary>
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string text { get; }
		public string error { get; }

		public WWW(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage r = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
				text = r.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; }
		}
	}

	public struct NetworkPlayer
	{
		public string ipAddress { get; internal set; }
	}

	public static class Network
	{
		/// <summary>This machine's first non-loopback IPv4 address, else "0.0.0.0".</summary>
		public static NetworkPlayer player
		{
			get
			{
				string ip = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up)
					.SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(a => a.Address)
					.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !System.Net.IPAddress.IsLoopback(a))?.ToString();
				return new NetworkPlayer { ipAddress = ip ?? "0.0.0.0" };
			}
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>Integer range: max excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		/// <summary>Float range: max included.</summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}
