/*
 * Toggles its own box collider: it starts disabled, lockPanel turns it on and unLockPanel turns it
 * off.
 */
using UnityEngine;

public class MouseLockPanel : MonoBehaviour {

	UIRoot uiroot;
	int count;
	bool lockevent;
	public UITweener[] uitweener;
	BoxCollider boxcollider;

	void Start () {
		uiroot = GameObject.Find ("UI Root").GetComponent<UIRoot> ();
		boxcollider = this.gameObject.GetComponent<BoxCollider> ();
		boxcollider.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void lockPanel() {
		boxcollider.enabled = true;
	}
	
	public void unLockPanel() {
		boxcollider.enabled = false;
	}
}
