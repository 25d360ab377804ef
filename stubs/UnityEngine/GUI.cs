// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI, which records what it draws
// and answers buttons from the host's click, and GUITexture. Nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = string.Empty;
		public int fontSize;
	}

	/// <summary>An asset the host makes, as the editor would.</summary>
	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		/// <summary>One thing drawn: its kind (Texture, Label, Button), its rect and the texture's name, the text or the style's name.</summary>
		public struct Drawn
		{
			public string kind;
			public Rect rect;
			public string what;
			public override string ToString() { return kind + " " + what + " " + rect; }
		}

		internal static List<Drawn> drawn = new List<Drawn>();
		internal static Vector2? click;
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		internal static void Reset() { drawn.Clear(); click = null; skin = null; matrix = Matrix4x4.identity; }
		internal static void BeginFrame() { drawn.Clear(); matrix = Matrix4x4.identity; }

		static void Record(string kind, Rect rect, string what)
		{
			drawn.Add(new Drawn { kind = kind, rect = rect, what = what });
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("Texture", position, (object)image == null ? null : image.name);
		}
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text); }

		/// <summary>True when the host's click of this frame lies in the rect (GUI.matrix is not applied).</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("Button", position, style == null ? text : style.name);
			return click.HasValue && position.Contains(click.Value);
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			float r = angle * Mathf.Deg2Rad, c = (float)System.Math.Cos(r), s = (float)System.Math.Sin(r);
			Matrix4x4 m = Matrix4x4.identity;
			m[0, 0] = c; m[0, 1] = -s; m[1, 0] = s; m[1, 1] = c;
			m[0, 3] = pivotPoint.x - c * pivotPoint.x + s * pivotPoint.y;
			m[1, 3] = pivotPoint.y - s * pivotPoint.x - c * pivotPoint.y;
			GUI.matrix = m * GUI.matrix;
		}
	}

	public class GUITexture : Behaviour
	{
		/// <summary>Screen rect in pixels, y up.</summary>
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}
}
