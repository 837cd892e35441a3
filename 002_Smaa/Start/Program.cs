using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: plays the Unity player's part. It starts the server stand-in, registers the scenes,
/// loads the first one and reads device commands from standard input.
/// Usage: 002_Smaa [scene] [--web] [--editor]
/// </summary>
public static class Program
{
	public static void Main(string[] a_args)
	{
		string scene = "0";
		foreach (string arg in a_args)
		{
			if ("--web" == arg)
				Engine.isWebPlayer = true;
			else if ("--editor" == arg)
				Engine.isEditor = true;
			else
				scene = arg;
		}

		// PlayerPrefs and the server's data are kept between starts in the user's config folder
		string config = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify);
		PlayerPrefs.Open(Path.Combine(config, "002_Smaa", "prefs"));
		GameServer.Server server = new GameServer.Server().Start(Path.Combine(config, "GameServer", "data.json"));
		Global.webPath = server.Url + "/verwaltung";
		if (Engine.isWebPlayer)
			Engine.dataPath = Global.webPath;
		Engine.Print("[server] " + Global.webPath);
		if ("classic" == scene)
		{
			// the web player build holds the classic scene alone, as build index 0
			Engine.RegisterScene(0, "classic", ClassicScene.Build);
		}
		RegisterScenes();
		Engine.LoadFirstScene(scene);
		Device.Run(Console.In);
		server.Stop();
	}

	/// <summary>
	/// Registers every scene by build index and name, as the build settings list them.
	/// </summary>
	public static void RegisterScenes()
	{
		Engine.RegisterScene(0, "menu", MenuScene.Build);
		Engine.RegisterScene(1, "world", WorldScene.Build);
		Engine.RegisterScene(-1, "classic", ClassicScene.Build);
		Engine.RegisterScene(-1, "sandbox", SandboxScene.Build);
		for (int i = 0; i < WorldScene.c_trackDistances.Length; i++)
		{
			int level = i;
			Engine.RegisterScene(-1, "levels_" + i, () => LevelScenes.Build(level));
		}
	}
}
