// The example: plays Unity's part for the game scripts. It builds a scene of the bike racer or the
// tank game, then reads commands from standard input, one a line, runs the frames and prints what
// the screen shows (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main(string[] args)
	{
		string game = args.Length > 0 ? args[0] : "bike";
		Scenes.Build(game, args.Length > 1 ? int.Parse(args[1]) : game == "bike" ? 1 : 0, args.Length > 2 ? args[2] : null);
		// The scene shows its first frame, as Unity's does, before the user's input.
		Host.Frame();
		PrintEvents();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#")) continue;
			try { Command(a); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
		PrintEvents();
	}

	static void Command(string[] a)
	{
		switch (a[0])
		{
			case "wait":
				Host.Run(F(a[1]));
				foreach (Drawn d in Host.Gui) Console.WriteLine(d);
				PrintEvents();
				break;
			case "key": Host.Key(Enum.Parse<KeyCode>(a[1])); break;
			case "axis": Host.Axes[a[1]] = F(a[2]); break;
			case "tilt": Host.Acceleration = new Vector3(F(a[1]), F(a[2]), F(a[3])); break;
			case "touch": Host.TouchAt = a.Length > 2 ? new Vector2(F(a[1]), F(a[2])) : (Vector2?)null; break;
			case "click": Host.Click(F(a[1]), F(a[2])); break;
			case "press":
				// What the method draws with GUI, if anything, is printed at once.
				int drawn = Host.Gui.Count;
				if (!Find(a[1]).SendMessage(a[2], a.Length > 3 ? a[3] : null)) throw new Exception("no method " + a[2] + " on " + a[1]);
				foreach (Drawn d in Host.Gui.Skip(drawn)) Console.WriteLine(d);
				break;
			case "hit":
			case "enter": Host.Collide(Find(a[1]), a[2], a[0] == "enter"); break;
			case "speed": Find(a[1]).GetComponent<Rigidbody>().velocity = new Vector3(0, 0, F(a[2])); break;
			case "show": Show(Find(a[1])); break;
			case "prefs": Console.WriteLine(Host.Prefs()); break;
			default: throw new Exception("unknown command " + a[0]);
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void PrintEvents()
	{
		foreach (string e in Host.Events) Console.WriteLine(e);
		Host.Events.Clear();
	}

	static GameObject Find(string name) { return Host.Find(name) ?? throw new Exception("no object " + name); }

	// The object and its children, one line each, with one more line for each engine component
	// that shows or sounds.
	static void Show(GameObject g)
	{
		foreach (Component c in g.GetComponentsInChildren(typeof(Component)))
			if (c is Transform t) Console.WriteLine(Line(t));
			else if (Describe(c) is string d && d != "") Console.WriteLine("  " + c.GetType().Name + ": " + d);
	}

	static string Line(Transform t)
	{
		GameObject g = t.gameObject;
		string s = g.name + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale;
		if (g.GetComponent<Text>() is Text text) s += ", text \"" + text.text + "\" " + (text.enabled ? "enabled" : "disabled");
		if (g.GetComponent<TextMesh>() is TextMesh m) s += ", text \"" + m.text + "\"";
		if (g.GetComponent<Slider>() is Slider slider) s += ", value " + N(slider.value);
		return s;
	}

	static string Describe(Component c)
	{
		switch (c)
		{
			case Rigidbody r: return "velocity " + r.velocity;
			case Animation a: return "playing " + string.Join(", ", a.Cast<AnimationState>().Where(st => a.IsPlaying(st.name)).Select(st => st.name + " at speed " + N(st.speed)).DefaultIfEmpty("nothing"));
			case AudioSource au: return "played " + (au.lastPlayed ? au.lastPlayed.name : "nothing") + ", volume " + N(au.volume) + ", pitch " + N(au.pitch);
			case MotionBlur b: return (b.enabled ? "on" : "off") + ", amount " + N(b.blurAmount);
			case WheelCollider w: return "steer " + N(w.steerAngle) + ", motor " + N(w.motorTorque) + ", brake " + N(w.brakeTorque);
			case Renderer r: return string.Join(", ", r.materials.SelectMany(m => m.offsets.Select(o => o.Key + " offset " + o.Value).Concat(m.floats.Select(f => f.Key + " " + N(f.Value)))));
			default: return null;
		}
	}

	static string N(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
}
