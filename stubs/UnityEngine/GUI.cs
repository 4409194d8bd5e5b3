// A stand-in for the Unity engine: immediate-mode GUI. Nothing is drawn; buttons, labels and text areas are collected
// in Engine.gui, a button answers the press that the host asked for, and a text area takes the text it typed.
using System;

namespace UnityEngine
{
	public class GUILayoutOption { }

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Rect Window(int id, Rect rect, WindowFunction func, string title)
		{
			Engine.gui.Add("window: " + title);
			func(id);
			return rect;
		}
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void BeginArea(Rect rect) { }
		public static void EndArea() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static Vector2 BeginScrollView(Vector2 scroll) { return scroll; }
		public static void EndScrollView() { }
		public static void Space(float pixels) { }
		public static void Label(string text) { Engine.gui.Add("label: " + text); }

		/// <summary>True once, when the host has a press pending of a label that this button's text starts with.</summary>
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			Engine.gui.Add("button: " + text);
			if (Engine.press == null || !text.StartsWith(Engine.press, StringComparison.Ordinal)) return false;
			Engine.press = null;
			return true;
		}

		public static string TextArea(string text, params GUILayoutOption[] options)
		{
			if (Engine.type != null) text = Engine.type;
			Engine.type = null;
			Engine.gui.Add("text area: " + text);
			return text;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menu) { }
	}

	/// <summary>AddComponent adds the required component first when the object lacks it.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
