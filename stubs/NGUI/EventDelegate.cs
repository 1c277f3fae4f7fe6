// Small working replacement for the NGUI interface kit: event callbacks and NGUITools.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		MethodInfo method = MonoBehaviour.FindMethod(mTarget.GetType(), mMethodName, 0);
		if (method == null) throw new System.MissingMethodException(mTarget.GetType().Name, mMethodName);
		try { method.Invoke(mTarget, null); }
		catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
			if (d != null) d.Execute();
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate d = callback == null ? null : new EventDelegate(callback);
		Add(list, d);
		return d;
	}

	public static void Add(List<EventDelegate> list, EventDelegate d)
	{
		// Equals is not overridden here, so Contains compares references and a second delegate for
		// the same target and method is still added; NGUI's EventDelegate compares target and
		// method and skips it.
		if (list != null && d != null && !list.Contains(d)) list.Add(d);
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		EventDelegate d = callback == null ? null : new EventDelegate(callback);
		Set(list, d);
		return d;
	}

	public static void Set(List<EventDelegate> list, EventDelegate d)
	{
		if (list == null) return;
		list.Clear();
		if (d != null) list.Add(d);
	}
}

public static class NGUITools
{
	public static float soundVolume = 1f;
}
