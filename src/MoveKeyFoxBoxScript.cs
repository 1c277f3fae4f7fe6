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
	/// <summary>
	/// Tweens between two cell positions over 0.5 s. The tween does not start until this is called.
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
}
