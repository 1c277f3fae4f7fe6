// Small working replacement for the NGUI interface kit: buttons, toggles and the spring panel.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	/// <summary>
	/// This stub never applies the hover, pressed or disabled colours, unlike NGUI's UIButton,
	/// which tints its target with them as the button's state changes.
	/// </summary>
	public Color hover = new Color(0.88f, 0.78f, 0.59f, 1f);
	public Color pressed = new Color(0.72f, 0.64f, 0.48f, 1f);
	public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);

	[SerializeField] Color mDefaultColor;
	[SerializeField] bool mDefaultSet;

	// Setting it colours the widget on the button's object.
	public Color defaultColor
	{
		get
		{
			if (mDefaultSet) return mDefaultColor;
			UIWidget w = GetComponent<UIWidget>();
			return w != null ? w.color : Color.white;
		}
		set
		{
			mDefaultColor = value;
			mDefaultSet = true;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) w.color = value;
		}
	}

	public void OnClick()
	{
		Collider c = collider;
		if (!enabled || (c != null && !c.enabled)) return;
		UIButton before = current;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = before; }
	}
}

public class UIToggle : MonoBehaviour
{
	public static UIToggle current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] bool mValue;

	// A change runs onChange with current set to this toggle.
	public bool value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			UIToggle before = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = before; }
		}
	}

	public void OnClick()
	{
		if (enabled) value = !value;
	}
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	const float strength = 10f;

	void Update()
	{
		Vector3 p = transform.localPosition;
		float k = 1f - System.MathF.Exp(-strength * Time.deltaTime);
		float x = p.x + (target.x - p.x) * k, y = p.y + (target.y - p.y) * k, z = p.z + (target.z - p.z) * k;
		float dx = target.x - x, dy = target.y - y, dz = target.z - z;
		if (dx * dx + dy * dy + dz * dz < 0.01f)
		{
			transform.localPosition = target;
			enabled = false;
		}
		else transform.localPosition = new Vector3(x, y, z);
	}
}
