// Stands in for the Unity engine's immediate-mode GUI: each control drawn in OnGUI is recorded in
// Engine.GuiControls; the host types into fields and presses buttons by their number.
namespace UnityEngine
{
	/// <summary>One control drawn by OnGUI in the last frame. kind: Label, TextField, TextArea or Button.</summary>
	public class GUIControl
	{
		public string kind;
		public string text;
	}

	public static class GUI
	{
		private static int Add(string kind, string text)
		{
			Engine.GuiControls.Add(new GUIControl { kind = kind, text = text });
			return Engine.GuiControls.Count - 1;
		}

		public static void Label(Rect position, string text)
		{
			Add("Label", text);
		}

		public static bool Button(Rect position, string text)
		{
			int index = Add("Button", text);
			return Engine.guiPresses.Remove(index);
		}

		public static string TextField(Rect position, string text)
		{
			return Field("TextField", text, -1);
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			return Field("TextField", text, maxLength);
		}

		public static string TextArea(Rect position, string text)
		{
			return Field("TextArea", text, -1);
		}

		public static string TextArea(Rect position, string text, int maxLength)
		{
			return Field("TextArea", text, maxLength);
		}

		private static string Field(string kind, string text, int maxLength)
		{
			int index = Add(kind, text);
			if (!Engine.guiTyped.TryGetValue(index, out string typed)) return text;
			Engine.guiTyped.Remove(index);
			if (maxLength >= 0 && typed.Length > maxLength) typed = typed.Substring(0, maxLength);
			Engine.GuiControls[index].text = typed;
			return typed;
		}
	}
}
