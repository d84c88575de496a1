/*
 * Main sets Host.Build before the first Host.Frame, because a scene requested with LoadLevel is
 * only built at the end of a frame. Do splits each line on spaces and dispatches on its first
 * word. wait runs its own frames, axis and show run none, and every other line runs exactly one
 * frame after its action so scripts react within it. Any exception from a line is printed, and
 * reading goes on.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TouchControlsKit;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the game's scripts. It loads PrivacyPolicy, then reads
/// typed lines until the input ends and plays each as a player's input (see README.md).
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.Build = Scenes.Build;
		// LoadLevel only records the name; the Frame below builds PrivacyPolicy and wakes and
		// starts its scripts before any line is read.
		Application.LoadLevel("PrivacyPolicy");
		Host.Frame();
		string line;
		while ((line = Console.ReadLine()) != null) Do(line);
	}

	/// <summary>Plays one line. A button, press, enter or hit takes one frame.</summary>
	public static void Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case null: return;
				case "wait":
					// Seconds become rounded whole frames of 1/60 s: 0.5 gives 30 frames, and
					// 0.005 gives none.
					for (var n = Math.Round(Number(words[1]) / Host.FrameTime); n > 0; n--) Host.Frame();
					return;
				case "axis": InputManager.SetAxis("Movement", words[1], Number(words[2])); return;
				case "show": Show(Find(words[1])); return;
				// Held names are cleared at the end of every frame, so the press is seen only
				// during the frame run below.
				case "press": Host.Hold(words[1]); break;
				case "enter":
					// Without a third word the other party is the first active Player-tagged
					// object; if there is none, the collider lookup on null throws and the line is
					// reported.
					var other = words.Length > 2 ? Find(words[2]) : GameObject.FindGameObjectWithTag("Player");
					Find(words[1]).SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
					break;
				case "hit": Find(words[1]).SendMessage("OnCollisionEnter", new Collision(Find(words[2]))); break;
				default: Button(words[0], words.ElementAtOrDefault(1)); break;
			}
			Host.Frame();
		}
		catch (Exception e) { Console.WriteLine("cannot play \"" + line + "\": " + e.Message); }
	}

	/// <summary>The scene object of that name.</summary>
	public static GameObject Find(string name)
	{
		// Host.objects holds inactive objects but no prefabs, so a prefab's parts cannot be named.
		return Host.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>Script.Method [arg]: the public method of that script on an active object.</summary>
	static void Button(string name, string arg)
	{
		var parts = name.Split('.');
		if (parts.Length != 2) throw new ArgumentException("unknown line");
		var script = Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
			.FirstOrDefault(s => s.GetType().Name == parts[0]) ?? throw new ArgumentException("no script " + parts[0]);
		var method = script.GetType().GetMethod(parts[1]) ?? throw new ArgumentException("no button " + name);
		// Every parameter gets the same typed word, or its declared default when none was given;
		// an exception inside the method is printed, and the line's frame still runs.
		try { method.Invoke(script, method.GetParameters().Select(p => arg ?? p.DefaultValue).ToArray()); }
		catch (TargetInvocationException e) { Console.WriteLine("error " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
	}

	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + (go.activeSelf ? " on" : " off") + ", at " + go.transform.position + ", rotation " + go.transform.eulerAngles);
		foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			var type = c.GetType();
			// Only members declared on Component subclasses are listed, which drops those of
			// Component and Object; reading properties runs their getters, so showing a Renderer
			// makes its material a copy.
			var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
				.Where(f => f.DeclaringType.IsSubclassOf(typeof(Component))).Select(f => f.Name + "=" + Format(f.GetValue(c)));
			var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.DeclaringType.IsSubclassOf(typeof(Component))).Select(p => p.Name + "=" + Format(p.GetValue(c)));
			Console.WriteLine("  " + type.Name + ": " + string.Join(", ", fields.Concat(properties)));
		}
	}

	static string Format(object value)
	{
		switch (value)
		{
			case null: return "null";
			case float f: return f.ToString("0.##", CultureInfo.InvariantCulture);
			case string s: return s;
			// string is matched first, or it would print as a list of characters.
			case IEnumerable items: return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
		}
		var type = value.GetType();
		// GetMethod finds the most derived ToString; a type that overrides none prints field by
		// field, e.g. a JointLimits as {min=0, max=0}.
		var own = type.GetMethod("ToString", Type.EmptyTypes).DeclaringType;
		if (own != typeof(object) && own != typeof(ValueType)) return value.ToString();
		return "{" + string.Join(", ", type.GetFields().Select(f => f.Name + "=" + Format(f.GetValue(value)))) + "}";
	}
}
