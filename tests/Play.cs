using System;
using System.IO;
using System.Linq;
using UnityEngine;

// Runs the host's scene and command runner as the program does, on a fresh progress file.
public class Play
{
	public readonly Scene scene;
	public readonly Runner runner;
	readonly StringWriter output = new StringWriter();
	public readonly string startup;

	public Play(string url = null, bool god = false, string prefs = null)
	{
		PlayerPrefs.File = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
		TextEditor.clipboard = string.Empty;
		scene = Scene.Load(url, god);
		runner = new Runner(scene, output);
		Engine.Frame();
		startup = output.ToString();
	}

	// Runs the command lines and gives what they printed.
	public string Run(string commands)
	{
		output.GetStringBuilder().Clear();
		runner.RunAll(new StringReader(commands.Replace(';', '\n')));
		return output.ToString();
	}

	public T Get<T>(int k = 0) where T : Component { return scene.Get<T>(k); }

	public Nucleus Player() { return Get<GameLoop>().nArray.First(n => n.isPlayer); }
}
