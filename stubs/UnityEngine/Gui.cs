// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, GUIUtility) and textures. Nothing is
// drawn: each call is recorded in Host.Gui, and a button answers the host's pending click.
using System;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Texture : Object { }
	public class Texture2D : Texture { }

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public TextAnchor alignment;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void Label(Rect position, string text, GUIStyle style) { Host.Draw("label", position, text); }
		public static void Box(Rect position, string text, GUIStyle style) { Host.Draw("box", position, Name(style)); }
		public static void DrawTexture(Rect position, Texture image) { Host.Draw("texture", position, image == null ? "" : image.name); }

		/// <summary>True when the pending click lies in the button; the click is used up.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Host.Draw("button", position, text != "" ? text : Name(style));
			return Host.Clicked();
		}

		public static void BeginGroup(Rect position) { Host.BeginGroup(position); }
		/// <summary>An EndGroup with no open group is ignored.</summary>
		public static void EndGroup() { Host.EndGroup(); }

		static string Name(GUIStyle style) { return style.normal.background == null ? "" : style.normal.background.name; }
	}

	public static class GUIUtility
	{
		/// <summary>Plain: nothing is drawn, so the rotation is not kept.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}
