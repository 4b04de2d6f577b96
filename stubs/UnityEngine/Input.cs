// Stand-in for Unity's Input: the host gives the keys held and pressed and the touches for a
// frame; the scripts read them as on the device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		Menu = 319, Mouse0 = 323
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
		public int tapCount;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> releaseAfterFrame = new HashSet<KeyCode>();
		static readonly List<Touch> touchList = new List<Touch>();
		public static bool multiTouchEnabled = true;

		/// <summary>Host: the key goes down this frame and stays held until KeyUp.</summary>
		public static void KeyDown(KeyCode k) { if (held.Add(k)) down.Add(k); }
		/// <summary>Host: the key is released this frame.</summary>
		public static void KeyUp(KeyCode k) { if (held.Remove(k)) up.Add(k); }
		/// <summary>Host: a press for this one frame (down now, released after the frame).</summary>
		public static void Tap(KeyCode k) { KeyDown(k); releaseAfterFrame.Add(k); }
		/// <summary>Host: a touch in screen pixels, y from the bottom, for this frame.</summary>
		public static void AddTouch(int fingerId, Vector2 position, TouchPhase phase)
		{
			touchList.RemoveAll(t => t.fingerId == fingerId);
			touchList.Add(new Touch { fingerId = fingerId, position = position, phase = phase, tapCount = 1 });
		}

		internal static KeyCode FirstKeyDown { get { foreach (KeyCode k in down) return k; return KeyCode.None; } }

		internal static void EndFrame()
		{
			down.Clear(); up.Clear();
			foreach (KeyCode k in releaseAfterFrame) if (held.Remove(k)) up.Add(k);
			releaseAfterFrame.Clear();
			touchList.Clear();
		}
		internal static void Clear() { held.Clear(); down.Clear(); up.Clear(); releaseAfterFrame.Clear(); touchList.Clear(); }

		static KeyCode Parse(string name)
		{
			if (name.Length == 1 && char.IsLetter(name[0])) return (KeyCode)char.ToLowerInvariant(name[0]);
			return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
		}

		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKey(string name) { return GetKey(Parse(name)); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
		// Touches count as the mouse button, which Unity simulates from them.
		public static bool anyKey { get { return held.Count > 0 || touchList.Count > 0; } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }
	}
}
