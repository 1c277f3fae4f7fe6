using UnityEngine;

public class MoveLinkBoxScript : BoxObjectCover
{
	public TweenPosition TPScript;
	public void Start()
	{
		TPScript = this.gameObject.GetComponent<TweenPosition> ();
		TPScript.duration = 0.5f;
	}

	/// <summary>
	/// Tweens between two cell positions over 0.5 s and runs the callback when it finishes.
	/// </summary>
	public void moveAtoB(BoxObjectCover from, BoxObjectCover to, EventDelegate callback){
		TPScript.SetOnFinished (callback);
		TPScript.ResetToBeginning ();
		Vector3 _from = from.position;
		Vector3 _to = to.position;
		TPScript.from = _from;
		TPScript.to = _to;
		TPScript.Play (true);
	}

	public bool isMoving()
	{
		return TPScript.enabled;
	}
}
