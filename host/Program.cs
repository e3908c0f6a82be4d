// The start: dotnet run --project host [-- --url URL] [--prefs FILE] [--god]; commands on standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string url = null;
		bool god = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--url") url = args[++i];
			else if (args[i] == "--prefs") PlayerPrefs.File = args[++i];
			else if (args[i] == "--god") god = true;
		}
		Runner runner = new Runner(Scene.Load(url, god), Console.Out);
		Engine.Frame();
		runner.RunAll(Console.In);
	}
}
