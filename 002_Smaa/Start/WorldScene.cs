/*
 * Builds the world scene. It creates a LevelManager holding the sun, skyboxes, shared materials,
 * night light colour and the per-level tables, then a storm deactivated after setup, the train
 * with its camera and rain, the cockpit, and the hint, smiley, tutorial and announcer objects. The
 * two static tables are indexed by level number in LevelScenes and also handed to LevelManager
 * here and in ClassicScene, so they must keep one entry per level. The storm reuses the sun made
 * for LevelManager, so the sun is created first.
 */
using UnityEngine;

/// <summary>
/// Scene 1, the world: LevelManager, sun, storm, the player's train with the driver's camera, the
/// cockpit, hints, smiley, tutorial, route box and station announcements.
/// </summary>
public static class WorldScene
{
	/// <summary>
	/// Ten entries for levels 0 to 9; c_trackStops has the same length, and LevelScenes spreads
	/// each level's stops between 0 and this length.
	/// </summary>
	public static readonly float[] c_trackDistances = { 1500f, 3000f, 5000f, 5000f, 5200f, 8500f, 7800f, 9700f, 12400f, 6200f };
	public static readonly int[] c_trackStops = { 0, 1, 2, 2, 2, 3, 3, 3, 4, 2 };

	public static void Build()
	{
		LevelManager lm = Kit.Go("LevelManager").AddComponent<LevelManager>();
		// This Light is also handed to Storm below, so the storm and LevelManager share one sun.
		lm.m_dirLight = Kit.Go("Sun").AddComponent<Light>();
		lm.m_skyboxNight = Art.Mat("sky_night");
		lm.m_skyboxRain = Art.Mat("sky_rain");
		lm.m_skyboxesDay = new Material[] { Art.Mat("sky_day_0"), Art.Mat("sky_day_1"), Art.Mat("sky_day_2") };
		lm.m_alphaMat = SharedArt.AlphaMat;
		lm.m_alphaNightMat = SharedArt.AlphaNightMat;
		lm.m_fakeLightMat = SharedArt.FakeLightMat;
		lm.m_nightLight = new Color(0.1f, 0.1f, 0.25f);
		lm.m_trackDistances = c_trackDistances;
		lm.m_trackStops = c_trackStops;
		RenderSettings.ambientLight = new Color(0.5f, 0.5f, 0.5f);

		GameObject storm = Kit.Go("Storm");
		Storm s = storm.AddComponent<Storm>();
		s.m_dirLight = lm.m_dirLight;
		// Five thunder distances, ascending from 300 to 6000.
		s.m_thunderDists = new float[] { 300f, 1500f, 3000f, 4500f, 6000f };
		Kit.Audio(storm, "thunder", 3f);
		// The storm is deactivated only after its component and sound are added, and LevelManager
		// keeps the object in m_stormSim.
		storm.SetActive(false);
		lm.m_stormSim = storm;

		BuildTrain();
		BuildCockpit();

		HintsGUI hints = Kit.Go("Hints").AddComponent<HintsGUI>();
		hints.m_text = Kit.Lng("txt_hint", hints.transform);
		hints.m_text.GetComponent<MeshRenderer>().sharedMaterial = Art.Mat("info_std");
		hints.m_bg = Kit.Go("pic_hintBg", hints.transform);
		hints.m_contestInfoIcon = Kit.Go("pic_contestInfo", hints.transform);
		hints.m_contestInfoMat = Art.Mat("info_contest");

		SmileyGUI smiley = Kit.Go("Smiley").AddComponent<SmileyGUI>();
		GameObject popup = Kit.Go("gui_smiley", smiley.transform);
		smiley.m_bgRenderer = popup.AddComponent<MeshRenderer>();
		smiley.m_bgRenderer.sharedMaterial = Art.Mat("smiley");
		smiley.m_text = Kit.Lng("txt_smiley", popup.transform);
		popup.SetActive(false);

		GuiTutorial tutorial = Kit.Go("Tutorial").AddComponent<GuiTutorial>();
		tutorial.m_finger = Kit.Go("pic_finger", tutorial.transform, 0f, 0f, false).transform;
		tutorial.m_tutorial = Kit.Go("gui_tutorial", tutorial.transform, 0f, 0f, false);
		tutorial.m_titleTutorial = Kit.Lng("txt_tutorialTitle", tutorial.m_tutorial.transform);
		tutorial.m_textTutorial = Kit.Lng("txt_tutorial", tutorial.m_tutorial.transform);
		tutorial.m_btnTutorial = Kit.Btn("btn_tutorial", tutorial.m_tutorial.transform);

		TrainAnnouncement announcer = Kit.Go("Announcer").AddComponent<TrainAnnouncement>();
		// Unlike the other Audio calls, the announcer's source is given null for its clip name;
		// the clip arrays are set separately below.
		Kit.Audio(announcer.gameObject, null);
		announcer.m_welcomeClip = Clips("welcome");
		announcer.m_nextStationStartClip = Clips("next_station_start");
		announcer.m_nextStationEndClip = Clips("next_station_end");
		announcer.m_finalStationStartClip = Clips("final_station_start");
		announcer.m_finalStationEndClip = Clips("final_station_end");
	}

	/// <summary>
	/// One clip per language: index 0 English, index 1 German.
	/// </summary>
	static AudioClip[] Clips(string a_name)
	{
		return new AudioClip[] { Art.Clip(a_name + "_en", 2f), Art.Clip(a_name + "_de", 2f) };
	}

	static void BuildTrain()
	{
		GameObject train = Kit.Go("Train", null, 0f, 1.2f);
		TrainControl tc = train.AddComponent<TrainControl>();
		tc.drag = 0.05f;
		Kit.Audio(train, "train_engine").loop = true;
		Kit.Audio(Kit.Go("Soundbox", train.transform), null);
		Kit.Audio(Kit.Go("BrakeSound", train.transform), "brake").loop = true;
		tc.m_doorOpenSound = Art.Clip("door_open");
		tc.m_doorCloseSound = Art.Clip("door_close");
		tc.m_trainHeadlights = Kit.Go("headlights", train.transform, 0f, 0f, false);
		tc.m_trainHeadlightsShine = Kit.Go("headlights_shine", train.transform, 0f, 0f, false);
		GameObject cam = Kit.Go("Main Camera", train.transform, 0f, 1.5f);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<Skybox>().material = Art.Mat("sky_day");

		// The splash prefab carries TimedDestroy with m_destroyAfter 0.3 and is handed to
		// rainscript as its explosionObject.
		GameObject splash = Engine.MakePrefab(Kit.Go("splash"));
		splash.AddComponent<TimedDestroy>().m_destroyAfter = 0.3f;
		GameObject rain = Kit.Go("rain", train.transform, 0f, 8f, false);
		ParticleEmitter drops = rain.AddComponent<ParticleEmitter>();
		drops.minEnergy = 0.5f;
		drops.maxEnergy = 1.5f;
		// Drops live 0.5 to 1.5 s, about 20 spawn each second, and they fall at 8 units per second
		// from an ellipsoid 5 by 5 and flat in y.
		drops.minEmission = drops.maxEmission = 20f;
		drops.localVelocity = new Vector3(0f, -8f, 0f);
		drops.ellipsoid = new Vector3(5f, 0f, 5f);
		rainscript burst = rain.AddComponent<rainscript>();
		burst.burstEnergy = 1.4f;
		burst.explosionObject = splash.transform;
		Kit.Audio(rain, "rain", 5f).loop = true;
		rain.AddComponent<PlaySoundOnActivation>();
		tc.m_trainRain = rain;
	}

	static void BuildCockpit()
	{
		GuiControlsCockpit c = Kit.Go("GuiCockpit").AddComponent<GuiControlsCockpit>();
		Transform root = c.transform;
		// Drive and brake sit at y -12 on opposite sides, x -10.5 and 13.9, with wachsam at 4.32
		// between them.
		Transform drive = Kit.Btn("btn_drive", root, -10.5f, -12f).transform;
		// Kit.Gfx returns an array, as the [0] index on m_gfxRouteBox below shows; its last
		// argument here is 2 for drive, brake, frei and wachsam, 4 for doors, 3 for befehl and
		// door states, and 1 for the info and route boxes.
		c.m_gfxDrive = Kit.Gfx("gfx_drive", drive, 2);
		Transform brake = Kit.Btn("btn_brake", root, 13.9f, -12f).transform;
		c.m_gfxBrake = Kit.Gfx("gfx_brake", brake, 2);
		c.m_gfxDoor = Kit.Gfx("gfx_doors", Kit.Btn("btn_doors", root).transform, 4);
		c.m_gfxPzbBefehl = Kit.Gfx("gfx_befehl", Kit.Btn("btn_pzbBefehl", root).transform, 3);
		c.m_gfxPzbFrei = Kit.Gfx("gfx_frei", Kit.Btn("btn_pzbFrei", root).transform, 2);
		c.m_gfxPzbWachsam = Kit.Gfx("gfx_wachsam", Kit.Btn("btn_pzbWachsam", root, 4.32f, -12f).transform, 2);
		c.m_gfxInfoBox = Kit.Gfx("gfx_infoBox", root, 1);
		c.m_gfxRouteBox = Kit.Gfx("gui_routeBox", root, 1);
		// The route-box text goes under the first route-box element, the same element Fahrplan
		// gets as m_routeBox below.
		Kit.Lng("txt_routeBox", c.m_gfxRouteBox[0].transform, "GUI_ROUTEBOX");
		// Index 0 is the drive stick and index 1 the brake stick; only the drive stick gets the
		// lever sound and Leversound.
		c.m_leverStick = new Transform[] { Kit.Go("lever_drive", root).transform, Kit.Go("lever_brake", root).transform };
		Kit.Audio(c.m_leverStick[0].gameObject, "lever");
		c.m_leverStick[0].gameObject.AddComponent<Leversound>();
		c.m_txtKwhSaved = Kit.Txt("txt_kwhSaved", root);
		c.m_txtKwhConsumed = Kit.Txt("txt_kwhConsumed", root);
		c.m_txtSpeed = Kit.Txt("txt_speed", root);
		c.m_txtFontBuffer = Kit.Txt("txt_fontBuffer", root);
		c.m_doorStates = Kit.Gfx("pic_doorState", root, 3);

		Fahrplan fahrplan = Kit.Go("Fahrplan", root).AddComponent<Fahrplan>();
		fahrplan.m_btnOpenClose = Kit.Btn("btn_fahrplan", fahrplan.transform);
		fahrplan.m_btnHighlight = Kit.Go("pic_fahrplanHighlight", fahrplan.m_btnOpenClose.transform, 0f, 0f, false);
		fahrplan.m_routeBox = c.m_gfxRouteBox[0];
	}
}
