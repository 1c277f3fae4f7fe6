/*
 * Places a board cell by its index and gives access to the BoxScript, characters and door under
 * it. Width, height and directions read through to the child BoxScript, and transferObject moves
 * another cover's contents into this one.
 */
using UnityEngine;
using System.Collections;

public class BoxObjectCover : MonoBehaviour
{
	public int index;
	private GameManager gm;

	public BoxScript room {
		get{ return this.gameObject.GetComponentInChildren<BoxScript>(); }
	}
	public CharacterObject character {
		get{ return this.gameObject.GetComponentInChildren<CharacterObject>(); }
		set{ value.transform.parent = this.transform; }
	}
    public CharacterObject[] objects
    {
        get{ return this.gameObject.GetComponentsInChildren<CharacterObject>(); }
    }

	public float width{ get{ return room.width; } set{ room.width = value; } }
	public float height{ get{ return room.height; } set{ room.height = value; } }
	public int openedRoomdirection{ get{ return room.mOpenedRoomDirection; } }
	public ArrayList roomdirections{ get{ return room.mRoomDirection; } }

	public Vector3 position{ get{ return this.gameObject.transform.localPosition; } set{ this.gameObject.transform.localPosition = value; } }

	void Start()
	{
		if (GameObject.Find ("GameManager") != null) {
			gm = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		}
		//MakeBoard
		float x,y;


		int column = gm.information.column;
		float size = gm.information.BoxSize;
		int row = gm.information.row;

		// column/2 and index/column use integer division. With column 4, size 100, row 3 and index
		// 5: x = -200 + 1.5*100 = -50 and y = 150 - 100*1.5 = 0. Odd columns drop the half-cell
		// shift.
		if (column % 2 == 0)
			x = -(column / 2) * size + (index % column + 0.5f) * size;
		else
			x = -(column / 2) * size + (index % column) * size;
		y = row * size / 2 - size * (index / column + 0.5f);
		this.position = new Vector3 (x, y, 0);
	}

	public void transferObject (BoxObjectCover __target){
		// Every active descendant of the target except covers becomes a direct child here at local
		// origin, which flattens any nesting.
		Transform[] __transforms = __target.GetComponentsInChildren<Transform> ();
		foreach (Transform __t in __transforms) {
			if (__t.GetComponent<BoxObjectCover> () != null)
				continue;
			else {
				__t.parent = transform;
				__t.localPosition = new Vector3 (0, 0, 0);
			}
		}
    }
	public void toggleDoor()
	{
		this.GetComponentInChildren<Door> ().toggle ();
	}

	void Update(){
	}
}
