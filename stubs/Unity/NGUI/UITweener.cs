// Stand-in for NGUI's UITweener: while enabled it moves a factor from 0 to 1 (or back) over duration
// after delay, eases it by animationCurve and hands it to the subclass, which sets its value.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	private float mFactor = 0f;
	private bool mForward = true;
	private bool mStarted = false;
	private float mWait = 0f;

	/// <summary>An enabled tween plays from the scene's start.</summary>
	protected void Start()
	{
		Update();
	}

	/// <summary>Once re-enabled, the tween waits its delay again.</summary>
	protected void OnDisable()
	{
		mStarted = false;
	}

	protected void Update()
	{
		float delta = Time.deltaTime;
		if (!mStarted)
		{
			mStarted = true;
			mWait = delay;
			delta = 0f;
		}
		else
		{
			mWait -= delta;
		}
		if (mWait > 0f) return;

		if (duration > 0f)
			mFactor += (mForward ? delta : -delta) / duration;
		else
			mFactor = mForward ? 1f : 0f;

		if (style == Style.Loop)
		{
			if (mFactor > 1f || mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 2f - mFactor;
				mForward = false;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mForward = true;
			}
		}

		if (style == Style.Once && (duration <= 0f || (mForward && mFactor >= 1f) || (!mForward && mFactor <= 0f)))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor);
			mStarted = false;
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
		else
		{
			Sample(mFactor);
		}
	}

	/// <summary>Sets the value for a factor from 0 (from) to 1 (to), eased by animationCurve.</summary>
	void Sample(float factor)
	{
		float f = Mathf.Clamp01(factor);
		if (animationCurve != null) f = animationCurve.Evaluate(f);
		OnUpdate(f);
	}

	protected abstract void OnUpdate(float factor);

	public void Play(bool forward)
	{
		mForward = forward;
		enabled = true;
		Update();
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	/// <summary>Back to the start of the current direction: from when forward, to when reversed.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor);
	}
}
