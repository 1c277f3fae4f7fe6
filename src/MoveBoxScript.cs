/*
 * Slides a cover between two covers' positions over 0.5 seconds and calls back on finish. Start
 * plays once right away, and isMoving reports the tween's enabled flag.
 */
using UnityEngine;

public class MoveBoxScript : BoxObjectCover
{
	public TweenPosition TPScript;
	public void Start()
	{
		TPScript = this.gameObject.GetComponent<TweenPosition> ();
		TPScript.duration = 0.5f;
		TPScript.ResetToBeginning ();
		TPScript.Play (true);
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
