using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps static state, so tests run one at a time, each in a fresh stand-in world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds one scene on a fresh stand-in world and drives it with device commands.</summary>
static class Stage
{
	public static StringWriter Open(Action a_build)
	{
		Engine.Reset();
		StringWriter output = new StringWriter();
		Engine.Out = output;
		Engine.RegisterScene(0, "stage", a_build);
		Engine.LoadFirstScene("stage");
		return output;
	}

	/// <summary>Loads a scene of the start in this process, after a_before has prepared the fresh world.</summary>
	public static StringWriter Start(string a_scene, Action a_before)
	{
		Engine.Reset();
		StringWriter output = new StringWriter();
		Engine.Out = output;
		a_before();
		Program.RegisterScenes();
		Engine.LoadFirstScene(a_scene);
		return output;
	}

	public static void Run(params string[] a_commands)
	{
		foreach (string c in a_commands) Device.Command(c);
	}

	public static Transform Find(string a_name) { return Engine.FindAny(a_name).transform; }
}
