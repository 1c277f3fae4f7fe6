/*
 * Slides a cover between two covers' positions over 0.5 seconds with a finish callback; isMoving
 * reports whether the tween is enabled.
 */
using UnityEngine;

public class MoveLinkBoxScript : BoxObjectCover
{
	public TweenPosition TPScript;
	public void Start()
	{
		TPScript = this.gameObject.GetComponent<TweenPosition> ();
		TPScript.duration = 0.5f;
	}

	public void moveAtoB(BoxObjectCover from, BoxObjectCover to, EventDelegate callback){
		TPScript.SetOnFinished (callback);
		TPScript.ResetToBeginning ();
		TPScript.from = from.position;
		TPScript.to = to.position;
		TPScript.Play (true);
	}

	public bool isMoving()
	{
		return TPScript.enabled;
	}
}
