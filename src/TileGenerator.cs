/*
 * Init builds the grid for the current map. It fixes the play area at 896×504 and derives a square
 * box size. It then creates one room cover per cell into gm.boxes and puts a normal box set into
 * each cell marked NORMAL. Finally it spawns the four movable box sets and stores their scripts on
 * the GameManager. TestPlayerGenerator reads gm.boxes, so Init has to run before that component
 * starts.
 */
using UnityEngine;
using System.Collections;

public class TileGenerator : MonoBehaviour {

	public GameObject nomalBoxSet;
	public GameObject mMoveBoxSet;
	public GameObject mMoveBoxSet2;
	public GameObject mMoveLinkFox;
	public GameObject mMoveKeyFoxBoxSet;
	public Transform mPlayerObjPool;
	public Transform mMoveBoxObjPool;
	public GameObject mRoomCover;
	public GameObject mExitObject;
	
	public ArrayList tileLocator = new ArrayList();

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Init() {
		float mWidth = 0;
		
		GameManager gm = (GameManager)GameObject.Find("GameManager").GetComponent("GameManager");
		Debug.Log ("Start : TileGenerator Loaded");
		GMInformation information = gm.information;
		
		int rows = information.row;
		int column = information.column;
		
		Debug.Log ("Generate Box");
		
		// The chained assignments write the fixed dimensions into information and into the locals.
		float mCalWidth = information.BoxWidth = 896.0f;
		float mCalHeight = information.BoxHeight = 504.0f;

		if(mWidth == 0f ) {
			// The box size is the smaller of width per column and height per row, so the grid fits
			// both ways. For example, 4 columns by 3 rows gives min(224, 168) = 168.
			mWidth = (mCalWidth / column > (mCalHeight / rows)) ?  (mCalHeight / rows) : (mCalWidth / column)  ;
			gm.information.BoxSize = mWidth;
		}

		// One slot per cell; each cover's index field matches its slot.
		gm.boxes = new BoxObjectCover[column * rows];
		
		for(int i=0; i<rows*column; i++)
		{
			GameObject roomInList = Instantiate (mRoomCover, Vector3.zero, Quaternion.identity) as GameObject;
			roomInList.transform.parent = mPlayerObjPool;
			roomInList.GetComponent<BoxObjectCover>().index = i;
			roomInList.transform.localScale = new Vector3(1,1,1);
			
			// GetComponentInChildren checks the object itself first, so this is the same component
			// that was indexed above if the root has one.
			gm.boxes[i] = roomInList.GetComponentInChildren<BoxObjectCover>();

			GameObject setbox = null;

			// mapattrbutedata needs at least rows × column entries.
			int value = gm.dataManager.mapattrbutedata[i];
			switch((gBlcokAttr)value) {
			case gBlcokAttr.NORMAL :
				setbox = nomalBoxSet;
				break;
			}
			// Cells with any other attribute keep just the empty cover.
			if(setbox == null) continue;
			
			GameObject mSetBox = Instantiate( setbox, Vector3.zero, Quaternion.identity) as GameObject;
			mSetBox.transform.parent = roomInList.GetComponent<BoxObjectCover>().transform;
			mSetBox.transform.localScale = new Vector3(1,1,1);
		}

		// Each movable box set is created once, under mMoveBoxObjPool, with its script stored on
		// the GameManager for later use.
		GameObject mMoveBox = Instantiate( mMoveBoxSet, Vector3.zero, Quaternion.identity) as GameObject;
		mMoveBox.transform.parent = mMoveBoxObjPool;
		mMoveBox.transform.localScale = new Vector3(1,1,1);
		gm.moveBox = mMoveBox.GetComponent<MoveBoxScript>();

		GameObject mMoveBox2 = Instantiate( mMoveBoxSet2, Vector3.zero, Quaternion.identity) as GameObject;
		mMoveBox2.transform.parent = mMoveBoxObjPool;
		mMoveBox2.transform.localScale = new Vector3(1,1,1);
		gm.moveBox2 = mMoveBox2.GetComponent<MoveBoxScript>();

		GameObject mMoveKeyFoxBox = Instantiate( mMoveKeyFoxBoxSet, Vector3.zero, Quaternion.identity) as GameObject;
		mMoveKeyFoxBox.transform.parent = mMoveBoxObjPool;
		mMoveKeyFoxBox.transform.localScale = new Vector3(1,1,1);
		gm.moveBox_keyFox = mMoveKeyFoxBox.GetComponent<MoveKeyFoxBoxScript>();

		GameObject mMoveLinkFoxBox = Instantiate( mMoveLinkFox, Vector3.zero, Quaternion.identity) as GameObject;
		mMoveLinkFoxBox.transform.parent = mMoveBoxObjPool;
		mMoveLinkFoxBox.transform.localScale = new Vector3(1,1,1);
		gm.moveLinkFox = mMoveLinkFoxBox.GetComponent<MoveBoxScript>();
	
	}
}
