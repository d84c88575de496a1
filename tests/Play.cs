using System;
using System.IO;
using System.Linq;
using Heyzap;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[CollectionDefinition("engine", DisableParallelization = true)]
public class EngineCollection { }

/// <summary>
/// Plays the game as example/ does: its scenes, its typed lines. The engine's state is static, so
/// every test starts from a loaded scene, with the flags it reads set and every ad network ready.
/// </summary>
[Collection("engine")]
public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Host.Build = Scenes.Build;
		Console.SetOut(output);
		Time.timeScale = 1;
		Advertisement.unready = HZInterstitialAd.unready = false;
		Advertisement.result = ShowResult.Finished;
		GuiManager.restart = false;
		InputManager.SetAxis("Movement", "Vertical", 0);
		InputManager.SetAxis("Movement", "Horizontal", 0);
		PlayerPrefs.SetInt("Rads", 0);
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Host.Frame();
	}

	protected static void Do(params string[] lines)
	{
		foreach (var line in lines) Program.Do(line);
	}

	protected static GameObject Find(string name) { return Program.Find(name); }
	protected static bool On(string name) { return Find(name).activeSelf; }
	protected static GameObject Player() { return GameObject.FindGameObjectWithTag("Player"); }

	protected string Printed { get { return output.ToString(); } }
	protected int Count(string line) { return Printed.Split('\n').Count(l => l.TrimEnd() == line); }
	protected void Forget() { output.GetStringBuilder().Clear(); }
}
