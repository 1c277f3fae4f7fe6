/*
 * Sets up a board box from DataManager data in Start and routes its touch input. Start loads the
 * box's directions, opens the first one, and picks a sprite by kind: sticked boxes use H sprites,
 * linked one-direction boxes get a duo sprite built from both partners' first directions, one-way
 * boxes use O sprites, and the rest use plain ones. A press without a drag goes to
 * onTouchEventEnd, which may cycle the open direction; a drag is classified by detDirection and
 * reported to GameManager.
 */
using UnityEngine;
using System.Collections;

public class BoxScript : BoxObject
{
    protected bool _press = false;
	private bool isOneWayBox;
	protected bool wasDragging;
	public void Start ()
	{
		base.Start ();
		wasDragging = false;
		width = gm.information.BoxSize;
		height = gm.information.BoxSize;

		DataManager __data = gm.dataManager;
		RoomAttr = __data.mapattrbutedata [index];
		ArrayList directData = __data.mapdirectiondata [index];

		if (this.transform.parent.GetComponentInChildren<OneWay> () != null) {
			Debug.Log("this room is oneWay Room!!!!!!!");
		}





		// Boxes without a sticked sibling take this branch; sticked ones go to the H sprites at
		// the end.
		if (this.gameObject.transform.parent.GetComponentInChildren<sticked> () == null) {
			if (directData != null) {
				for (int i=0; i<__data.mapdirectiondata [index].Count; i++) {
					addRoomdirection ((int)directData [i]);
				}
			}
			if (mRoomDirection.Count != 0) {
				// Goes through the setter, so the box rotates to its first direction unless it is
				// linked.
				roomdirection = (int)mRoomDirection [0];
			}
			if (mRoomDirection.Count == 1) {
				if (this.transform.parent.GetComponentInChildren<linked> () != null) {

					string _spriteName = string.Empty;
					// __a is the index of the cover holding the linked component. __b stays -1
					// unless a cover with the Target index exists, and then it equals Target.
					linked linkedScript = this.transform.parent.GetComponentInChildren<linked> ();
					int __a = linkedScript.transform.parent.GetComponent<BoxObjectCover> ().index;
					int LinkedBoxIndex = linkedScript.Target;
					int __b = -1;

					BoxObjectCover[] array = GameObject.FindObjectsOfType<BoxObjectCover> ();
					foreach (BoxObjectCover _B in array) {
						if (_B.index == LinkedBoxIndex) {
							__b = _B.index;
							break;
						}
					}
					if (__b > -1) {
						ArrayList a_ = __data.mapdirectiondata [__a];
						int _a = (int)a_ [0];

						ArrayList b_ = __data.mapdirectiondata [__b];
						int _b = (int)b_ [0];
						Debug.Log ("3 a direction : " + _a);
						Debug.Log ("3 b direction : " + _b);
						// A difference of 1 means neighbouring indices. A larger partner index
						// builds duoleft + own first direction + the partner's, so 1 and 3 give
						// duoleft13. A smaller partner index builds duoright + partner + own.
						int _dif = __b - __a;
						int __absdif = System.Math.Abs (_dif);
						if (__absdif == 1) {
							if (_dif > 0) {
								switch (_a) {
								case 1:
									_spriteName = "duoleft1";
									break;
								case 4:
									_spriteName = "duoleft4";
									break;
								case 2:
									_spriteName = "duoleft2";
									break;
								case 3:
									break;
								}
								_spriteName += _b;
							} else {
								switch (_a) {
								case 1:
									_spriteName = "duoright" + _b + "1";
									break;
								case 4:
									_spriteName = "duoright" + _b + "4";
									break;
								case 2:
									break;
								case 3:
									_spriteName = "duoright" + _b + "3";
									break;
								}
							}
						} else if (__absdif > 1) {
							// Larger gaps remap both digits and then turn the box -90 degrees. For
							// a larger partner index, a 2 becomes 4 and b 4 becomes 3, which gives
							// duoleft43; for a smaller one, the other mapping yields duoright + b
							// + a.
							if (_dif > 0) {
								switch (_b) {
								case 1:
									break;
								case 4:
									_b = 3;
									break;
								case 2:
									_b = 4;
									break;
								case 3:
									_b = 1;
									break;
								}
								switch (_a) {
								case 1:
									_a = 2;
									break;
								case 4:
									break;
								case 2:
									_a = 4;
									break;
								case 3:
									_a = 1;
									break;
								}
								_spriteName = "duoleft" + _a + _b;
							} else {
								switch (_b) {
								case 1:
									_b = 2;
									break;
								case 4:
									break;
								case 2:
									_b = 4;
									break;
								case 3:
									_b = 1;
									break;
								}
								switch (_a) {
								case 1:
									break;
								case 4:
									_a = 3;
									break;
								case 2:
									_a = 4;
									break;
								case 3:
									_a = 1;
									break;
								}
								_spriteName = "duoright" + _b + _a;
							}
							this.transform.Rotate (new Vector3 (0, 0, -90));
						} else {

							Debug.Log ("linkBox Sprite Error!!!!!");
						}
						this.transform.localScale = new Vector3(1.01f,1.0f,1.0f);
						Debug.Log ("_spriteName : " + _spriteName);
						setSprite (_spriteName);
					}
				} else {
					if (this.transform.parent.GetComponentInChildren<OneWay> () != null) {
						string _spriteName = "Oblock";
						// Next(0,4) gives 0 to 3, so a plain one-direction box gets one of four
						// variants such as block2b, or Oblock2b when a OneWay is present.
						System.Random ran = new System.Random ();

						System.Threading.Thread.Sleep (100);

						int dra = ran.Next (0,4);
						setSprite (_spriteName + dra + "b");
					} else {
						string _spriteName = "block";
						System.Random ran = new System.Random ();

						System.Threading.Thread.Sleep (100);

						int dra = ran.Next (0,4);
						setSprite (_spriteName + dra + "b");
					}
				}
			} else if (mRoomDirection.Count > 1) {
				if (this.transform.parent.GetComponentInChildren<linked> () != null) {
					;
				} else if (this.transform.parent.GetComponentInChildren<OneWay> () != null) {
					// ODblock01 is the default, and a pair summing to 5 gets ODblock04. The listed
					// first/second orders choose 01 or 02, so order matters: up then left gives
					// 01, while left then up gives 02.
					setSprite ("ODblock01");
					if ((int)mRoomDirection [0] + (int)mRoomDirection [1] == 5) {
						setSprite ("ODblock04");
					} else {
						gDirection _direction = (gDirection)mRoomDirection [0];
						gDirection _openedRoom = (gDirection)mRoomDirection [1];
						switch (_direction) {
						case gDirection.up:
							if (_openedRoom == gDirection.left)
								setSprite ("ODblock01");
							if (_openedRoom == gDirection.right)
								setSprite ("ODblock02");
							break;
						case gDirection.down:
							if (_openedRoom == gDirection.left)
								setSprite ("ODblock02");
							if (_openedRoom == gDirection.right)
								setSprite ("ODblock01");
							break;
						case gDirection.left:
							if (_openedRoom == gDirection.down)
								setSprite ("ODblock01");
							if (_openedRoom == gDirection.up)
								setSprite ("ODblock02");
							break;
						case gDirection.right:
							if (_openedRoom == gDirection.up)
								setSprite ("ODblock01");
							if (_openedRoom == gDirection.down)
								setSprite ("ODblock02");
							break;
						}
					}
				} else {
					// Makes the same choice as the one-way case, using Dblock names.
					setSprite ("Dblock01");
					if ((int)mRoomDirection [0] + (int)mRoomDirection [1] == 5) {
						setSprite ("Dblock04");
					} else {
						gDirection _direction = (gDirection)mRoomDirection [0];
						gDirection _openedRoom = (gDirection)mRoomDirection [1];
						switch (_direction) {
						case gDirection.up:
							if (_openedRoom == gDirection.left)
								setSprite ("Dblock01");
							if (_openedRoom == gDirection.right)
								setSprite ("Dblock02");
							break;
						case gDirection.down:
							if (_openedRoom == gDirection.left)
								setSprite ("Dblock02");
							if (_openedRoom == gDirection.right)
								setSprite ("Dblock01");
							break;
						case gDirection.left:
							if (_openedRoom == gDirection.down)
								setSprite ("Dblock01");
							if (_openedRoom == gDirection.up)
								setSprite ("Dblock02");
							break;
						case gDirection.right:
							if (_openedRoom == gDirection.up)
								setSprite ("Dblock01");
							if (_openedRoom == gDirection.down)
								setSprite ("Dblock02");
							break;
						}
					}
				}
			}
		} else {

			if (directData != null) {
				for (int i=0; i<__data.mapdirectiondata [index].Count; i++) {
					addRoomdirection ((int)directData [i]);
				}
			}
			if (mRoomDirection.Count != 0) {
				// Any direction list first gets Hblock1b; two or more entries replace it with
				// Hblock01, 02 or 04 by the same rules as above.
				setSprite("Hblock1b");
				roomdirection = (int)mRoomDirection [0];
			}
			if (mRoomDirection.Count > 1) {
				setSprite("Hblock01");
				if ((int)mRoomDirection [0] + (int)mRoomDirection [1] == 5) {
					setSprite("Hblock04");
				} else {
					gDirection _direction = (gDirection)mRoomDirection [0];
					gDirection _openedRoom = (gDirection)mRoomDirection [1];
					switch (_direction) {
					case gDirection.up:
						if (_openedRoom == gDirection.left)
							setSprite("Hblock01");
						if (_openedRoom == gDirection.right)
							setSprite("Hblock02");
						break;
					case gDirection.down:
						if (_openedRoom == gDirection.left)
							setSprite("Hblock02");
						if (_openedRoom == gDirection.right)
							setSprite("Hblock01");
						break;
					case gDirection.left:
						if (_openedRoom == gDirection.down)
							setSprite("Hblock01");
						if (_openedRoom == gDirection.up)
							setSprite("Hblock02");
						break;
					case gDirection.right:
						if (_openedRoom == gDirection.up)
							setSprite("Hblock01");
						if (_openedRoom == gDirection.down)
							setSprite("Hblock02");
						break;
					}
				}
			}

		}
	}


	void Update ()
	{
	}


    /// <summary>
    /// Press start, release after a drag, and a plain release each take a separate path.
    /// wasDragging is cleared before detDirection, so the next press starts fresh.
    /// </summary>
    public void OnPress(bool pressed)
    {
		_press = pressed;
		if (_press) {
			onTouchEventStart ();
		}
		else if(!pressed && wasDragging){
			wasDragging = false;
			detDirection ();

			onDragEventEnd ();
		}
		else{
			onTouchEventEnd ();
		}
			
    }
    public void OnDrag(Vector2 delta)
    {
		wasDragging = true;
		// Deltas add up over the whole drag until detDirection classifies them.
		directionVector.x += delta.x;
		directionVector.y += delta.y;
    }

	public void onTouchEventStart()
	{
		
	}
    public void onTouchEventEnd()
	{
		// Ignored while GameManager is locked. Otherwise a new MouseEventData is stored; when its
		// time is at least 1 and the box has several directions, the open direction advances, the
		// door toggles and GameManager is told about the cover.
		if (!gm.LockEvent ()) {
			gm.mouseEvent = new MouseEventData (this);
			if (gm.mouseEvent.time >= 1 && mRoomDirection.Count>1) {
				changeOpendRoomdriection ();
				if (mRoomDirection.Count > 1) {
					this.transform.parent.GetComponent<BoxObjectCover> ().toggleDoor ();
				}
				gm.RoomDirectionChangeCallbackEvent (this.transform.parent.GetComponent<BoxObjectCover> ());
			}
		}

    }

	/// <summary>
	/// Hides the BoxObject method, so it runs when called on a BoxScript reference, as in OnPress.
	/// A drag that stayed in the dead zone (0) is handled as a tap first. GameManager's drag
	/// handler then always gets the cover and direction, and a fresh MouseEventData replaces the
	/// stored one.
	/// </summary>
	public new void onDragEventEnd(){

		base.onDragEventEnd ();
		if (mMoveDirection == 0) {
			onTouchEventEnd();
		}
		gm.dragEndEvent (this.transform.parent.GetComponent<BoxObjectCover> (), mMoveDirection);
		gm.mouseEvent = new MouseEventData (this);
	}
    

}
