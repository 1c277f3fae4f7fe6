// Small working replacement for the NGUI interface kit: rects, widgets, panels and the root.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }

	public UIRect parent
	{
		get
		{
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				UIRect r = t.GetComponent<UIRect>();
				if (r != null) return r;
			}
			return null;
		}
	}

	// Alpha times the alphas of the rects above, kept within 0..1.
	public float finalAlpha
	{
		get
		{
			UIRect p = parent;
			float a = alpha * (p != null ? p.finalAlpha : 1f);
			return a < 0f ? 0f : a > 1f ? 1f : a;
		}
	}
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public int depth;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	// Drawn: enabled, active in the hierarchy and not fully transparent.
	public bool isVisible
	{
		get { return enabled && gameObject.activeInHierarchy && finalAlpha > 0f; }
	}
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UILabel : UIWidget
{
	public string text = "";
	public Color effectColor = Color.black;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	public int depth;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value; }
	}
}

public class UIRoot : MonoBehaviour
{
}
