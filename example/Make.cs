using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes a scene's objects in code. Each object is held inactive while its components and fields are
/// set, and Done() activates them in the order they were made, so Awake finds its fields set, as
/// when Unity loads a scene. Prefabs are active templates under the inactive root "Prefabs": they
/// run nothing, and Instantiate gives active clones.
/// </summary>
public static class Make
{
	static readonly List<GameObject> toActivate = new List<GameObject>();
	static GameObject prefabs;

	/// <summary>A new object under parent; active (once Done runs) unless active is false.</summary>
	public static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0f);
		if (active)
			toActivate.Add(go);
		return go;
	}

	/// <summary>A template for Instantiate, kept under the inactive "Prefabs" root.</summary>
	public static GameObject Prefab(string name, float x = 0f, float y = 0f)
	{
		if (prefabs == null)
			prefabs = Obj("Prefabs", null, 0f, 0f, false);
		return Obj(name, prefabs, x, y);
	}

	public static T Add<T>(this GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	public static GameObject Scale(this GameObject go, float x, float y)
	{
		go.transform.localScale = new Vector3(x, y, 1f);
		return go;
	}

	/// <summary>An NGUI label.</summary>
	public static UILabel Label(string name, GameObject parent, string text, float x = 0f, float y = 0f, bool active = true)
	{
		UILabel label = Obj(name, parent, x, y, active).Add<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>An NGUI button with its label on the same object.</summary>
	public static GameObject Button(string name, GameObject parent, string text, float x = 0f, float y = 0f, bool active = true)
	{
		GameObject go = Obj(name, parent, x, y, active);
		go.Add<UIButton>();
		if (text != null)
			go.Add<UILabel>().text = text;
		return go;
	}

	public static UIInput Input(string name, GameObject parent, float x = 0f, float y = 0f)
	{
		return Obj(name, parent, x, y).Add<UIInput>();
	}

	/// <summary>A tween, stopped unless play is true (an enabled tween plays from the scene's start).</summary>
	public static T Tween<T>(GameObject go, bool play = false, float duration = 0.5f) where T : UITweener
	{
		T t = go.Add<T>();
		t.duration = duration;
		t.enabled = play;
		return t;
	}

	/// <summary>A TweenPosition from an offset to where the object stands.</summary>
	public static TweenPosition Slide(GameObject go, float dx, float dy, bool play = false, float duration = 0.5f)
	{
		TweenPosition t = Tween<TweenPosition>(go, play, duration);
		t.to = go.transform.localPosition;
		t.from = t.to + new Vector3(dx, dy, 0f);
		return t;
	}

	public static TweenAlpha Fade(GameObject go, float from, float to, bool play = false, float duration = 0.5f)
	{
		TweenAlpha t = Tween<TweenAlpha>(go, play, duration);
		t.from = from;
		t.to = to;
		return t;
	}

	/// <summary>A slide-in panel or button of the game over (ControlTweenPosition).</summary>
	public static ControlTweenPosition Panel(GameObject go)
	{
		Tween<TweenPosition>(go);
		return go.Add<ControlTweenPosition>();
	}

	public static Camera Camera(string name, GameObject parent, float size, float x = 0f, float y = 0f, float z = -1f)
	{
		GameObject go = Obj(name, parent, x, y);
		go.transform.localPosition = new Vector3(x, y, z);
		Camera cam = go.Add<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = size;
		cam.aspect = 9f / 16f;
		return cam;
	}

	/// <summary>A box collider spanning from (x0, y0) to (x1, y1) in the object's own units.</summary>
	public static BoxCollider2D Box(GameObject go, float x0, float y0, float x1, float y1, bool trigger = false)
	{
		BoxCollider2D box = go.Add<BoxCollider2D>();
		box.size = new Vector2(x1 - x0, y1 - y0);
		box.offset = new Vector2((x0 + x1) / 2f, (y0 + y1) / 2f);
		box.isTrigger = trigger;
		return box;
	}

	public static void OnClick(GameObject button, EventDelegate.Callback call)
	{
		EventDelegate.Add(button.GetComponent<UIButton>().onClick, call);
	}

	/// <summary>Activates the objects made since the last Done, in order.</summary>
	public static void Done()
	{
		GameObject[] list = toActivate.ToArray();
		toActivate.Clear();
		prefabs = null;
		foreach (GameObject go in list)
			if (go != null)
				go.SetActive(true);
	}
}
