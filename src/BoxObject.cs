/*
 * Couples a box sprite to its parent cover and turns its list of openable directions into a
 * rotation. Subclasses fill mRoomDirection with addRoomdirection and then set roomdirection, which
 * rotates the sprite. changeOpendRoomdriection cycles the open entry, and detDirection turns
 * summed drag deltas into a move direction. Each frame, a character that is found gets pinned to
 * this box's position.
 */
using UnityEngine;
using System.Collections;



public class BoxObject : IngameObject
{
	/// <summary>
	/// Kept on the parent BoxObjectCover, so the box and its cover share one index.
	/// </summary>
	public int index
	{
		get{ return this.transform.parent.GetComponent<BoxObjectCover> ().index; }
		set{ this.transform.parent.GetComponent<BoxObjectCover> ().index = value; }
	}


	protected int mMoveDirection;
	public int RoomAttr;
	public int mOpenedRoomDirection;
	/// <summary>
	/// Searches from the grandparent, so any CharacterObject under the cover's parent can be
	/// returned; assigning null does nothing.
	/// </summary>
	public CharacterObject mCharacter{ get{return this.transform.parent.parent.GetComponentInChildren<CharacterObject>(); }
		set{ if(value == null) return; value.transform.parent.parent = this.transform.parent; }
	}
	protected Vector2 directionVector = new Vector2 (0.0f, 0.0f);
	public ArrayList mRoomDirection = new ArrayList();
	public BoxObjectAnimation boxAnimationObj;
	protected void Start ()
	{
		base.Start ();
	}

	public int roomdirection
	{
		get{ return mOpenedRoomDirection; }
		set
		{
			mOpenedRoomDirection = value;
			// When a linked component sits under the parent, only the field changes and the sprite
			// keeps its angle.
			if(this.transform.parent.GetComponentInChildren<linked>() == null)
				setRoomRotateSprite();
		}
	}

	public void addRoomdirection(int i)
	{
		mRoomDirection.Add (i);
	}
	public void changeOpendRoomdriection()
	{

		// Wraps around: with [2,4] and 4 open, (1+1)%2 = 0 opens 2, and an unlisted value gives -1
		// and opens the first entry. It sets the field, so no rotation happens.
		int __nextIndex = (mRoomDirection.IndexOf (mOpenedRoomDirection) + 1) % mRoomDirection.Count;
		mOpenedRoomDirection = (int)mRoomDirection [__nextIndex];
	}

	// Update is called once per frame
	protected void Update ()
	{
		if (mCharacter != null)
						mCharacter.position = position;
	}

	public void detDirection(){
		// Within half the box on both axes the result is 0, meaning no move. Otherwise it is up
		// when y >= |x|, right when x > |y|, left when -x > |y|, and down for anything else:
		// (30,-80) on a 64 box gives down.
		if (System.Math.Abs (directionVector.x) <= width / 2 && System.Math.Abs (directionVector.y) <= height / 2) {
			mMoveDirection = 0;
			return;
		} else if ((directionVector.x <= directionVector.y && -directionVector.x <= directionVector.y)) {
			mMoveDirection = (int)gDirection.up;
		} else if (directionVector.x > directionVector.y && -directionVector.x < directionVector.y) {
			mMoveDirection = (int)gDirection.right;
		} else if (directionVector.x < directionVector.y && -directionVector.x > directionVector.y) {
			mMoveDirection = (int)gDirection.left;
		} else {
			mMoveDirection = (int)gDirection.down;
		}
		directionVector.x = 0.0f;
		directionVector.y = 0.0f;
	}

	/// <summary>
	/// Rotation is reset first, so the angles are absolute. With one entry: right 90, up 180, left
	/// 270, down 0. A pair summing to 5 turns 90 only for left or right; other pairs use right 270,
	/// up 0, left 90, down 180.
	/// </summary>
	protected void setRoomRotateSprite()
	{
		if (mRoomDirection.Count == 1) {
			this.transform.rotation = Quaternion.identity;
			switch ((gDirection)roomdirection) {
			case gDirection.error:
				break;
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
		} else {
			this.transform.rotation = Quaternion.identity;
			if((int)mRoomDirection [0] + (int)mRoomDirection [1] == 5){
				switch ((gDirection)mOpenedRoomDirection) {
				case gDirection.left:
				case gDirection.right:
					this.transform.Rotate (new Vector3 (0, 0, 90));
					break;
				default:
					break;
				}
			}
			else{
				switch ((gDirection)mOpenedRoomDirection) {
				case gDirection.error:
					break;
				case gDirection.right:
					this.transform.Rotate (new Vector3 (0, 0, 270));
					break;
				case gDirection.up:
					this.transform.Rotate (new Vector3 (0, 0, 0));
					break;
				case gDirection.left:
					this.transform.Rotate (new Vector3 (0, 0, 90));
					break;
				case gDirection.down:
					this.transform.Rotate (new Vector3 (0, 0, 180));
					break;
				}
			}
		}
	}

	public virtual void onDragEventEnd(){
		
	}


}
