using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Helpers for the scene builders: they create GameObjects as a scene file would hold them.
/// </summary>
public static class Kit
{
	public static GameObject Go(string a_name, Transform a_parent = null, float a_x = 0f, float a_y = 0f, bool a_active = true)
	{
		GameObject go = new GameObject(a_name);
		if (null != a_parent)
			go.transform.parent = a_parent;
		go.transform.localPosition = new Vector3(a_x, a_y, 0f);
		go.SetActive(a_active);
		return go;
	}

	/// <summary>
	/// A clickable 3d GUI button: an object with a box collider.
	/// </summary>
	public static GameObject Btn(string a_name, Transform a_parent, float a_x = 0f, float a_y = 0f)
	{
		GameObject go = Go(a_name, a_parent, a_x, a_y);
		go.AddComponent<BoxCollider>();
		return go;
	}

	public static TextMesh Txt(string a_name, Transform a_parent, string a_text = "", float a_x = 0f, float a_y = 0f)
	{
		TextMesh txt = Go(a_name, a_parent, a_x, a_y).AddComponent<TextMesh>();
		txt.text = a_text;
		txt.gameObject.AddComponent<MeshRenderer>().sharedMaterial = Art.Mat("font");
		return txt;
	}

	/// <summary>
	/// A text that LNGText fills from a localisation key, or that the game fills through SetText.
	/// </summary>
	public static LNGText Lng(string a_name, Transform a_parent, string a_key = "", bool a_active = true)
	{
		LNGText lng = Txt(a_name, a_parent).gameObject.AddComponent<LNGText>();
		lng.m_lngKey = a_key;
		lng.gameObject.SetActive(a_active);
		return lng;
	}

	public static InputField Field(string a_name, Transform a_parent, bool a_active = true)
	{
		InputField field = Go(a_name, a_parent).AddComponent<InputField>();
		field.gameObject.SetActive(a_active);
		return field;
	}

	public static AudioSource Audio(GameObject a_go, string a_clip, float a_length = 1f)
	{
		AudioSource source = a_go.AddComponent<AudioSource>();
		if (null != a_clip)
			source.clip = Art.Clip(a_clip, a_length);
		return source;
	}

	public static Weblink Link(string a_name, Transform a_parent, string a_url, bool a_addLngCode = false)
	{
		Weblink link = Btn(a_name, a_parent).AddComponent<Weblink>();
		link.m_url = a_url;
		link.m_addLngCode = a_addLngCode;
		return link;
	}

	public static GameObject[] Gfx(string a_name, Transform a_parent, int a_count)
	{
		GameObject[] gfx = new GameObject[a_count];
		for (int i = 0; i < a_count; i++)
			gfx[i] = Go(a_name + "_" + i, a_parent);
		return gfx;
	}
}
