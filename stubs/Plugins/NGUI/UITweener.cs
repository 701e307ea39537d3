// Stand-in for the NGUI UI plug-in's tweens (UITweener, TweenAlpha, TweenScale, TweenPosition, TweenColor): they run over the frames (Time.deltaTime) and reach their end, then fire onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;

	public Style style = Style.Once;
	public float duration = 1f;
	public float delay;
	public bool ignoreTimeScale = true;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	float mAmountPerDelta = 1f;
	float mDelayLeft;
	bool mStarted;

	public float tweenFactor { get { return mFactor; } set { mFactor = Clamp01(value); } }

	float amountPerDelta { get { float sign = mAmountPerDelta < 0f ? -1f : 1f; return duration > 0f ? sign / duration : 1000f * sign; } }

	void Start()
	{
		if (!mStarted) { mStarted = true; mDelayLeft = delay; }
		Step(0f);
	}

	/// <summary>
	/// This always steps by Time.deltaTime, so ignoreTimeScale has no effect and a timeScale of 0
	/// halts the tween. NGUI instead steps by real time when ignoreTimeScale is set.
	/// </summary>
	void Update() { Step(Time.deltaTime); }

	void Step(float delta)
	{
		if (mDelayLeft > 0f) { mDelayLeft -= delta; if (mDelayLeft > 0f) return; delta = -mDelayLeft; mDelayLeft = 0f; }
		bool forward = mAmountPerDelta > 0f;
		if (duration <= 0f) mFactor = forward ? 1f : 0f;
		else mFactor += amountPerDelta * delta;

		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= (float)System.Math.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - (float)System.Math.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= (float)System.Math.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
		}
		else if (forward ? mFactor >= 1f : mFactor <= 0f)
		{
			mFactor = forward ? 1f : 0f;
			Sample(mFactor, true);
			enabled = false;
			UITweener prev = current;
			current = this;
			try { EventDelegate.Execute(onFinished); }
			finally { current = prev; }
			return;
		}
		mFactor = Clamp01(mFactor);
		Sample(mFactor, false);
	}

	static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }

	/// <summary>Applies the tween at factor (0..1).</summary>
	public void Sample(float factor, bool isFinished)
	{
		// The clamped factor goes straight to OnUpdate, so every tween here is linear. NGUI first
		// shapes the factor by the tween's method and its animationCurve.
		float val = Clamp01(factor);
		OnUpdate(val, isFinished);
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	/// <summary>Starts (or turns around) the tween; it runs from the current factor.</summary>
	public void Play(bool forward)
	{
		mAmountPerDelta = System.Math.Abs(mAmountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		mDelayLeft = delay;
		mStarted = true;
		enabled = true;
		Step(0f);
	}

	/// <summary>Back to the start of the current direction (factor 0 forward, 1 reverse), sampled at once.</summary>
	public void ResetToBeginning()
	{
		mFactor = mAmountPerDelta < 0f ? 1f : 0f;
		mDelayLeft = delay;
		Sample(mFactor, false);
	}

	public virtual void SetStartToCurrentValue() { }

	protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect mRect;

	public float value
	{
		get { UIRect r = Rect(); return r != null ? r.alpha : to; }
		set { UIRect r = Rect(); if (r != null) r.alpha = value; }
	}

	UIRect Rect() { if (mRect == null) mRect = GetComponent<UIRect>(); return mRect; }

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
	public override void SetStartToCurrentValue() { from = value; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
	public override void SetStartToCurrentValue() { from = value; }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public bool worldSpace;

	public Vector3 value
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
	public override void SetStartToCurrentValue() { from = value; }
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	UIWidget mWidget;

	public Color value
	{
		get { UIWidget w = Widget(); return w != null ? w.color : to; }
		set { UIWidget w = Widget(); if (w != null) w.color = value; }
	}

	UIWidget Widget() { if (mWidget == null) mWidget = GetComponent<UIWidget>(); return mWidget; }

	protected override void OnUpdate(float factor, bool isFinished) { value = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor, from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor); }
	public override void SetStartToCurrentValue() { from = value; }
}
