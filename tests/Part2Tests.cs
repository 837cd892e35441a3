/*
 * Tests game components on their own. These are a Road built from a chain of ZenFulcrum Track
 * pieces, the 3D GUI button picker, contest selection against a test server, and the achievement
 * checks driven by saved stats. Each test builds its objects in the Stage.Open setup action, then
 * reads public fields or calls methods directly.
 */
using UnityEngine;
using Xunit;
using ZenFulcrum.Track;

public class Part2Tests
{
	[Fact]
	public void RoadFollowsTheTrackPiecesAndPlacesTransformsAlongThem()
	{
		Stage.Open(() =>
		{
			// Four pieces are laid out, each connected to the one before, and the first one is
			// handed to the Road as m_track.
			Vector3[] points = { new Vector3(0, 0, 0), new Vector3(0, 0, 100), new Vector3(100, 0, 200), new Vector3(200, 0, 200) };
			Track prev = null, first = null;
			foreach (Vector3 p in points)
			{
				GameObject go = new GameObject("piece");
				go.transform.position = p;
				// Pieces below z 200 face +z and the last piece faces +x, so the road turns 90
				// degrees at the third point.
				go.transform.rotation = Quaternion.LookRotation(p.z < 200 ? Vector3.forward : Vector3.right);
				Track track = go.AddComponent<Track>();
				track.railMesh = Art.RailMesh();
				if (null == prev) first = track; else prev.ConnectTo(track);
				prev = track;
			}
			new GameObject("rail").AddComponent<Road>().m_track = first;
		});
		Road road = Stage.Find("rail").GetComponent<Road>();

		// Waypoints are spaced 10 units apart: 10 on the first 100-unit piece (z 0 to 90), 14 on
		// the diagonal piece and 10 on the last. The final point at (200,0,200) is not among them,
		// so index 33 is (190,0,200).
		Assert.Equal(10 + 14 + 10, road.m_waypoints.Count);
		Assert.Equal(new Vector3(0, 0, 0), road.m_waypoints[0]);
		Assert.Equal(new Vector3(0, 0, 90), road.m_waypoints[9]);
		Assert.Equal(new Vector3(0, 0, 100), road.m_waypoints[10]);
		Assert.Equal(new Vector3(100, 0, 200), road.m_waypoints[24]);
		Assert.Equal(new Vector3(190, 0, 200), road.m_waypoints[33]);
		Assert.Equal(0f, road.m_rotations[0].eulerAngles.y, 2);
		Assert.Equal(90f, road.m_rotations[24].eulerAngles.y, 2);
		float sum = 0f;
		for (int i = 1; i < road.m_waypoints.Count; i++) sum += (road.m_waypoints[i] - road.m_waypoints[i - 1]).magnitude;
		// GetLength must equal the summed distances between consecutive waypoints, so the length
		// ends at the last waypoint rather than at the end of the track.
		Assert.Equal(sum, road.GetLength(), 3);

		Transform t = new GameObject("probe").transform;
		// Positions are distances along the road. Distance 25 lands at z 25 on the first piece.
		// GetLength minus 5 lands five units before the last waypoint, at x 185, facing 90
		// degrees. Any distance past the end returns false.
		Assert.True(road.SetTransformOnPosition(t, 25f));
		Assert.Equal(new Vector3(0, 0, 25), t.position);
		Assert.True(road.SetTransformOnPosition(t, road.GetLength() - 5f));
		Assert.Equal(new Vector3(185, 0, 200), t.position);
		Assert.Equal(90f, t.eulerAngles.y, 2);
		Assert.False(road.SetTransformOnPosition(t, road.GetLength() + 1f));
	}

	[Fact]
	public void Gui3dMasterNamesThePointedButtonOnlyWhileHeld()
	{
		Stage.Open(() =>
		{
			// The camera carries the MainCamera tag. Only btn_ok has a collider, so pressing the
			// collider-less label names nothing.
			GameObject cam = new GameObject("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.AddComponent<GUI3dMaster>();
			new GameObject("btn_ok").AddComponent<BoxCollider>();
			new GameObject("label");
		});
		GUI3dMaster master = Object.FindObjectOfType<GUI3dMaster>();
		Assert.Equal(string.Empty, master.GetClickedButtonName());
		// The button name is reported only while the press lasts and is empty again after release.
		Stage.Run("press btn_ok", "wait 0.1");
		Assert.Equal("btn_ok", master.GetClickedButtonName());
		Stage.Run("release");
		Assert.Equal(string.Empty, master.GetClickedButtonName());
		Stage.Run("press label");
		Assert.Equal(string.Empty, master.GetClickedButtonName());
	}

	[Fact]
	public void ContestsPickTheCurrentContestAndJoinAKeywordContestOnlyWithItsWord()
	{
		GameServer.Server server = new GameServer.Server().Start();
		Global.webPath = server.Url;
		Stage.Open(() => new GameObject("contests").AddComponent<Contests>());
		Contests contests = Object.FindObjectOfType<Contests>();
		Stage.Run("wait 0.1");
		// Without a keyword, the server's current contest is chosen: id 7 on level index 1.
		// Neither the contest title nor a wrong word joins the keyword contest. The right word
		// switches to contest 9 on level index 4.
		Assert.Equal("7", Global.contestId);
		Assert.Equal(1, contests.GetLevelIndex());
		Assert.False(contests.JoinKeywordContest("Spring Cup"));
		Assert.False(contests.JoinKeywordContest("wrong"));
		Assert.False(contests.IsKeywordContestMode());
		Assert.True(contests.JoinKeywordContest("railclub"));
		Assert.Equal("9", Global.contestId);
		Assert.Equal(4, contests.GetLevelIndex());

		// A second Contests component opened afterwards starts in keyword mode with contest 9, so
		// the joined contest outlives the component that joined it.
		Stage.Open(() => new GameObject("contests").AddComponent<Contests>());
		Stage.Run("wait 0.1");
		contests = Object.FindObjectOfType<Contests>();
		Assert.True(contests.IsKeywordContestMode());
		Assert.Equal("9", Global.contestId);
		Assert.Equal("Rail club contest on track 4.", contests.GetIntroText());
		server.Stop();
	}

	[Fact]
	public void UpdateAchievementsSetsExactlyThoseWhoseConditionsHold()
	{
		Stage.Open(() =>
		{
			AchievementsGui gui = new GameObject("achievements").AddComponent<AchievementsGui>();
			gui.m_txtAchievements = new TextMesh[12];
			for (int i = 0; i < 12; i++) gui.m_txtAchievements[i] = new GameObject("ach_" + i).AddComponent<TextMesh>();
			gui.m_txtUnlocked = new GameObject("unlocked").AddComponent<TextMesh>();
		});
		// The saved stats are 150000 distance and 950 kWh saved, with ten levels played and three
		// train types mastered. Three seconds are left on the clock, and UpdateAchievements is
		// given 100.
		PlayerPrefs.SetFloat(Global.prefDistanceDriven, 150000f);
		PlayerPrefs.SetFloat(Global.prefkWhSaved, 950f);
		for (int i = 0; i < 10; i++) PlayerPrefs.SetInt(Global.levelPlayed + i, 1);
		for (int i = 0; i < 3; i++) PlayerPrefs.SetInt(Global.trainTypeMastered + i, 1);
		Global.secondsLeft = 3f;
		AchievementsGui achievements = Object.FindObjectOfType<AchievementsGui>();
		achievements.UpdateAchievements(100);
		Stage.Run("wait 0.02");

		// The twelve achievements are checked in enum order. Each text must end with the done or
		// undone string in the current language, and the unlocked line must start with its header.
		bool[] expected = { true, true, false, true, false, false, true, true, false, true, false, false };
		for (int i = 0; i < 12; i++)
		{
			Assert.Equal(expected[i], achievements.HasAchievement((AchievementsGui.eAchievements)i));
			Assert.EndsWith(LNG.Get(expected[i] ? "ACHIEVEMENT_DONE" : "ACHIEVEMENT_UNDONE"), achievements.m_txtAchievements[i].text);
		}
		Assert.StartsWith(LNG.Get("ACHIEVEMENT_UNLOCKED"), achievements.m_txtUnlocked.text);
	}
}
