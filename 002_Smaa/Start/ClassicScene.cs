/*
 * Builds the classic scene in one pass. It creates a tagged camera with sky and GUI3dMaster, a
 * LevelManager given WorldScene's per-level tables, the Bedienkonsole HUD, MainMenuGUI linked to
 * that HUD and to the camera's skybox material, GuiControls parented under the camera, and SiFa
 * with its warning sound. The private helpers build the repeated pieces: four-element GUIText or
 * TextMesh arrays with suffixes _0 to _3, logos sharing one inset, and buttons carrying a
 * material. Order matters where a later step reads an earlier one: the camera's Skybox must exist
 * before the menu reads its material, and the HUD before the menu is given it.
 */
using UnityEngine;

/// <summary>
/// The scene "classic", the earlier generation of screens built for the web player: MainMenuGUI
/// with its Bedienkonsole HUD, GuiControls with the SiFa button, SiFa, LevelManager, GUI3dMaster and
/// a camera.
/// </summary>
public static class ClassicScene
{
	public static void Build()
	{
		GameObject cam = Kit.Go("Main Camera", null, 0f, 1.5f);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<Skybox>().material = Art.Mat("sky_blend");
		cam.AddComponent<GUI3dMaster>();
		LevelManager lm = Kit.Go("LevelManager").AddComponent<LevelManager>();
		// Both arrays are the same instances WorldScene holds, not copies, so this LevelManager
		// reads the same per-level values.
		lm.m_trackDistances = WorldScene.c_trackDistances;
		lm.m_trackStops = WorldScene.c_trackStops;

		Bedienkonsole hud = Kit.Go("Bedienkonsole").AddComponent<Bedienkonsole>();
		hud.tripGuiText = GuiTexts("hud_trip", hud.transform);
		hud.tripTimeGuiText = GuiTexts("hud_time", hud.transform);
		hud.simLogo = Logo("hud_logo", hud.transform, true);
		hud.simLogoEn = Logo("hud_logo_en", hud.transform, false);
		hud.simLogoBG = Logo("hud_logo_bg", hud.transform, true);
		hud.stopSign = Logo("hud_stop", hud.transform, false);
		hud.needleTexture = Art.Tex("needle");

		MainMenuGUI menu = Kit.Go("MainMenuGUI").AddComponent<MainMenuGUI>();
		// Reads back the material assigned to the camera's Skybox above, so the camera must be
		// built first.
		menu.skyBoxMaterial = cam.GetComponent<Skybox>().material;
		menu.debugGUIText = Kit.Go("txt_debug").AddComponent<GUIText>();
		menu.m_guiskin = new GUISkin();
		menu.m_energyCompageTex = Art.Tex("energy_compare");
		menu.m_HUD = hud;

		// Parented to the camera, so all the controls below move with it.
		GuiControls controls = Kit.Go("GuiControls", cam.transform).AddComponent<GuiControls>();
		Transform root = controls.transform;
		controls.m_tripGuiText = Digits("txt_trip", root);
		controls.m_tripTimeGuiText = Digits("txt_time", root);
		controls.m_btnLeverInactiveMat = Art.Mat("lever_inactive");
		controls.m_btnLever = Button("btn_lever", root, "lever_active", -8.8f);
		controls.m_btnSifa = Button("btn_sifa", root, "sifa_state_0", 0f);
		controls.m_btnDoors = Button("btn_doorsClassic", root, "door_state_0", 0f);
		controls.m_lever = Kit.Go("lever", root, 0f, -6.8f);
		controls.m_needleSpeed = Kit.Go("needle_speed", root);
		controls.m_needlePower = Kit.Go("needle_power", root);
		// Six state materials, btn_state_0 to btn_state_5, filled in index order.
		controls.m_btnStates = new Material[6];
		for (int i = 0; i < controls.m_btnStates.Length; i++)
			controls.m_btnStates[i] = Art.Mat("btn_state_" + i);
		controls.m_doorStateRenderer = Kit.Go("pic_doorState", root).AddComponent<MeshRenderer>();
		controls.m_doorStateRenderer.sharedMaterial = Art.Mat("door_state");
		controls.m_hintsGui = Kit.Go("gui_hints", root).transform;

		SiFa sifa = Kit.Go("SiFa").AddComponent<SiFa>();
		Kit.Audio(sifa.gameObject, "sifa_warning");
	}

	static GUIText[] GuiTexts(string a_name, Transform a_parent)
	{
		// Always four texts, named a_name_0 to a_name_3 under the given parent.
		GUIText[] texts = new GUIText[4];
		for (int i = 0; i < texts.Length; i++)
			texts[i] = Kit.Go(a_name + "_" + i, a_parent).AddComponent<GUIText>();
		return texts;
	}

	static TextMesh[] Digits(string a_name, Transform a_parent)
	{
		TextMesh[] digits = new TextMesh[4];
		for (int i = 0; i < digits.Length; i++)
			digits[i] = Kit.Txt(a_name + "_" + i, a_parent);
		return digits;
	}

	static GUITexture Logo(string a_name, Transform a_parent, bool a_enabled)
	{
		GUITexture logo = Kit.Go(a_name, a_parent).AddComponent<GUITexture>();
		logo.texture = Art.Tex(a_name);
		// Every logo gets the same 256 by 64 inset, shifted 52 pixels down; a_enabled decides
		// which start enabled, so here the English logo and the stop sign start off.
		logo.pixelInset = new Rect(0f, -52f, 256f, 64f);
		logo.enabled = a_enabled;
		return logo;
	}

	static GameObject Button(string a_name, Transform a_parent, string a_material, float a_y)
	{
		GameObject button = Kit.Btn(a_name, a_parent, 0f, a_y);
		button.AddComponent<MeshRenderer>().sharedMaterial = Art.Mat(a_material);
		return button;
	}
}
