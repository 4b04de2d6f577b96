// The player's hands and eyes on the host: taps, presses of what is on screen, keys, waiting,
// and the screen as text (enabled GUI texts, what OnGUI drew, and what plays).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Player
{
	/// <summary>A tap at screen pixels x, y from the top left: the finger goes down (a click for
	/// the GUI) and comes up in the next frame.</summary>
	public static void Tap(float x, float y)
	{
		Vector2 p = new Vector2(x, UnityEngine.Screen.height - y);
		Input.AddTouch(0, p, TouchPhase.Began);
		GUI.Click(x, y);
		Frame();
		Input.AddTouch(0, p, TouchPhase.Ended);
		Frame();
	}

	/// <summary>Taps what the screen shows with this text (a button, toggle, or a toolbar or grid cell).</summary>
	public static bool Press(string text)
	{
		GUI.Item item = Find(text);
		if (item == null) return false;
		Rect r = item.Rect;
		if (item.Cells != null)
		{
			int index = Array.IndexOf(item.Cells, text), cols = item.Columns;
			int rows = (item.Cells.Length + cols - 1) / cols;
			Tap(r.x + (index % cols + 0.5f) * r.width / cols, r.y + (index / cols + 0.5f) * r.height / rows);
		}
		else Tap(r.x + r.width / 2, r.y + r.height / 2);
		return true;
	}

	/// <summary>The visible control with this text: the one drawn last, as it is on top (a window's
	/// controls are above the others).</summary>
	public static GUI.Item Find(string text)
	{
		GUI.Item found = null;
		foreach (GUI.Item it in GUI.Drawn)
		{
			if (it.Alpha < 0.05f || !it.IsControl) continue;
			bool match = it.Text == text || it.Text.StartsWith(text + " [", StringComparison.Ordinal)
				|| (it.Cells != null && Array.IndexOf(it.Cells, text) >= 0);
			if (match && (found == null || it.Window > 0 || found.Window == 0)) found = it;
		}
		return found;
	}

	/// <summary>A key pressed for one frame.</summary>
	public static void Key(KeyCode k)
	{
		Input.Tap(k);
		Frame();
	}

	/// <summary>Keys held down together for some frames, then let go.</summary>
	public static void Hold(KeyCode[] keys, int frames)
	{
		foreach (KeyCode k in keys) Input.KeyDown(k);
		Wait(frames);
		foreach (KeyCode k in keys) Input.KeyUp(k);
		Frame();
	}

	/// <summary>A finger put down at x1, y1 (screen pixels from the top left), moved to x2, y2 over the
	/// frames given, and lifted there.</summary>
	public static void Drag(float x1, float y1, float x2, float y2, int frames)
	{
		for (int i = 0; i <= frames; i++)
		{
			float t = frames == 0 ? 1 : (float)i / frames;
			Input.AddTouch(0, new Vector2(x1 + (x2 - x1) * t, UnityEngine.Screen.height - y1 - (y2 - y1) * t), i == 0 ? TouchPhase.Began : TouchPhase.Moved);
			Frame();
		}
		Input.AddTouch(0, new Vector2(x2, UnityEngine.Screen.height - y2), TouchPhase.Ended);
		Frame();
	}

	/// <summary>Whether each frame takes its real time: the example's, while joined to another copy, so
	/// that both copies run side by side.</summary>
	public static Func<bool> RealTime = () => false;

	static void Frame()
	{
		Host.Frame();
		if (RealTime()) System.Threading.Thread.Sleep((int)(Host.FrameTime * 1000));
	}

	public static void Wait(int frames)
	{
		for (int i = 0; i < frames && !Host.QuitRequested; i++) Frame();
	}

	/// <summary>Waits until the condition holds, at most the seconds given; returns whether it held.</summary>
	public static bool WaitFor(Func<bool> condition, float seconds = 30)
	{
		int frames = (int)(seconds / Host.FrameTime);
		for (int i = 0; i < frames && !Host.QuitRequested; i++)
		{
			if (condition()) return true;
			Host.Frame();
		}
		return condition();
	}

	/// <summary>What the screen shows: the enabled GUI texts, the GUI textures (by their object's name and
	/// width), then what OnGUI drew, a line each (a texture by the name of the object that drew it), and
	/// what the speakers play (each playing source's clip and volume, the listener's volume).</summary>
	public static List<string> Screen()
	{
		List<string> lines = new List<string>();
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType<GUIText>())
			if (t.enabled && t.text != "") lines.Add("text     \"" + t.text + "\"");
		foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType<GUITexture>())
			if (t.enabled && t.texture != null && t.color.a >= 0.05f && t.pixelInset.width != 0) lines.Add("texture  " + t.name + " " + t.pixelInset.width.ToString("0"));
		foreach (GUI.Item it in GUI.Drawn)
		{
			if (it.Alpha >= 0.05f && it.Kind == "Texture") lines.Add("texture  " + it.Owner + " " + it.Rect.width.ToString("0"));
			if (it.Alpha < 0.05f || it.Text == "" || it.Kind == "Texture") continue;
			lines.Add(it.Kind.ToLowerInvariant().PadRight(8) + " \"" + it.Text.Replace("\n", " ") + "\"");
		}
		foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType<AudioSource>())
			if (a.isPlaying) lines.Add("plays    \"" + a.clip.name + "\" at volume " + Volume(a.volume));
		lines.Add("sound    volume " + Volume(AudioListener.volume));
		return lines;
	}

	static string Volume(float v) { return v.ToString("0.00", CultureInfo.InvariantCulture); }

	/// <summary>The scene's name and what the screen shows.</summary>
	public static string Show()
	{
		string head = "== " + Application.loadedLevelName + " (" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s)";
		List<string> lines = Screen();
		return lines.Count == 0 ? head : head + "\n  " + string.Join("\n  ", lines);
	}
}
