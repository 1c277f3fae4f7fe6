// Small working replacement for the NGUI interface kit: tweens driven by simulated time.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	bool mForward = true;

	protected abstract void OnUpdate(float factor);

	// Finished callbacks stay in onFinished and run on every finish, as in NGUI.
	protected void Update()
	{
		// Progress here is linear and plays once, with no delay, easing curve or looping style,
		// all of which NGUI's tweener offers.
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		mFactor += mForward ? step : -step;
		bool done = mForward ? mFactor >= 1f - 1e-4f : mFactor <= 1e-4f;
		if (!done)
		{
			OnUpdate(mFactor);
			return;
		}
		mFactor = mForward ? 1f : 0f;
		OnUpdate(mFactor);
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	public void ResetToBeginning()
	{
		mFactor = mForward ? 0f : 1f;
		OnUpdate(mFactor);
	}

	public void Play(bool forward)
	{
		mForward = forward;
		enabled = true;
	}

	public void PlayForward() { Play(true); }

	public void SetOnFinished(EventDelegate d) { EventDelegate.Set(onFinished, d); }
	public void SetOnFinished(EventDelegate.Callback callback) { EventDelegate.Set(onFinished, callback); }
	public void AddOnFinished(EventDelegate d) { EventDelegate.Add(onFinished, d); }
	public void AddOnFinished(EventDelegate.Callback callback) { EventDelegate.Add(onFinished, callback); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null) rect.alpha = from + (to - from) * factor;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f)
	{
		transform.localPosition = new Vector3(from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z + (to.z - from.z) * f);
	}
}
