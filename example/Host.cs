using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// The command interpreter of the start: each command acts on the engine stand-in and runs at least
/// one frame. Tests drive the same code through Execute.
/// </summary>
public class Host
{
	public const float FrameSeconds = 1.0f / 30.0f;

	TextWriter output;

	/// <summary>Registers the scenes and prints the engine's events (load, open URL, quit, screenshot).</summary>
	public Host(TextWriter output)
	{
		this.output = output;
		Scenes.RegisterAll();
		Engine.Notify = s => this.output.WriteLine(s);
	}

	/// <summary>Starts `first` and runs the commands of input until it ends or `quit`.</summary>
	public static void Run(TextReader input, TextWriter output, bool echo = false)
	{
		Host host = new Host(output);
		host.Start();
		string line;
		while ((line = input.ReadLine()) != null)
		{
			if (echo && line.Trim().Length > 0)
				output.WriteLine("> " + line.Trim());
			if (!host.Execute(line))
				break;
			output.Flush();
		}
		output.Flush();
	}

	public void Start()
	{
		Engine.LoadScene("first");
		Engine.Frame(FrameSeconds);
	}

	/// <summary>Runs one command; false after `quit`.</summary>
	public bool Execute(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#"))
			return true;
		string[] parts = line.Split(new[] { ' ' }, 2);
		string cmd = parts[0].ToLowerInvariant();
		string rest = parts.Length > 1 ? parts[1].Trim() : "";
		switch (cmd)
		{
		case "show":
			Show();
			return true;
		case "click":
			Click(rest);
			break;
		case "send":
			Send(rest);
			break;
		case "press":
			Engine.SetMouseButton(true);
			break;
		case "release":
			Engine.SetMouseButton(false);
			break;
		case "wait":
			Wait(Number(rest));
			return true;
		case "sleep":
			Thread.Sleep((int)(Number(rest) * 1000));
			break;
		case "type":
			Type(rest);
			break;
		case "pause":
			Engine.Pause(true);
			break;
		case "resume":
			Engine.Pause(false);
			break;
		case "key":
			KeyCode key;
			if (!Enum.TryParse(rest, true, out key))
			{
				output.WriteLine("unknown key: " + rest);
				return true;
			}
			Engine.SetKeyDown(key);
			break;
		case "offline":
			Engine.Online = false;
			break;
		case "online":
			Engine.Online = true;
			break;
		case "load":
			Engine.LoadScene(rest);
			break;
		case "quit":
			return false;
		default:
			output.WriteLine("unknown command: " + cmd);
			return true;
		}
		Engine.Frame(FrameSeconds);
		return true;
	}

	/// <summary>Game time passes in frames of 1/30 s.</summary>
	public void Wait(float seconds)
	{
		int frames = Math.Max(1, (int)Math.Round(seconds / FrameSeconds));
		for (int i = 0; i < frames; i++)
			Engine.Frame(FrameSeconds);
	}

	/// <summary>The scene, each active object that shows text, then the OnGUI controls of the last frame.</summary>
	public void Show()
	{
		output.WriteLine("scene: " + Engine.SceneName);
		foreach (GameObject go in Engine.Objects.ToArray())
		{
			if (go == null || !Visible(go) || !OnScreen(go))
				continue;
			string text = null;
			UILabel label = go.GetComponent<UILabel>();
			UIInput input = go.GetComponent<UIInput>();
			if (input != null)
				text = "[" + input.value + "]";
			else if (label != null && label.enabled && label.alpha > 0.01f && !string.IsNullOrEmpty(label.text))
				text = label.text;
			if (text == null)
				continue;
			UIButton button = go.GetComponent<UIButton>();
			if (button == null && go.transform.parent != null)
				button = go.transform.parent.GetComponent<UIButton>();
			if (button != null && !button.isEnabled)
				text += "  (disabled)";
			output.WriteLine(go.name + ": " + OneLine(text));
		}
		for (int i = 0; i < Engine.GuiControls.Count; i++)
			output.WriteLine("#" + i + " " + Engine.GuiControls[i].kind + ": " + OneLine(Engine.GuiControls[i].text));
	}

	/// <summary>A touch on the active object NAME (NGUI's OnClick and the button's handlers), or on
	/// the OnGUI button with that text or number (#N).</summary>
	public void Click(string name)
	{
		GameObject go = Find(name);
		if (go != null)
		{
			UIButton button = go.GetComponent<UIButton>();
			if (button != null && !button.isEnabled)
				return;
			go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			if (button != null)
				EventDelegate.Execute(button.onClick);
			return;
		}
		int index = GuiIndex(name, "Button");
		if (index >= 0)
			Engine.PressGui(index);
		else
			output.WriteLine("no object " + name);
	}

	/// <summary>SendMessage to NAME, as a scene's wiring or a plug-in's callback would (with an
	/// optional string argument).</summary>
	void Send(string rest)
	{
		string[] p = rest.Split(new[] { ' ' }, 3);
		GameObject go = p.Length > 1 ? Find(p[0]) : null;
		if (go == null)
		{
			output.WriteLine("no object " + (p.Length > 0 ? p[0] : ""));
			return;
		}
		if (p.Length > 2)
			go.SendMessage(p[1], p[2], SendMessageOptions.DontRequireReceiver);
		else
			go.SendMessage(p[1], SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>`type NAME TEXT` sets that UIInput's value; `type #N TEXT` edits OnGUI field N.</summary>
	void Type(string rest)
	{
		string[] p = rest.Split(new[] { ' ' }, 2);
		string text = p.Length > 1 ? p[1] : "";
		int index;
		if (p[0].StartsWith("#") && int.TryParse(p[0].Substring(1), out index))
		{
			Engine.TypeInGui(index, text);
			return;
		}
		GameObject go = Find(p[0]);
		UIInput input = go != null ? go.GetComponent<UIInput>() : null;
		if (input != null)
			input.value = text;
		else
			output.WriteLine("no input " + p[0]);
	}

	int GuiIndex(string name, string kind)
	{
		int index;
		if (name.StartsWith("#") && int.TryParse(name.Substring(1), out index))
			return index;
		for (int i = 0; i < Engine.GuiControls.Count; i++)
			if (Engine.GuiControls[i].kind == kind && Engine.GuiControls[i].text == name)
				return i;
		return -1;
	}

	/// <summary>The first live object of that name that is active with all its parents.</summary>
	public static GameObject Find(string name)
	{
		foreach (GameObject go in Engine.Objects.ToArray())
			if (go != null && go.name == name && Visible(go))
				return go;
		return null;
	}

	static bool Visible(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
			if (!t.gameObject.activeSelf)
				return false;
		return true;
	}

	/// <summary>An interface object is on screen when it lies in the view of its root's camera
	/// (windows wait off screen until they slide in).</summary>
	static bool OnScreen(GameObject go)
	{
		Camera cam = go.transform.root.GetComponentInChildren<Camera>();
		if (cam == null)
			return true;
		Vector3 d = go.transform.position - cam.transform.position;
		float h = cam.orthographicSize * 1.1f;
		return Math.Abs(d.y) <= h && Math.Abs(d.x) <= h * cam.aspect;
	}

	static string OneLine(string s)
	{
		return (s ?? "").Replace("\r", "").Replace("\n", " / ");
	}

	static float Number(string s)
	{
		float f;
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
	}
}
