// Stand-in for the Unity engine's immediate-mode GUI and GUITexture, not the engine: nothing is
// drawn; each call is recorded for the frame so that the host can show it, and a button is pressed
// by the host's click.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static Vector2? click;
		public static readonly List<Drawn> drawn = new List<Drawn>();

		// True when the frame's click falls inside; one click presses one button.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add(new Drawn("Button", position, text, style.name));
			if (click is Vector2 point && position.Contains(point))
			{
				click = null;
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add(new Drawn("Label", position, text, style.name)); }
		public static void Box(Rect position, string text) { drawn.Add(new Drawn("Box", position, text, null)); }
		public static void DrawTexture(Rect position, Texture image) { drawn.Add(new Drawn("Texture", position, null, image?.name)); }
	}

	public record Drawn(string kind, Rect rect, string text, string name)
	{
		public override string ToString() { return kind + " " + name + (text == null ? "" : " '" + text + "'") + " at " + rect; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }

		public override string ToString() { return $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})"; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;

		// The transform's position and localScale as fractions of the screen, plus pixelInset in pixels.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(new Vector2(screenPosition.x, screenPosition.y)); }
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUIStyle
	{
		public string name;
		public GUIStyleState normal = new GUIStyleState();
		public Font font;
		public int fontSize;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
	}
}
