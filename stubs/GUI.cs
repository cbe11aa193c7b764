// Stand-in for the Unity engine (not Unity's code): immediate-mode GUI that draws nothing but records
// what each frame's OnGUI shows, in order, and answers buttons that the host has clicked; the screen,
// render settings and log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		/// <summary>The text of every box, label, button and field of the last frame, in order.</summary>
		public static readonly List<string> shown = new List<string>();
		internal static readonly List<string> clicks = new List<string>();

		/// <summary>Host: the next frame's first button with this text returns true.</summary>
		public static void Click(string text) => clicks.Add(text);

		public static void Box(Rect position, string text) => shown.Add(text);
		public static void Box(Rect position, Texture2D image) { }
		public static bool Button(Rect position, string text) => Pressed(text);

		internal static bool Pressed(string text)
		{
			shown.Add(text);
			return clicks.Remove(text);
		}
	}

	public sealed class GUILayoutOption
	{
	}

	public static class GUILayout
	{
		public static void Label(string text) => GUI.shown.Add(text);
		public static bool Button(string text) => GUI.Pressed(text);

		public static string TextField(string text, params GUILayoutOption[] options)
		{
			GUI.shown.Add(text);
			return text;
		}

		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor, ambientLight;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
