/*
 * Sizes a door sprite to one board cell, picks a boxline or wboxline variant depending on whether
 * the cell has an Exit, and rotates it. toggle later swings it between the cover's listed
 * directions, tracking its own copy of the open direction taken from BoxScript at Start.
 */
using System.Threading;

using System.Collections;
using UnityEngine;
using System;

public class Door : MonoBehaviour
{
    private GameManager gm;
    private int opendedDoor;
    public ArrayList door;

    void Start()
    {
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        UISprite mySprite = this.gameObject.GetComponent<UISprite>();
        float w = gm.information.BoxSize;
        float h = gm.information.BoxSize;
        mySprite.SetDimensions((int)w, (int)h);
        Transform target = this.gameObject.transform.parent;
        // This is the same ArrayList as the BoxScript's mRoomDirection, so later additions show up
        // here.
        door = target.GetComponent<BoxObjectCover>().roomdirections;

		System.Random ran = new System.Random ();
		Thread.Sleep (100);
		// Next(1,3) yields 1 or 2.
		int dra = ran.Next (1,3);
		string _spriteName;
		if (target.GetComponentInChildren<Exit> () != null) {
			_spriteName = "boxline";
		} else {
			_spriteName = "wboxline";
		}
		Debug.Log (_spriteName);
		mySprite.spriteName = _spriteName + dra;


        opendedDoor = target.GetComponentInChildren<BoxScript>().mOpenedRoomDirection;
        this.transform.rotation = Quaternion.identity;

        // With an Exit, the sprite follows the opened direction; otherwise it follows the second
        // listed direction, door[1]. Angles: right 90, up 180, left 270, down 0.
        if (target.GetComponentInChildren<Exit>() != null)
        {
            switch ((gDirection)opendedDoor)
            {
                case gDirection.error:
                    break;
                case gDirection.right:
                    this.transform.Rotate(new Vector3(0, 0, 90));
                    break;
                case gDirection.up:
                    this.transform.Rotate(new Vector3(0, 0, 180));
                    break;
                case gDirection.left:
                    this.transform.Rotate(new Vector3(0, 0, 270));
                    break;
                case gDirection.down:
                    this.transform.Rotate(new Vector3(0, 0, 0));
                    break;
            }
        }
        else
        {
            switch ((gDirection)door[1])
            {
                case gDirection.error:
                    break;
                case gDirection.right:
                    this.transform.Rotate(new Vector3(0, 0, 90));
                    break;
                case gDirection.up:
                    this.transform.Rotate(new Vector3(0, 0, 180));
                    break;
                case gDirection.left:
                    this.transform.Rotate(new Vector3(0, 0, 270));
                    break;
                case gDirection.down:
                    this.transform.Rotate(new Vector3(0, 0, 0));
                    break;
            }
        }


    }

	/// <summary>
	/// Takes the last entry that differs from the stored direction, rotates to the stored (old)
	/// direction, then stores the new one. With door [1,3] and 1 stored: next is 3, the sprite
	/// turns for 1, and 3 is kept. If every entry equals the stored one, nothing changes.
	/// </summary>
	public void toggle()
	{
		int nextDirection = opendedDoor;
		for (int i = 0; i < door.Count; i++) {
			if (opendedDoor != (int)door [i]) {
				nextDirection = (int)door [i];
			}
		}
		if (opendedDoor != nextDirection) {
			this.transform.rotation = Quaternion.identity;
			switch ((gDirection)opendedDoor) {
			case gDirection.error:
				break;
			case gDirection.right:
				this.transform.Rotate (new Vector3 (0, 0, 90));
				break;
			case gDirection.up:
				this.transform.Rotate (new Vector3 (0, 0, 180));
				break;
			case gDirection.left:
				this.transform.Rotate (new Vector3 (0, 0, 270));
				break;
			case gDirection.down:
				this.transform.Rotate (new Vector3 (0, 0, 0));
				break;
			}
			opendedDoor = nextDirection;
		}
	}


    void Update()
    {
    }
}
