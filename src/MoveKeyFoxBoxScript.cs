/*
 * Slides a cover from one cover's position to another's over 0.5 seconds and invokes the callback
 * when the tween finishes.
 */
using UnityEngine;

public class MoveKeyFoxBoxScript : BoxObjectCover
{
	public TweenPosition TPScript;
	void Start()
	{
		TPScript = this.gameObject.GetComponent<TweenPosition> ();
		TPScript.duration = 0.5f;
	}

	void Update()
	{
	}
	public void moveAtoB(BoxObjectCover from, BoxObjectCover to, EventDelegate callback){
		TPScript.SetOnFinished (callback);
		TPScript.ResetToBeginning ();
		TPScript.from = from.position;
		TPScript.to = to.position;
		TPScript.Play (true);
	}
}
