// Stand-in for the Unity engine: screen, mouse input, GUI textures and texts, and immediate-mode GUI buttons.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public byte[] bytes;
		public Texture2D(string name, byte[] bytes) { this.name = name; this.bytes = bytes; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		// position is a fraction of the screen; the scale widens the inset by that much of the screen, about the position
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x - s.x * Screen.width / 2,
				p.y * Screen.height + pixelInset.y - s.y * Screen.height / 2,
				pixelInset.width + s.x * Screen.width, pixelInset.height + s.y * Screen.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class GUIStyle
	{
		public static GUIStyle none = new GUIStyle();
	}

	public static class GUI
	{
		// labels of the buttons drawn in the last frame, with their rects in GUI coordinates
		public static Dictionary<string, Rect> drawn = new Dictionary<string, Rect>();

		// true in the frame the mouse is released inside the rect; GUI coordinates run from the top left
		public static bool Button(Rect rect, string text)
		{
			drawn[text] = rect;
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && rect.Contains(new Vector2(m.x, Screen.height - m.y));
		}

		public static bool Button(Rect rect, Texture image, GUIStyle style) { return Button(rect, image == null ? "" : image.name); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static bool fullScreen;
		public static Resolution currentResolution = new Resolution { width = 1280, height = 720, refreshRate = 60 };

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		// set by the player for one frame each
		public static bool pressed, released;
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && released; }
	}
}
