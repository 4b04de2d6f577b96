// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIUtility, GUIStyle, GUISkin).
// OnGUI runs once a frame; what it draws (kind, screen rect, text) is recorded so that the host
// can print the screen. A host click is answered by the control under it: OnGUI then runs a
// layout pass to find that control and a second pass in which it returns the click, as Unity
// runs OnGUI once per event.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class Font : Object { }

	[Serializable]
	public class RectOffset { public int left, right, top, bottom; }

	[Serializable]
	public class GUIStyleState { public Texture2D background; public Color textColor = Color.black; }

	[Serializable]
	public class GUIStyle : ICloneable
	{
		public string name = "";
		public int fontSize;
		public Font font;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap;
		public bool richText;
		public float fixedWidth, fixedHeight;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			name = other.name; fontSize = other.fontSize; font = other.font; fontStyle = other.fontStyle; alignment = other.alignment;
			wordWrap = other.wordWrap; richText = other.richText; fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight;
			normal = new GUIStyleState { background = other.normal.background, textColor = other.normal.textColor };
			padding = new RectOffset { left = other.padding.left, right = other.padding.right, top = other.padding.top, bottom = other.padding.bottom };
		}
		public object Clone() { return new GUIStyle(this); }
	}

	public class GUISkin : ScriptableObject
	{
		/// <summary>
		/// Only these three styles exist here. Unity's skin holds many more, such as box, toggle
		/// and textField.
		/// </summary>
		public GUIStyle button = new GUIStyle { name = "button" }, label = new GUIStyle { name = "label" };
		public GUIStyle window = new GUIStyle { name = "window" };

	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public string tooltip = "";
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}

	public enum EventType { MouseDown, MouseUp, KeyDown, KeyUp, Repaint, Layout }

	/// <summary>The GUI event OnGUI is handling: a key pressed this frame, a click, or a repaint.</summary>
	public class Event
	{
		public static Event current;
		public EventType type = EventType.Repaint;
		public KeyCode keyCode;
		public Vector2 mousePosition;
		public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
	}

	public sealed class GUILayoutOption
	{
		internal readonly char kind; internal readonly float value;
		internal GUILayoutOption(char kind, float value) { this.kind = kind; this.value = value; }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		/// <summary>One thing OnGUI drew this frame, in screen pixels (y from the top), and the object whose script drew it.</summary>
		public sealed class Item
		{
			public string Kind, Text, Owner;
			public Rect Rect;
			public float Alpha;
			public int Window, Columns;
			/// <summary>A toolbar's or grid's cells.</summary>
			public string[] Cells;
			/// <summary>Whether a click can land on it (a button, toggle, toolbar, grid or slider).</summary>
			public bool IsControl { get { return Kind != "Label" && Kind != "Box" && Kind != "Texture" && Kind != "Window"; } }
			public override string ToString() { return Kind + " \"" + Text + "\""; }
		}

		/// <summary>What the last frame drew.</summary>
		public static List<Item> Drawn = new List<Item>();
		static List<Item> drawing = new List<Item>();
		static Vector2? click;
		static int target = -1, currentWindow;
		static string owner;
		static bool layoutPass;
		static Vector2 offset;
		static readonly List<KeyValuePair<int, Action>> windows = new List<KeyValuePair<int, Action>>();
		static GUISkin defaultSkin;

		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static Color contentColor = Color.white;
		public static bool enabled = true;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static GUISkin currentSkin;
		public static GUISkin skin
		{
			get { if (currentSkin == null) { if (defaultSkin == null) defaultSkin = ScriptableObject.CreateInstance<GUISkin>(); currentSkin = defaultSkin; } return currentSkin; }
			set { currentSkin = value; }
		}

		/// <summary>Host: a click (or tap) at screen pixels x, y from the top left, in the next frame.</summary>
		public static void Click(float x, float y) { click = new Vector2(x, y); }

		internal static void Reset() { Drawn = new List<Item>(); drawing = new List<Item>(); click = null; windows.Clear(); }

		internal static void RunFrame()
		{
			if (click.HasValue)
			{
				layoutPass = true;
				Pass();
				target = FindTarget(click.Value);
				layoutPass = false;
			}
			Pass();
			click = null;
			target = -1;
		}

		static void Pass()
		{
			drawing = new List<Item>();
			KeyCode key = Input.FirstKeyDown;
			Event.current = layoutPass ? new Event { type = EventType.Layout }
				: click.HasValue ? new Event { type = EventType.MouseUp, mousePosition = click.Value }
				: key != KeyCode.None ? new Event { type = EventType.KeyDown, keyCode = key } : new Event();
			Host.ForEachScript(b =>
			{
				if (Host.FindMethod(b.GetType(), "OnGUI", false) == null) return;
				color = backgroundColor = contentColor = Color.white;
				enabled = true; matrix = Matrix4x4.identity; currentSkin = null; offset = Vector2.zero; currentWindow = 0;
				GUILayout.Begin(new Rect(0, 0, Screen.width, Screen.height));
				owner = b.name;
				Host.Deliver(b, "OnGUI");
				for (int i = 0; i < windows.Count; i++)
				{
					currentWindow = i + 1;
					windows[i].Value();
				}
				windows.Clear();
				currentWindow = 0;
			});
			Drawn = drawing;
		}

		static int FindTarget(Vector2 p)
		{
			int best = -1, bestWindow = -1;
			foreach (Item it in drawing)
			{
				if (!it.IsControl || !it.Rect.Contains(p)) continue;
				if (it.Window > bestWindow) { bestWindow = it.Window; best = drawing.IndexOf(it); }
			}
			return best;
		}

		static Rect ToScreen(Rect r)
		{
			r.x += offset.x; r.y += offset.y;
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
			return new Rect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
		}

		// Records a control; returns where a click on it fell (in its own rect) when it is the target.
		static Vector2? Record(string kind, Rect r, string text)
		{
			Item it = new Item { Kind = kind, Rect = ToScreen(r), Text = text ?? "", Alpha = color.a, Window = currentWindow, Owner = owner };
			drawing.Add(it);
			int index = drawing.Count - 1;
			if (layoutPass || index != target || !enabled || !click.HasValue) return null;
			return new Vector2(click.Value.x - it.Rect.x, click.Value.y - it.Rect.y);
		}

		// The inverse of ToScreen: a screen point in the space of the window or group being drawn.
		internal static Vector2 ToLocal(Vector2 p)
		{
			Vector3 q = matrix.inverse.MultiplyPoint3x4(new Vector3(p.x, p.y, 0));
			return new Vector2(q.x - offset.x, q.y - offset.y);
		}

		static string Text(Texture t) { return t == null ? "" : "[" + t.name + "]"; }

		public static void Label(Rect r, string text) { Record("Label", r, text); }
		/// <summary>
		/// The style is ignored here and in every overload that takes one, unlike Unity, which
		/// draws and sizes the control with it.
		/// </summary>
		public static void Label(Rect r, string text, GUIStyle style) { Record("Label", r, text); }
		public static void Label(Rect r, GUIContent c) { Record("Label", r, c.text); }
		public static void Box(Rect r, string text) { Record("Box", r, text); }
		public static void Box(Rect r, string text, GUIStyle style) { Record("Box", r, text); }
		public static void DrawTexture(Rect r, Texture image) { Record("Texture", r, Text(image)); }

		public static bool Button(Rect r, string text) { return Record("Button", r, text).HasValue; }
		public static bool Button(Rect r, string text, GUIStyle style) { return Record("Button", r, text).HasValue; }
		public static bool Button(Rect r, Texture image, GUIStyle style) { return Record("Button", r, Text(image)).HasValue; }

		public static bool Toggle(Rect r, bool value, string text) { return Record("Toggle", r, text + (value ? " [x]" : " [ ]")).HasValue ? !value : value; }
		public static bool Toggle(Rect r, bool value, string text, GUIStyle style) { return Toggle(r, value, text); }

		internal static int Grid(Rect r, int selected, string[] texts, int xCount)
		{
			int n = texts.Length;
			string shown = string.Join("|", texts);
			Vector2? hit = Record(xCount >= n ? "Toolbar" : "SelectionGrid", r, (selected >= 0 && selected < n ? "(" + texts[selected] + ") " : "") + shown);
			int cols = Mathf.Max(1, Mathf.Min(xCount, n)), rows = (n + cols - 1) / cols;
			drawing[drawing.Count - 1].Columns = cols;
			drawing[drawing.Count - 1].Cells = texts;
			if (!hit.HasValue || n == 0) return selected;
			int col = Mathf.Clamp((int)(hit.Value.x / (r.width / cols)), 0, cols - 1);
			int row = Mathf.Clamp((int)(hit.Value.y / (r.height / rows)), 0, rows - 1);
			int index = row * cols + col;
			return index < n ? index : selected;
		}
		internal static string[] Texts(Texture[] images) { return Array.ConvertAll(images, Text); }

		public static int Toolbar(Rect r, int selected, string[] texts) { return Grid(r, selected, texts, texts.Length); }
		public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount, GUIStyle style) { return Grid(r, selected, texts, xCount); }

		public static float HorizontalSlider(Rect r, float value, float left, float right)
		{
			Vector2? hit = Record("Slider", r, value.ToString("0.##"));
			if (!hit.HasValue || r.width <= 0) return value;
			return Mathf.Clamp(left + (right - left) * hit.Value.x / ToScreen(r).width, Mathf.Min(left, right), Mathf.Max(left, right));
		}

		public static Rect Window(int id, Rect r, WindowFunction func, string title) { return Window(id, r, func, new GUIContent(title), null); }
		public static Rect Window(int id, Rect r, WindowFunction func, string title, GUIStyle style) { return Window(id, r, func, new GUIContent(title), style); }
		public static Rect Window(int id, Rect r, WindowFunction func, GUIContent title, GUIStyle style)
		{
			Matrix4x4 m = matrix;
			GUISkin s = currentSkin;
			windows.Add(new KeyValuePair<int, Action>(id, () =>
			{
				Vector2 saved = offset;
				matrix = m; currentSkin = s;
				Record("Window", r, title.text);
				offset = new Vector2(r.x, r.y);
				GUILayout.Begin(new Rect(0, 0, r.width, r.height), 6, 20);
				try { func(id); }
				catch (Exception e) { Host.Report(e, "window " + id); }
				offset = saved;
			}));
			return r;
		}

		static readonly Stack<Vector2> scrolls = new Stack<Vector2>();
		/// <summary>
		/// The scroll position is returned unchanged and the view rect is ignored. Unlike Unity,
		/// nothing is clipped, no scrollbars are drawn, and no input scrolls the view.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scroll, Rect view)
		{
			scrolls.Push(offset);
			offset = new Vector2(offset.x + position.x - scroll.x, offset.y + position.y - scroll.y);
			return scroll;
		}
		public static void EndScrollView() { if (scrolls.Count > 0) offset = scrolls.Pop(); }
	}

	public static class GUIUtility
	{
		public static Vector2 ScreenToGUIPoint(Vector2 screenPoint) { return GUI.ToLocal(screenPoint); }
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}

	/// <summary>Automatic layout: controls stack down a vertical group or along a horizontal one.</summary>
	public static class GUILayout
	{
		class Group { public bool horizontal; public Vector2 origin, cursor; public float width, height, maxWidth; }
		static readonly Stack<Group> groups = new Stack<Group>();
		const float Line = 20, Gap = 4;

		internal static void Begin(Rect area, float pad = 0, float top = 0)
		{
			groups.Clear();
			groups.Push(new Group { origin = new Vector2(area.x + pad, area.y + top), maxWidth = area.width - 2 * pad });
		}

		static Rect Next(float w, float h)
		{
			Group g = groups.Peek();
			Rect r = new Rect(g.origin.x + g.cursor.x, g.origin.y + g.cursor.y, w, h);
			if (g.horizontal) { g.cursor.x += w + Gap; g.width = g.cursor.x; g.height = Mathf.Max(g.height, h); }
			else { g.cursor.y += h + Gap; g.height = g.cursor.y; g.width = Mathf.Max(g.width, w); }
			return r;
		}

		static Rect Size(GUILayoutOption[] options, float w, float h)
		{
			foreach (GUILayoutOption o in options)
			{
				if (o.kind == 'w') w = Mathf.Max(w, o.value);
				if (o.kind == 'W') w = Mathf.Min(w, o.value);
				if (o.kind == 'h') h = Mathf.Max(h, o.value);
				if (o.kind == 'H') h = Mathf.Min(h, o.value);
			}
			return Next(w, h);
		}
		static float Wide { get { return Mathf.Max(Line, groups.Peek().maxWidth - groups.Peek().cursor.x); } }
		/// <summary>
		/// Text is sized at 8 pixels per character, with at least one 20-pixel line, unlike Unity,
		/// which measures it with the style's font.
		/// </summary>
		static float TextWidth(string s) { return Mathf.Max(Line, (s ?? "").Length * 8); }

		public static GUILayoutOption MinWidth(float v) { return new GUILayoutOption('w', v); }
		public static GUILayoutOption MaxWidth(float v) { return new GUILayoutOption('W', v); }
		public static GUILayoutOption MinHeight(float v) { return new GUILayoutOption('h', v); }
		public static GUILayoutOption MaxHeight(float v) { return new GUILayoutOption('H', v); }

		/// <summary>
		/// The layout options of groups are ignored here, unlike Unity, which sizes the group by
		/// them.
		/// </summary>
		public static void BeginHorizontal(params GUILayoutOption[] options) { Open(true); }
		public static void BeginVertical(params GUILayoutOption[] options) { Open(false); }
		public static void EndHorizontal() { Close(); }
		public static void EndVertical() { Close(); }
		static void Open(bool horizontal)
		{
			Group parent = groups.Peek();
			groups.Push(new Group { horizontal = horizontal, origin = parent.origin + parent.cursor, maxWidth = parent.maxWidth - parent.cursor.x });
		}
		static void Close()
		{
			if (groups.Count < 2) return;
			Group g = groups.Pop();
			Next(g.width, g.height);
		}
		public static void Space(float pixels)
		{
			Group g = groups.Peek();
			if (g.horizontal) g.cursor.x += pixels; else g.cursor.y += pixels;
		}

		public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(Size(options, TextWidth(text), Line), text); }
		public static void Box(string text, params GUILayoutOption[] options) { GUI.Box(Size(options, TextWidth(text), Line), text); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(Size(options, TextWidth(text), Line), text); }
		public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options) { return GUI.Grid(Size(options, Wide, Line), selected, texts, texts.Length); }
		public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options)
		{
			return GUI.Grid(Size(options, Wide, Line * ((texts.Length + xCount - 1) / Mathf.Max(1, xCount))), selected, texts, xCount);
		}
		public static int SelectionGrid(int selected, Texture[] images, int xCount, GUIStyle style, params GUILayoutOption[] options)
		{
			return SelectionGrid(selected, GUI.Texts(images), xCount, options);
		}
	}
}
