using UnityEngine;

/// <summary>
/// Shadow sprite that copies the look, size and position of the BoxObject sharing its parent cover.
/// </summary>
public class BoxObjectAnimation : IngameObject {
	public BoxObject masterObject;
	protected TweenAlpha twAlpha;

	public new void Start(){
		base.Start ();

		masterObject = this.gameObject.transform.parent.GetComponentInChildren<BoxObject> ();
		twAlpha = GetComponent<TweenAlpha> ();


		this.width = masterObject.width;
		this.height = masterObject.height;
		this.position = masterObject.position;

		// The master's sprite name loses its last character, so the master and shadow names must
		// differ only by a one-character suffix.
		setSprite(masterObject.getSpriteName().Substring(0, masterObject.getSpriteName().Length-1));
		setRoomRotateSprite ();
	}
	public void Update(){
	}
	public void setRoomRotateSprite()
	{
		alphashow ();
		// The rotation is reset before each Rotate call, so the angles below are absolute and never
		// add up over repeated calls.
		this.transform.rotation = Quaternion.identity;
		switch((gDirection)masterObject.roomdirection)
		{
		case gDirection.error:
			break;	
		// Directions map to angles as right to 90, up to 180 and left to 270 degrees, with error and
		// down left unrotated.
		case gDirection.right:
			this.transform.Rotate(new Vector3(0,0,90));
			break;
		case gDirection.up:
			this.transform.Rotate(new Vector3(0,0,180));
			break;
		case gDirection.left:
			this.transform.Rotate(new Vector3(0,0,270));
			break;
		case gDirection.down:
			this.transform.Rotate(new Vector3(0,0,0));
			break;
		}
	}
	public new virtual void DisappearedAnimation(float duration, EventDelegate callback){
		this.position = masterObject.position;

		// Both fade methods ignore their duration argument and always take two seconds: this one
		// fades from 1 to 0, AppearAnimation from 0 to 1.
		twAlpha.ResetToBeginning();
		twAlpha.from = 1.0f;
		twAlpha.to = 0.0f;
		twAlpha.duration = 2.0f;
		twAlpha.SetOnFinished (callback);
		twAlpha.PlayForward ();

	}
	public new virtual void AppearAnimation(float duration, EventDelegate callback){
		this.position = masterObject.position;

		twAlpha.ResetToBeginning();
		twAlpha.from = 0.0f;
		twAlpha.to = 1.0f;
		twAlpha.duration = 2.0f;
		twAlpha.SetOnFinished (callback);
		twAlpha.PlayForward ();

	}


	public void alphashow(){
		mUISprite.alpha = 100.0f;
	}
	public void alphahide(){
		mUISprite.alpha = 0.0f;
	}
	public void copy(BoxObjectAnimation target){
		// Takes the master's sprite name from the target without its last character, as Start does.
		mUISprite.spriteName = target.masterObject.mUISprite.spriteName.Substring(0, target.masterObject.mUISprite.spriteName.Length-1);
		setRoomRotateSprite ();

	}

}
