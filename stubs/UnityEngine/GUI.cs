// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine.dll is not served by any package):
// each call records its kind, screen rectangle, text (or texture name) and style name in a list the
// host prints; groups and scroll views offset and clip; a button takes the host's pending click.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;

		public GUIStyle(string styleName)
		{
			name = styleName;
		}

		/// <summary>
		/// In this stub the string only becomes the new style's name, while Unity's conversion
		/// looks that name up in the current GUI.skin.
		/// </summary>
		public static implicit operator GUIStyle(string styleName)
		{
			return new GUIStyle(styleName);
		}
	}

	public class GUISkin : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class GUIText : Component
	{
		public Material material = new Material();
	}

	public enum ScaleMode
	{
		StretchToFill
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 480 by 320 in this stub, while Unity's Screen reports the size of the actual
		/// game window.
		/// </summary>
		public static int width { get { return 480; } }
		public static int height { get { return 320; } }
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static int depth;
		public static readonly List<string> drawn = new List<string>();
		public static Vector2? click;
		public static float scroll;
		static readonly Stack<(Vector2 offset, Rect clip)> areas = new Stack<(Vector2, Rect)>();

		internal static void reset()
		{
			begin();
			skin = null;
			color = Color.white;
			depth = 0;
			click = null;
			scroll = 0;
		}

		internal static void begin()
		{
			drawn.Clear();
			areas.Clear();
			areas.Push((Vector2.zero, new Rect(0, 0, Screen.width, Screen.height)));
		}

		public static void Label(Rect position, string text) { draw("Label", position, text, null); }
		public static void Label(Rect position, string text, GUIStyle style) { draw("Label", position, text, style); }
		public static void Box(Rect position, string text) { draw("Box", position, text, null); }
		public static bool Button(Rect position, string text) { return draw("Button", position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style) { return draw("Button", position, text, style); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return draw("Button", position, image.name, style); }
		public static void DrawTexture(Rect position, Texture image) { draw("DrawTexture", position, image.name, null); }
		/// <summary>
		/// scaleMode and alphaBlend are ignored here and only the texture's name is recorded,
		/// whereas Unity scales and blends the drawn image by them.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { draw("DrawTexture", position, image.name, null); }

		public static void BeginGroup(Rect position)
		{
			push(position, Vector2.zero);
		}

		public static void EndGroup()
		{
			areas.Pop();
		}

		// the content scrolls by the host's mouse wheel, within its height
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.y = Mathf.Clamp(scrollPosition.y + scroll, 0, System.Math.Max(0, viewRect.height - position.height));
			scroll = 0;
			push(position, scrollPosition);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			areas.Pop();
		}

		static void push(Rect position, Vector2 scrolled)
		{
			(Vector2 offset, Rect clip) = areas.Peek();
			Rect area = new Rect(offset.x + position.x, offset.y + position.y, position.width, position.height);
			areas.Push((new Vector2(area.x - scrolled.x, area.y - scrolled.y), intersect(clip, area)));
		}

		static Rect intersect(Rect a, Rect b)
		{
			float x = System.Math.Max(a.x, b.x), y = System.Math.Max(a.y, b.y);
			return new Rect(x, y, System.Math.Max(0, System.Math.Min(a.x + a.width, b.x + b.width) - x), System.Math.Max(0, System.Math.Min(a.y + a.height, b.y + b.height) - y));
		}

		// records what shows inside the clip; true for the first button under the pending click
		static bool draw(string kind, Rect position, string text, GUIStyle style)
		{
			(Vector2 offset, Rect clip) = areas.Peek();
			Rect screen = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			Rect shown = intersect(clip, screen);
			if (shown.width <= 0 || shown.height <= 0)
			{
				return false;
			}
			drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} [{1:0.##},{2:0.##},{3:0.##},{4:0.##}] \"{5}\"{6}", kind, screen.x, screen.y, screen.width, screen.height, text.Replace("\n", "\\n"), style == null ? "" : " " + style.name));
			if (kind != "Button" || click == null || !shown.Contains(click.Value))
			{
				return false;
			}
			click = null;
			return true;
		}
	}
}
