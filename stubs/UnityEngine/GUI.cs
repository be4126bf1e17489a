// Stand-in for the game engine's immediate-mode GUI and resources (the engine is not available here):
// it records what one frame drew, texture names and label texts in order, for the host to show.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public enum ScaleMode { StretchToFill }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState (), hover = new GUIStyleState (), active = new GUIStyleState ();
		public int fontSize;
		public float fixedWidth, fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle horizontalSlider = new GUIStyle (), horizontalSliderThumb = new GUIStyle ();
	}

	// Rects are GUI pixels from the top-left.
	public static class GUI
	{
		public static readonly List<string> drawn = new List<string> ();
		public static GUISkin skin;

		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill)
		{
			if (image)
				drawn.Add (image.name);
		}

		public static void Label (Rect position, string text, GUIStyle style) => drawn.Add (text);

		// Draws the style's normal background; true when a finger touches down inside the rect this frame.
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			DrawTexture (position, style.normal.background);
			return Input.touches.Any (t => t.phase == TouchPhase.Began && position.Contains (new Vector2 (t.position.x, Screen.height - t.position.y)));
		}
	}

	public static class Resources
	{
		// Reads Resources/<path>.png beside the program; its size comes from the PNG header.
		public static Object Load (string path, Type systemTypeInstance = null)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (file))
				return null;
			byte[] png = File.ReadAllBytes (file);
			return new Texture2D (BinaryPrimitives.ReadInt32BigEndian (png.AsSpan (16)), BinaryPrimitives.ReadInt32BigEndian (png.AsSpan (20))) { name = path };
		}
	}
}
