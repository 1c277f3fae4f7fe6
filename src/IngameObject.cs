/*
 * Shared base for scene pieces. Start finds the object named GameManager and this object's
 * UIWidget and UISprite. The depth, width and height setters then write through to those
 * components, so none of them can be set before Start has run.
 */
using UnityEngine;

public class IngameObject : MonoBehaviour {
	
	// for Ohter Objects(non-box) //
	
	protected GameManager gm;
	
	// size setting
	protected int mDepth;
	private float mWidth;
	private float mHeight;
	
	public UISprite mUISprite;
	protected UIWidget mWidget;
	
	public Vector3 position{
		get{
			return this.gameObject.transform.localPosition;
		}
		set {
			this.gameObject.transform.localPosition = value;
		}
	}
	
	/// <summary>
	/// Returns the local position, the same value as position.
	/// </summary>
	public Vector3 wPosition{
		get{
			return this.gameObject.transform.localPosition;
		}
	}
	
	public int depth{
		get{
			return this.mDepth;
		}
		set {
			// The sprite's depth and the cached value are updated together.
			this.mUISprite.depth = value;
			this.mDepth = value;
		}
	}

	public float width{
		get{
			return this.mWidth;
		}
		set {
			this.mWidth = value;
			// Only the width changes, and the widget's current height is kept. The float is
			// truncated when cast, so 90.7 becomes 90.
			this.mUISprite.SetDimensions((int)(this.mWidth), this.mWidget.height);
			this.mWidget.SetDimensions((int)(this.mWidth), this.mWidget.height);
		}
	}
	
	public float height{
		get{
			return this.mHeight;
		}
		set {
			this.mHeight = value;
			this.mUISprite.SetDimensions(this.mWidget.width, (int)(this.mHeight));
			this.mWidget.SetDimensions(this.mWidget.width, (int)(this.mHeight));
		}
	}
	
	protected void Start() {
        // If no GameManager object exists, gm stays null and later calls through gm fail.
        if(GameObject.Find("GameManager") != null){
            this.gm = GameObject.Find ("GameManager").GetComponent<GameManager> ();
        }
		this.mWidget = this.gameObject.GetComponent<UIWidget> ();
		this.mUISprite = this.gameObject.GetComponent<UISprite> ();
	}

	public string getSpriteName() {
		return this.mUISprite.spriteName;
	}
	
	public void setSprite(string name) {
		this.mUISprite.spriteName = name;
	}


}
