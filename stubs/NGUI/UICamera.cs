// Small working replacement for the NGUI interface kit: touch delivery, as NGUI's UICamera does it.
using UnityEngine;

public static class UICamera
{
	static GameObject mTouched;
	static bool mDragged;

	public static void Press(Vector2 uiPos)
	{
		Engine.SetMouseDown(new Vector3(uiPos.x + Screen.width / 2f, uiPos.y + Screen.height / 2f, 0f));
		mTouched = Hit(uiPos);
		mDragged = false;
		if (mTouched != null) Send(mTouched, "OnPress", true);
	}

	public static void Drag(Vector2 delta)
	{
		if (mTouched == null) return;
		mDragged = true;
		Send(mTouched, "OnDrag", delta);
	}

	public static void Release()
	{
		GameObject go = mTouched;
		mTouched = null;
		if (go == null) return;
		Send(go, "OnPress", false);
		if (!mDragged) Send(go, "OnClick");
	}

	// The topmost drawn object whose enabled box collider covers the point: highest panel depth,
	// then widget depth, then the one made last.
	public static GameObject Hit(Vector2 uiPos)
	{
		GameObject best = null;
		int bestPanel = 0, bestDepth = 0;
		foreach (GameObject go in Engine.Objects)
		{
			if (!go.activeInHierarchy) continue;
			BoxCollider box = go.GetComponent<BoxCollider>();
			if (box == null || !box.enabled) continue;
			UIWidget widget = go.GetComponent<UIWidget>();
			Vector3 c = go.transform.position, s = go.transform.lossyScale;
			float w, h;
			if (widget != null)
			{
				if (!widget.isVisible) continue;
				w = widget.width;
				h = widget.height;
			}
			else
			{
				UIRect rect = FindUp<UIRect>(go.transform);
				if (rect != null && rect.finalAlpha <= 0f) continue;
				w = box.size.x;
				h = box.size.y;
			}
			if (System.MathF.Abs(uiPos.x - c.x) * 2f > System.MathF.Abs(w * s.x)) continue;
			if (System.MathF.Abs(uiPos.y - c.y) * 2f > System.MathF.Abs(h * s.y)) continue;
			UIPanel panel = FindUp<UIPanel>(go.transform);
			int pd = panel != null ? panel.depth : 0;
			int wd = widget != null ? widget.depth : 0;
			if (best == null || pd > bestPanel || (pd == bestPanel && wd >= bestDepth))
			{
				best = go;
				bestPanel = pd;
				bestDepth = wd;
			}
		}
		return best;
	}

	static T FindUp<T>(Transform t) where T : Component
	{
		for (; t != null; t = t.parent)
		{
			T c = t.GetComponent<T>();
			if (c != null) return c;
		}
		return null;
	}

	// Like SendMessage: every script of the object that has the method hears it; an exception is
	// printed and delivery goes on.
	static void Send(GameObject go, string name, params object[] args)
	{
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) mb.Send(name, args);
	}
}
