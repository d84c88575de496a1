// Stand-in for the Unity engine's services and components (namespaces UnityEngine and
// UnityEngine.UI): only what the game's scripts call. What a player would see or hear is printed
// as a line; nothing is rendered and no physics is simulated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		/// <summary>Scaled time since launch.</summary>
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { B, Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Host.Held(key.ToString()); }
		public static bool GetButtonDown(string buttonName) { return Host.Held(buttonName); }
	}

	/// <summary>Kept in PlayerPrefs.txt in the working folder, so a later launch sees them.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> values = File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) { return values.TryGetValue(key, out var v) ? v : 0; }

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		static readonly List<string> levels = new List<string>();
		public static string loadedLevelName { get; private set; }
		/// <summary>Scenes are numbered in the order they are first loaded.</summary>
		public static int loadedLevel { get { return levels.IndexOf(loadedLevelName); } }

		/// <summary>At the end of the frame the scene's objects go and the host builds the named scene.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void LoadLevel(int index) { LoadLevel(levels[index]); }

		internal static void Loaded(string name)
		{
			loadedLevelName = name;
			if (!levels.Contains(name)) levels.Add(name);
		}

		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
		public static void Quit() { Console.WriteLine("quit"); }
	}

	/// <summary>Prints a message unless it repeats the one before in this scene, as the engine's console
	/// collapses them.</summary>
	public static class Debug
	{
		internal static string last;

		public static void Log(object message) { Print("log " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { Print("ray " + start + " along " + dir); }

		static void Print(string line)
		{
			if (line != last) Console.WriteLine(line);
			last = line;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Camera : Behaviour
	{
		/// <summary>A perspective camera with a 60° field of view and a square screen; z is the distance
		/// in front of it.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			var size = 2 * position.z * MathF.Tan(30 * Mathf.Deg2Rad);
			return transform.position + transform.rotation * new Vector3((position.x - 0.5f) * size, (position.y - 0.5f) * size, position.z);
		}
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public Vector3 angularVelocity;
		/// <summary>The sum of what AddForce gave it; no simulation moves the body.</summary>
		public Vector3 force;

		public void AddForce(float x, float y, float z) { force += new Vector3(x, y, z); }
	}

	/// <summary>For Physics.Raycast, a sphere of radius 0.5 around its object.</summary>
	public class Collider : Component { }

	public class Collision
	{
		public readonly GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
	}

	public struct JointLimits { public float min, max; }
	public struct JointSpring { public float spring, damper, targetPosition; }
	public struct JointMotor { public float targetVelocity, force; }

	public class HingeJoint : Component
	{
		public bool useLimits, useSpring, useMotor;
		public JointLimits limits;
		public JointSpring spring;
		JointMotor jointMotor;

		/// <summary>A used motor turns its body about its right axis at the target velocity (degrees a
		/// second).</summary>
		public JointMotor motor
		{
			get { return jointMotor; }
			set
			{
				jointMotor = value;
				if (useMotor) GetComponent<Rigidbody>().angularVelocity = transform.right * (value.targetVelocity * Mathf.Deg2Rad);
			}
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color color) { colors[name] = color; }
		public Color GetColor(string name) { return colors[name]; }

		internal Material Copy()
		{
			var copy = new Material { name = name + " (Instance)" };
			foreach (var c in colors) copy.colors[c.Key] = c.Value;
			return copy;
		}

		public override string ToString() { return name + string.Concat(colors.Select(c => " " + c.Key + "=" + c.Value)); }
	}

	public class Renderer : Component
	{
		Material assigned;
		bool own;

		/// <summary>Reading it gives the renderer its own copy of an assigned material, as the engine does.</summary>
		public Material material
		{
			get
			{
				if (assigned != null && !own) { assigned = assigned.Copy(); own = true; }
				return assigned;
			}
			set { assigned = value; own = false; }
		}
		public bool enabled = true;
	}

	public class LineRenderer : Renderer
	{
		public readonly Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void Play() { Console.WriteLine(name + " sound"); }
		public void PlayOneShot(AudioClip clip) { Console.WriteLine(name + " sound " + clip); }
	}

	public class Animation : Behaviour
	{
		public void Play(string animation) { Console.WriteLine(name + " plays " + animation); }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>The nearest hit on the scene's active colliders within maxDistance, from outside them.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			var d = direction.normalized;
			var nearest = maxDistance;
			var found = false;
			foreach (var c in Host.Live<Collider>())
			{
				var toOrigin = origin - c.transform.position;
				var b = Vector3.Dot(toOrigin, d);
				var disc = b * b - Vector3.Dot(toOrigin, toOrigin) + 0.25f;
				var t = -b - MathF.Sqrt(disc);
				if (disc < 0 || t < 0 || t > nearest) continue;
				nearest = t;
				hitInfo.point = origin + d * t;
				found = true;
			}
			return found;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string shown;

		/// <summary>Prints a line when it changes, except while a scene is being built.</summary>
		public string text
		{
			get { return shown; }
			set
			{
				if (value != shown && !Host.building) Console.WriteLine(name + ": " + value);
				shown = value;
			}
		}
	}
}
