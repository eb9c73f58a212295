// The example that does Unity's part: it builds the scene, runs frames through the stand-in's loop
// and takes what a player does from standard input, one command a line (README lists them).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;

/// <summary>
/// Member names that Describe prints for any component with a public instance field or property of
/// that name, inherited ones included.
/// </summary>
public static class Program
{
	static readonly string[] shown = { "text", "sprite", "color", "velocity", "angularVelocity", "HitPoints", "Alive",
		"SpecialAmmo", "CurrentShot", "BulletLevel", "ShieldActive", "SpeedPenalty", "state", "played", "Hurt",
		"levelCredits", "numberOfEnemiesDestroyed", "EnemyPlanesDestroyed", "finishedTime" };

	public static void Main()
	{
		// Number parsing and printing follow the invariant culture, so a command like 'axis
		// Horizontal 0.5' reads the dot as the decimal point on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		// The scene must exist before the first command, since commands look objects and prefabs
		// up by name.
		Scene.Build();
		string line;
		// Reading stops at end of input or at a line that is just quit, spaces aside; Engine.Quit
		// runs in both cases.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try
			{
				// Runs of spaces give no empty words, and a blank line gives an empty array, which
				// Run ignores.
				Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (IndexOutOfRangeException)
			{
				Console.WriteLine("error: missing argument in '" + line + "'");
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
		Engine.Quit();
	}

	static void Run(string[] w)
	{
		if (w.Length == 0)
			return;
		switch (w[0])
		{
			case "frames":
				// A count of zero or less runs no frame.
				for (int i = int.Parse(w[1]); i > 0; i--)
					Engine.Frame();
				break;
			case "axis":
				CrossPlatformInputManager.SetAxis(w[1], float.Parse(w[2]));
				break;
			case "button":
				// Only the word 1 holds the button down; anything else releases it.
				CrossPlatformInputManager.SetButton(w[1], w[2] == "1");
				break;
			case "tilt":
				Input.acceleration = new Vector3(float.Parse(w[1]), 0, 0);
				break;
			case "mouse":
				Input.SetAxis("Mouse X", float.Parse(w[1]));
				break;
			case "pc":
				GameManagerMain.pcControls = true;
				break;
			case "timescale":
				Time.timeScale = float.Parse(w[1]);
				break;
			case "press":
				Handler<IPointerDownHandler>(w[1]).OnPointerDown(new PointerEventData());
				break;
			case "release":
				Handler<IPointerUpHandler>(w[1]).OnPointerUp(new PointerEventData());
				break;
			case "send":
				// A fourth word is passed as a string argument; any words after it are ignored.
				if (w.Length > 3)
					Find(w[1]).SendMessage(w[2], w[3]);
				else
					Find(w[1]).SendMessage(w[2]);
				break;
			case "set":
				// The second word is Component.member, so 'set Cannon CannonControler.topSpeed 30'
				// sets topSpeed on Cannon to 30. A path with no dot is reported as a missing
				// argument.
				Set(Find(w[1]), w[2].Split('.'), w[3]);
				break;
			case "spawn":
				var enemy = Scene.prefabs[w[1]].GetComponent<Enemy>();
				// Enemy prefabs add their GetRandomYOffset to the given y; other prefabs spawn
				// exactly at x, y with z 0.
				float offset = enemy != null ? enemy.GetRandomYOffset() : 0;
				UnityEngine.Object.Instantiate(Scene.prefabs[w[1]], new Vector3(float.Parse(w[2]), float.Parse(w[3]) + offset, 0), Quaternion.identity);
				break;
			case "collide":
				Engine.Contact(Find(w[1]), Find(w[2]));
				break;
			case "show":
				// A named object is shown even when inactive; with no name, only active objects
				// are listed.
				foreach (var g in w.Length > 1 ? new[] { Find(w[1]) } : Engine.objects.Where(g => g.activeInHierarchy).ToArray())
					Console.WriteLine(Describe(g));
				break;
			default:
				throw new ArgumentException("unknown command '" + w[0] + "'");
		}
	}

	static GameObject Find(string name)
	{
		// Picks the first object of that name in Engine.objects, with no activity check, unlike
		// Handler.
		return Engine.objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object '" + name + "'");
	}

	// UI events reach active objects only.
	static T Handler<T>(string name) where T : class
	{
		var g = GameObject.Find(name) ?? throw new ArgumentException("no active object '" + name + "'");
		return g.GetComponent<T>() ?? throw new ArgumentException("'" + name + "' takes no " + typeof(T).Name);
	}

	// What the inspector or another script sets; a prefab's name stands for the prefab.
	static void Set(GameObject g, string[] path, string value)
	{
		// Matches the exact runtime type name, so a base class name does not find a subclass.
		var component = g.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == path[0])
			?? throw new ArgumentException("no " + path[0] + " on '" + g.name + "'");
		var member = Scene.Member(component, path[1]) ?? throw new ArgumentException("no " + path[0] + "." + path[1]);
		var type = member is PropertyInfo property ? property.PropertyType : ((FieldInfo)member).FieldType;
		// A GameObject value names a prefab first, then an object. Enums parse by member name, and
		// anything else goes through Convert.ChangeType, so '30' becomes 30 for a float and a
		// Vector3 cannot be set.
		Scene.Set(component, path[1], type == typeof(GameObject) ? (Scene.prefabs.TryGetValue(value, out var prefab) ? prefab : Find(value))
			: type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type));
	}

	public static string Describe(GameObject g)
	{
		var s = new StringBuilder(g.name + " at " + g.transform.position + " facing " + g.transform.forward);
		if (!g.activeInHierarchy)
			s.Append(" (inactive)");
		if (g.transform.localScale != new Vector3(1, 1, 1))
			s.Append(" scale " + g.transform.localScale);
		// A child is listed when it is active itself, whatever its parent's state.
		var children = Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).gameObject).Where(c => c.activeSelf);
		if (children.Any())
			s.Append(" children " + Format(children));
		foreach (var c in g.GetComponents<Component>())
		{
			var type = c.GetType();
			foreach (var name in shown)
			{
				var member = type.GetMember(name, BindingFlags.Instance | BindingFlags.Public).FirstOrDefault();
				if (member != null)
					s.Append($" {type.Name}.{name}=" + Format(member is PropertyInfo p ? p.GetValue(c) : ((FieldInfo)member).GetValue(c)));
			}
			if (c is Behaviour b && !b.enabled)
				s.Append($" {type.Name} off");
			if (c is Animator a)
				s.Append(" Animator.bools=" + Format(a.parameters.Where(p => a.GetBool(p.name)).Select(p => p.name)));
			if (c is RawImage image)
				s.Append(" RawImage.alpha=" + Format(image.canvasRenderer.GetAlpha()));
		}
		return s.ToString();
	}

	static string Format(object v)
	{
		if (v is UnityEngine.Object o)
			return o == null ? "none" : o.name;
		// This test must come before IEnumerable, or a string would print as a list of its
		// characters.
		if (v is string text)
			return "\"" + text + "\"";
		if (v is IEnumerable list)
			return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		// Floats keep at most two decimals: 0.333 prints 0.33 and 2.0 prints 2.
		if (v is float f)
			return f.ToString("0.##");
		return v == null ? "none" : v.ToString();
	}
}
