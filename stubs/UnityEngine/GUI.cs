// Stand-in for the engine's immediate GUI: nothing is drawn; each box, label and button of the
// frame is recorded with its text and its rect in screen pixels (top left origin), and a button
// is pressed by a touch that begins inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIContent
	{
		public string text;

		public GUIContent(string text)
		{
			this.text = text;
		}
	}

	/// <summary>Measures text with a fixed width per character and a fixed line height.</summary>
	public class GUIStyle
	{
		public const float CharWidth = 24;
		public const float LineHeight = 48;

		public void CalcMinMaxWidth(GUIContent content, out float minWidth, out float maxWidth)
		{
			minWidth = maxWidth = content.text.Length * CharWidth;
		}

		public float CalcHeight(GUIContent content, float width)
		{
			return LineHeight;
		}
	}

	public static class GUI
	{
		public struct Item
		{
			public string kind;
			public string text;
			public Rect rect;
		}

		public static bool enabled = true;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color backgroundColor;
		/// <summary>What the last frame drew.</summary>
		public static readonly List<Item> items = new List<Item>();

		public static void Box(Rect position, string text, GUIStyle style = null) { Record("box", position, text); }

		public static void Label(Rect position, GUIContent content, GUIStyle style) { Record("label", position, content.text); }

		public static bool Button(Rect position, string text, GUIStyle style = null)
		{
			Rect r = Record("button", position, text);
			if (!enabled)
			{
				return false;
			}
			foreach (Touch t in Input.touches)
			{
				if (t.phase == TouchPhase.Began && r.Contains(new Vector2(t.position.x, Screen.height - t.position.y)))
				{
					return true;
				}
			}
			return false;
		}

		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Button(position, content.text, style); }

		static Rect Record(string kind, Rect position, string text)
		{
			Item item = new Item();
			item.kind = kind;
			item.text = text;
			item.rect = matrix.MultiplyRect(position);
			items.Add(item);
			return item.rect;
		}
	}
}
