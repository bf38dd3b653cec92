// A stand-in for the Unity engine: the immediate-mode GUI (origin top-left, y down), recorded for the player.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	// One thing GUI drew: kind is "label", "texture", "slider" or "textfield".
	public class GUIDrawn
	{
		public string kind;
		public Rect rect;
		public string text;
		public Texture2D texture;
		public float value;
	}

	public static class GUI
	{
		// For the player: what GUI drew this frame, in order; the player reads and clears it each frame.
		public static readonly List<GUIDrawn> drawn = new List<GUIDrawn>();

		// For the player: text typed into the focused text field; the field takes it (and clears this) when drawn.
		public static string typedText;

		// The screen's height, to turn the pointer into GUI coordinates.
		const float screenHeight = 960f;

		static Rect? focusedField;

		static Vector2 pointer
		{
			get { return new Vector2(Input.mousePosition.x, screenHeight - Input.mousePosition.y); }
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawn.Add(new GUIDrawn { kind = "label", rect = position, text = text });
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			drawn.Add(new GUIDrawn { kind = "texture", rect = position, texture = image });
		}

		// While the left button is held over it, the value under the pointer (leftValue at the left edge).
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Input.GetMouseButton(0) && position.Contains(pointer))
				value = leftValue + (rightValue - leftValue) * (pointer.x - position.x) / position.width;
			drawn.Add(new GUIDrawn { kind = "slider", rect = position, value = value });
			return value;
		}

		// A left press inside takes the focus (a press elsewhere loses it); the focused field takes the typed text.
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			if (Input.GetMouseButtonDown(0))
			{
				if (position.Contains(pointer))
					focusedField = position;
				else if (focusedField.Equals(position))
					focusedField = null;
			}
			if (typedText != null && focusedField.Equals(position))
			{
				text = typedText.Length > maxLength ? typedText.Substring(0, maxLength) : typedText;
				typedText = null;
			}
			drawn.Add(new GUIDrawn { kind = "textfield", rect = position, text = text });
			return text;
		}
	}
}
