// Stand-in for iTween: MoveTo, FadeTo and ShakePosition, each run over its time (linear) by an iTween
// component added to the object, which removes itself when done.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private enum Kind { Move, Fade, Shake }

	private Kind mKind;
	private float mTime;
	private float mElapsed;
	private Vector3 mStart;
	private Vector3 mEnd;
	private List<float> mAlphas = new List<float>();
	private List<System.Action<float>> mSetAlphas = new List<System.Action<float>>();
	private float mAlpha;

	/// <summary>Pairs of key and value: iTween.Hash("time", 1.0f, "alpha", 0).</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves the object's world position to position over time seconds.</summary>
	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = Launch(target, Kind.Move, time);
		tween.mStart = target.transform.position;
		tween.mEnd = position;
	}

	/// <summary>Fades the alpha of the widgets and sprite renderers on the object and its children to "alpha" over "time".</summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, Kind.Fade, Number(args, "time", 1f));
		tween.mAlpha = Number(args, "alpha", 0f);
		tween.Collect(target.transform);
	}

	/// <summary>Shakes the object's world position by up to "x"/"y"/"z" units, less and less over "time", then puts it back.</summary>
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, Kind.Shake, Number(args, "time", 1f));
		tween.mStart = target.transform.position;
		tween.mEnd = new Vector3(Number(args, "x", 0f), Number(args, "y", 0f), Number(args, "z", 0f));
	}

	static iTween Launch(GameObject target, Kind kind, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.mKind = kind;
		tween.mTime = time;
		return tween;
	}

	static float Number(Hashtable args, string key, float defaultValue)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : defaultValue;
	}

	void Collect(Transform t)
	{
		UIWidget widget = t.GetComponent<UIWidget>();
		if (widget != null)
		{
			mAlphas.Add(widget.alpha);
			mSetAlphas.Add(a => widget.alpha = a);
		}
		SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
		if (sprite != null)
		{
			mAlphas.Add(sprite.color.a);
			mSetAlphas.Add(a => sprite.color.a = a);
		}
		for (int i = 0; i < t.childCount; i++)
			Collect(t.GetChild(i));
	}

	void Update()
	{
		mElapsed += Time.deltaTime;
		float t = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
		switch (mKind)
		{
		case Kind.Move:
			transform.position = mStart + (mEnd - mStart) * t;
			break;
		case Kind.Fade:
			for (int i = 0; i < mAlphas.Count; i++)
				mSetAlphas[i](Mathf.Lerp(mAlphas[i], mAlpha, t));
			break;
		case Kind.Shake:
			float left = 1f - t;
			transform.position = mStart + new Vector3(Random.Range(-mEnd.x, mEnd.x), Random.Range(-mEnd.y, mEnd.y), Random.Range(-mEnd.z, mEnd.z)) * left;
			break;
		}
		if (t >= 1f) Destroy(this);
	}
}
