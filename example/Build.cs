// The host's helpers for building scenes: objects by name, tag and parent, scripts with their
// inspector fields filled (blank placeholders for missing art: skins, textures, clips).
using System;
using System.Reflection;
using UnityEngine;

public static class Build
{
	/// <summary>A new object in the scene, under a parent if one is given.</summary>
	public static GameObject Obj(string name, Transform parent = null, string tag = null, Vector3? position = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent;
		if (position.HasValue) go.transform.localPosition = position.Value;
		return go;
	}

	/// <summary>A path of nested objects "a/b/c" under the root; returns the last.</summary>
	public static GameObject Path(GameObject root, string path)
	{
		Transform t = root.transform;
		foreach (string part in path.Split('/'))
		{
			Transform next = t.Find(part);
			t = next != null ? next : Obj(part, t).transform;
		}
		return t.gameObject;
	}

	/// <summary>Adds a script or component and fills the inspector fields that are still empty.</summary>
	public static T Add<T>(GameObject go, Action<T> setup = null) where T : Component
	{
		T c = go.AddComponent<T>();
		if (setup != null) setup(c);
		Fill(c);
		return c;
	}

	/// <summary>Blank art for every empty inspector slot of a script: skins, textures, clips, materials.</summary>
	public static void Fill(Component c)
	{
		if (!(c is MonoBehaviour)) return;
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.FieldType == typeof(GUISkin) && f.GetValue(c) == null) f.SetValue(c, Skin());
			else if ((f.FieldType == typeof(Texture2D) || f.FieldType == typeof(Texture)) && f.GetValue(c) == null) f.SetValue(c, Tex(f.Name));
			else if (f.FieldType == typeof(AudioClip) && f.GetValue(c) == null) f.SetValue(c, Clip(f.Name));
			else if (f.FieldType == typeof(Material) && f.GetValue(c) == null) f.SetValue(c, new Material(Shader.Find("Diffuse")) { name = f.Name });
		}
	}

	public static GUISkin Skin() { return ScriptableObject.CreateInstance<GUISkin>(); }
	public static Texture2D Tex(string name) { return new Texture2D(4, 4) { name = name }; }
	public static AudioClip Clip(string name, float length = 120) { return new AudioClip { name = name, length = length }; }

	/// <summary>A GUITexture on the object (a menu item, a banner, a pad).</summary>
	public static GUITexture GuiTex(GameObject go, Rect inset, string texture = null)
	{
		GUITexture g = go.AddComponent<GUITexture>();
		g.pixelInset = inset;
		g.texture = Tex(texture ?? go.name);
		return g;
	}

	public static GUIText GuiText(GameObject go, string text = "")
	{
		GUIText g = go.AddComponent<GUIText>();
		g.text = text;
		return g;
	}
}
