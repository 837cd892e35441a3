/*
 * Runs the sandbox scene, which holds several demo components side by side, and checks each one
 * through find lines, logged messages and screen dumps. Line picks the first output line with a
 * given prefix so that single coordinates can be parsed from it. One test starts the scene through
 * Stage to reach the TerraformGround and Road objects directly. LngText switches the language
 * tables to German to build the expected random texts.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SandboxTests
{
	/// <summary>
	/// Returns the first line that starts with the prefix. First throws when no line does, which
	/// fails the test.
	/// </summary>
	static string Line(string a_output, string a_start) { return a_output.Split('\n').First(l => l.StartsWith(a_start)); }

	[Fact]
	public void WalkerWalksJumpsAndEntersTheTriggerThatShowsItsObjectsAndGoes()
	{
		string output = Game.Run("sandbox", "find reward", "wait 0.1", "key space", "wait 0.2", "find walker", "wait 1", "hold W", "wait 2.5", "find walker", "find reward", "find trigger");
		Assert.Contains("[find] reward active False", output);
		// The second value in the walker line is y, which must be between 1 and 3 two tenths of a
		// second after the jump.
		Assert.InRange(float.Parse(Line(output, "[find] walker").Split(", ")[1]), 1f, 3f);
		// Walking forward for 2.5 seconds reaches the trigger. The trigger shows the reward and is
		// then gone, so its find reports none.
		Assert.Contains("[find] reward active True", output);
		Assert.Contains("[find] trigger: none", output);
	}

	[Fact]
	public void RaceTrackIsTheSameForTheSameSeedWithMeshesAndCollidersAndPathLengthIsLogged()
	{
		string first = Game.Run("sandbox", "wait 0.02", "find trackPoint_3");
		string second = Game.Run("sandbox", "wait 0.02", "find trackPoint_3");
		// Two separate runs must place trackPoint_3 identically, so the generated track does not
		// change between runs.
		Assert.Equal(Line(first, "[find] trackPoint_3"), Line(second, "[find] trackPoint_3"));
		Assert.Contains("components MeshFilter MeshCollider MeshRenderer Track mesh  vertices 2088", first);
		Assert.Contains("[log] Length of path = 11", first);
	}

	[Fact]
	public void PlanetTerrainBumpsTheSphereKeepingItsVertexCount()
	{
		string output = Game.Run("sandbox", "wait 0.02", "find planet");
		// The bumped sphere keeps 221 vertices while its extent grows to 1.048.
		Assert.Contains("components MeshFilter PlanetTerrain mesh  vertices 221 extent 1.048", output);
	}

	[Fact]
	public void AnimationBucketMovesTheLimbsInItsRunCycle()
	{
		string output = Game.Run("sandbox", "wait 0.02", "find leg_l", "find arm_r", "wait 0.1", "find leg_l", "find arm_r");
		string[] legs = output.Split('\n').Where(l => l.StartsWith("[find] leg_l")).ToArray();
		string[] arms = output.Split('\n').Where(l => l.StartsWith("[find] arm_r")).ToArray();
		// The leg and arm lines taken a tenth of a second apart must differ, so the limbs keep
		// moving.
		Assert.NotEqual(legs[0], legs[1]);
		Assert.NotEqual(arms[0], arms[1]);
	}

	[Fact]
	public void MenuTurnsOnEscapeAndAPressedButtonMovesOutAndBackWhileInputIsIgnored()
	{
		// Escape turns the menu between 286.07 and 330 degrees of y rotation. The Escape pressed
		// while a clicked button is still moving is ignored, so the menu stays at 330 until the
		// next Escape.
		string output = Game.Run("sandbox", "key escape", "wait 0.5", "find menu", "wait 0.6", "find menu",
			"click menu_button_0", "wait 0.06", "find menu_button_0", "key escape", "wait 0.2", "find menu_button_0", "find menu",
			"key escape", "wait 0.5", "find menu");
		string[] menu = output.Split('\n').Where(l => l.StartsWith("[find] menu ")).ToArray();
		Assert.Contains("rotation (0.00, 286.07, 0.00)", menu[0]);
		Assert.Contains("rotation (0.00, 330.00, 0.00)", menu[1]);
		Assert.Contains("rotation (0.00, 330.00, 0.00)", menu[2]);
		Assert.Contains("rotation (0.00, 286.07, 0.00)", menu[3]);
		string[] button = output.Split('\n').Where(l => l.StartsWith("[find] menu_button_0")).ToArray();
		// The button is away from its rest position 0.06 seconds after the click and back at
		// (0,20,0) after 0.2 seconds more.
		Assert.Contains("position (-0.29, 20.00, 0.49)", button[0]);
		Assert.Contains("position (0.00, 20.00, 0.00)", button[1]);
	}

	[Fact]
	public void TerraformGroundMovesTheGroundEdgesToTheRailHeightsOnce()
	{
		Stage.Start("sandbox", () => { });
		TerraformGround ground = Object.FindObjectOfType<TerraformGround>();
		Road road = ground.m_road;
		Stage.Run("wait 0.02");
		Vector3[] vertices = ground.GetComponent<MeshFilter>().sharedMesh.vertices;
		// After one step m_refresh is cleared, so the ground is moved once. The mesh z values act
		// as heights: vertices 0 and 3 match, and so do vertices 4 and 5.
		Assert.False(ground.m_refresh);
		Assert.NotEqual(0f, vertices[0].z);
		Assert.Equal(vertices[0].z, vertices[3].z);
		Assert.Equal(vertices[4].z, vertices[5].z);
		// Distance is summed from waypoint 1 onward. The first waypoint past 62.5 units gives the
		// expected height of vertex 0, which is its y plus m_yOffset.
		float distance = 0f;
		for (int i = 2; i < road.m_waypoints.Count; i++)
		{
			distance += (road.m_waypoints[i] - road.m_waypoints[i - 1]).magnitude;
			if (distance > 62.5f)
			{
				Assert.Equal(road.m_waypoints[i].y + ground.m_yOffset, vertices[0].z, 3);
				break;
			}
		}
	}

	[Fact]
	public void ShowVerticesDrawsItsLinesAndMeshVertsItsRaysInTheEditor()
	{
		// With --editor, the dump holds vertical 1000-unit lines and one-unit green and red rays.
		// A run without the flag draws no red line.
		string output = Game.Run("sandbox --editor", "wait 0.02", "screen");
		Assert.Contains("line (-200.00, 1.00, 0.00) -> (-200.00, 1001.00, 0.00)", output);
		Assert.Contains("line (-200.37, 0.26, -0.89) -> (-200.37, 1000.26, -0.89)", output);
		Assert.Contains("line (1.00, 0.00, 0.00) -> (1.00, 1.00, 0.00) RGBA(0.000, 1.000, 0.000, 1.000)", output);
		Assert.Contains("line (1.00, 1.00, 0.00) -> (1.00, 2.00, 0.00) RGBA(1.000, 0.000, 0.000, 1.000)", output);
		Assert.DoesNotContain("RGBA(1.000, 0.000, 0.000, 1.000)", Game.Run("sandbox", "wait 0.02", "screen"));
	}

	[Fact]
	public void TestScriptShowsARandomScoreTextOnAAndWritesAScreenshotOnF2()
	{
		// Key a shows the random text. F2 writes the screen dump to a file whose name is logged;
		// the test reads that file from the temp folder and then deletes it.
		string output = Game.Run("sandbox", "key a", "screen", "key F2");
		string text = Line(output, "txt_random: ").Substring("txt_random: ".Length);
		Assert.Contains(text, new[] { 0, 1, 2 }.Select(i => LngText("SCORE_DISPLAY_RND_TXT_" + i)));
		string file = Path.Combine(Path.GetTempPath(), Line(output, "[screenshot] ").Substring("[screenshot] ".Length));
		Assert.StartsWith("== screen", File.ReadAllText(file));
		File.Delete(file);
	}

	static string LngText(string a_key)
	{
		// This sets Global.language to German and reinitialises LNG, which changes global state
		// for any code that runs afterwards.
		Global.language = "de";
		LNG.Init();
		return LNG.Get(a_key);
	}

	[Fact]
	public void TransformPerformanceWritesThePositionInBothModes()
	{
		// Both objects end at y 200, so both ways of writing the transform give the same result.
		string output = Game.Run("sandbox", "wait 0.02", "find performance_good", "find performance_plain");
		Assert.Contains("[find] performance_good active True position (0.00, 200.00, 0.00)", output);
		Assert.Contains("[find] performance_plain active True position (0.00, 200.00, 0.00)", output);
	}
}
