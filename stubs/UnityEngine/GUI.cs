// Stands in for the Unity engine (UnityEngine): immediate-mode GUI, recorded for the host frame by frame.
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperRight = 2,
		MiddleCenter = 4
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;
		public bool wordWrap;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		static bool released, held;
		static Vector2 mouse;

		/// <summary>Reads the button for this frame's GUI pass; GUI rects count y down from the top.</summary>
		internal static void BeginFrame()
		{
			released = Input.GetMouseButtonUp(0);
			held = Input.GetMouseButton(0);
			mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		}

		static void Record(string kind, Rect rect, string text, Texture texture)
		{
			Engine.drawing.Add(new GuiDraw { Kind = kind, Rect = rect, Text = text ?? string.Empty, Texture = texture == null ? string.Empty : texture.name });
		}

		public static void Box(Rect position, string text)
		{
			Record("Box", position, text, null);
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Record("Box", position, text, null);
		}

		public static void Label(Rect position, string text)
		{
			Record("Label", position, text, null);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("Label", position, text, null);
		}

		/// <summary>True on the frame the left button is released inside the rect.</summary>
		public static bool Button(Rect position, string text)
		{
			Record("Button", position, text, null);
			return released && position.Contains(mouse);
		}

		/// <summary>True while the left button is held inside the rect.</summary>
		public static bool RepeatButton(Rect position, string text)
		{
			Record("RepeatButton", position, text, null);
			return held && position.Contains(mouse);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("DrawTexture", position, null, image);
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			Record("DrawTextureWithTexCoords", position, texCoords.ToString(), image);
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend)
		{
			Record("DrawTextureWithTexCoords", position, texCoords.ToString(), image);
		}
	}
}
