/*
 * Assembles a scene in which each script gets its own small setup, spread along x so they do not
 * overlap. The setups are a walker facing a trigger box, a race-track builder, a three-point path,
 * a bumpy planet, an animated figure, a two-button menu, a rail over a hill with terraformed
 * ground beside it, two mesh viewers and two performance tests. The setups share only the main
 * camera; the one cross-link is the ground's reference to the hill road.
 */
using UnityEngine;
using ZenFulcrum.Track;

/// <summary>
/// The scene "sandbox": the scripts that no game scene holds, each where it can be seen working.
/// </summary>
public static class SandboxScene
{
	public static void Build()
	{
		GameObject cam = Kit.Go("Main Camera", null, 0f, 2f);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();

		// a walker and a trigger box ahead of it that shows the reward and removes itself
		GameObject walker = Kit.Go("walker");
		walker.transform.position = new Vector3(0f, 0f, -10f);
		walker.AddComponent<FPSWalker>();
		// The reward is created with the last argument false, and it is the only object handed to
		// the trigger.
		GameObject reward = Kit.Go("reward", null, 0f, 0f, false);
		BoxCollider box = Kit.Go("trigger").AddComponent<BoxCollider>();
		// The 4 m box centred at z 5 spans z 3 to 7, ahead of the walker at z -10.
		box.transform.position = new Vector3(0f, 1f, 5f);
		box.size = new Vector3(4f, 4f, 4f);
		box.isTrigger = true;
		box.gameObject.AddComponent<EnableObjectsTrigger>().objects = new GameObject[] { reward };

		GameObject roadPrefab = Engine.MakePrefab(Kit.Go("road_prefab"));
		roadPrefab.AddComponent<MeshFilter>().sharedMesh = Art.RailMesh();
		CreateRaceTrack race = Kit.Go("RaceTrack").AddComponent<CreateRaceTrack>();
		race.m_roadPrefab = roadPrefab;
		race.m_roadMaterial = Art.Mat("road");
		GetPathLen path = Kit.Go("path").AddComponent<GetPathLen>();
		path.points = new Transform[] { Kit.Go("point_0", path.transform).transform, Kit.Go("point_1", path.transform, 3f, 4f).transform, Kit.Go("point_2", path.transform, 3f, 10f).transform };

		GameObject planet = Kit.Go("planet", null, 50f);
		planet.AddComponent<MeshFilter>().sharedMesh = Art.SphereMesh(12, 16);
		planet.AddComponent<PlanetTerrain>().m_bumps = 100;

		AnimationBucket bucket = Kit.Go("bucket", null, -50f).AddComponent<AnimationBucket>();
		bucket.m_body = Kit.Go("body", bucket.transform, 0f, 1f).transform;
		bucket.m_head = Kit.Go("head", bucket.transform, 0f, 2f).transform;
		bucket.m_arm_l = Kit.Go("arm_l", bucket.transform, -0.5f, 1.2f).transform;
		bucket.m_arm_r = Kit.Go("arm_r", bucket.transform, 0.5f, 1.2f).transform;
		bucket.m_leg_l = Kit.Go("leg_l", bucket.transform, -0.2f, 0.3f).transform;
		bucket.m_leg_r = Kit.Go("leg_r", bucket.transform, 0.2f, 0.3f).transform;

		MenuControl menu = Kit.Go("menu", null, 0f, 20f).AddComponent<MenuControl>();
		menu.m_aniDur = 1f;
		// Two menu buttons 2 apart on x, with IDs 0 and 1 matching their name suffixes.
		for (int i = 0; i < 2; i++)
			Kit.Btn("menu_button_" + i, menu.transform, i * 2f).AddComponent<MenuButton>().m_buttonID = i;

		// a rail over a hill, and the ground beside it whose edges follow the rail's height
		Road road = Kit.Go("hill_road", null, 200f).AddComponent<Road>();
		Track prev = null;
		for (int i = 0; i < 5; i++)
		{
			// Heights follow 10 × sin(0.8 i): about 0, 7.2, 10, 6.8 and -0.6 for the five pieces,
			// 125 apart along z; the world position is then set directly on the next line.
			Track track = Kit.Go("hill_track_" + i, road.transform, 0f, 10f * Mathf.Sin(i * 0.8f)).AddComponent<Track>();
			track.transform.position = new Vector3(200f, 10f * Mathf.Sin(i * 0.8f), i * 125f);
			track.railMesh = Art.RailMesh();
			if (null == prev) road.m_track = track; else prev.ConnectTo(track);
			prev = track;
		}
		// The ground's parent sits at x 215, beside the rail pieces placed at x 200.
		GameObject groundParent = Kit.Go("ground_parent", null, 215f, 0f);
		TerraformGround ground = Kit.Go("ground", groundParent.transform).AddComponent<TerraformGround>();
		ground.gameObject.AddComponent<MeshFilter>().sharedMesh = Art.StripMesh(8, 62.5f, 5f);
		ground.m_road = road;
		ground.m_refresh = true;

		GameObject shown = Kit.Go("shown_rail", null, -200f);
		shown.AddComponent<MeshFilter>().sharedMesh = Art.SphereMesh(12, 16);
		shown.AddComponent<ShowVertices>();
		GameObject verts = Kit.Go("mesh_verts", null, -100f);
		verts.AddComponent<MeshFilter>().sharedMesh = Art.StripMesh(2, 1f, 1f);
		verts.AddComponent<MeshVerts>();

		TestScript test = Kit.Go("test").AddComponent<TestScript>();
		test.m_txtRandom = Kit.Lng("txt_random", test.transform);

		// One TransformPerformance has goodperformance set and the other keeps the default, so the
		// two run side by side.
		Kit.Go("performance_good").AddComponent<TransformPerformance>().goodperformance = true;
		Kit.Go("performance_plain").AddComponent<TransformPerformance>();
	}
}
