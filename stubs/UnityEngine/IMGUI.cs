// Plain stand-in for the Unity engine (not Unity's code): immediate-mode GUI and GL, called only by
// classes that no scene places. Nothing is drawn; each call gives back the value it was handed.
namespace UnityEngine
{
	public enum TextAnchor { MiddleRight }

	public class GUIStyle
	{
		public TextAnchor alignment;
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static string TextField(Rect position, string text) { return text; }
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) { return value; }
	}

	public static class GL
	{
		public const int LINES = 1;
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex(Vector3 v) { }
		public static void Color(Color c) { }
	}
}
