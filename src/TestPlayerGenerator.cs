/*
 * Fills the rooms built by TileGenerator.Init using the map data held by the GameManager's data
 * manager. It attaches goal, sticky, cloud, one-way, link and portal markers to the listed boxes,
 * places character prefabs from per-box codes, and adds doors. Start runs createObject once, so
 * gm.boxes must already be filled when this component starts. Each spawned object is created at
 * the origin, reparented, and reset to unit local scale.
 */
using UnityEngine;
using System.Collections;

public class TestPlayerGenerator : MonoBehaviour {

	public GameObject mPlayer;
	public GameObject mMonster_1;
	public GameObject mMonsterB;
	public GameObject mOgre_Fire;
	public GameObject KEY;
	public GameObject KeyFox;
	public GameObject GOAL;
	public GameObject STICK;
	public GameObject DOOR;
	public GameObject CLOUD;
	public GameObject LINK;
	public GameObject ONEWAY;
	public GameObject PORTAL;
	
	Vector3 vScale;
	
	GameObject mCharacter;

	protected GameManager gm;
	
	// Use this for initialization
	void Start () {
		gm = GameObject.Find ("GameManager").GetComponent<GameManager>();

		createObject();
	}

	private void createObject() {

		// The optional keys hold ArrayLists of box indices, and each listed index gets one marker.
		DataManager manager = gm.dataManager;
		Hashtable mapinfo = manager.data;

		//set 목표지점
		int goalIndex = (int)mapinfo["goal"];
		GameObject goalObject = Instantiate(GOAL, new Vector3(0,0,0), Quaternion.identity) as GameObject;
		goalObject.transform.parent = gm.boxes [goalIndex].transform;
		goalObject.transform.localScale = new Vector3 (1, 1, 1);

		//set 달라붙기
		if (mapinfo.Contains("sticked")) {
			// A key that is absent skips its marker type, but an index past gm.boxes throws.
			ArrayList stickedlist = (ArrayList)mapinfo ["sticked"];
			for (int i=0; i<stickedlist.Count; i++) {
				int index = (int)stickedlist[i];
				GameObject stickObject = Instantiate(STICK, new Vector3(0,0,0), Quaternion.identity) as GameObject;
				stickObject.transform.parent = gm.boxes [index].transform;
				stickObject.transform.localScale = new Vector3 (1, 1, 1);
			}
		}

		//set 구름
		if (mapinfo.Contains("cloud")) {
			ArrayList cloudlist = (ArrayList)mapinfo["cloud"];
			for (int i=0; i<cloudlist.Count; i++) {
				int index = (int)cloudlist[i];
				GameObject cloudgameobject = Instantiate(CLOUD, new Vector3(0,0,0), Quaternion.identity) as GameObject;
				cloudgameobject.transform.parent = gm.boxes [index].transform;
				cloudgameobject.transform.localScale = new Vector3 (1, 1, 1);
			}
		}

		//set 단방향
		if (mapinfo.Contains("oneway")) {
			ArrayList onewaylist = (ArrayList)mapinfo["oneway"];
			for (int i=0; i<onewaylist.Count; i++) {
				int index = (int)onewaylist[i];
				GameObject onewayObject = Instantiate(ONEWAY, new Vector3(0,0,0), Quaternion.identity) as GameObject;
				onewayObject.transform.parent = gm.boxes [index].transform;
				onewayObject.transform.localScale = new Vector3 (1, 1, 1);
			}
		}

		//set Link pair
		if (mapinfo.Contains("linked")) {
			ArrayList linklist = (ArrayList)mapinfo["linked"];
			// "target" is read in step with "linked", so target i belongs to link i and the list
			// must be at least as long.
			ArrayList targetlist = (ArrayList)mapinfo["target"];
			for (int i=0; i<linklist.Count; i++) {
				int index = (int)linklist[i];
				GameObject linkObject = Instantiate(LINK, new Vector3(0,0,0), Quaternion.identity) as GameObject;
				linkObject.transform.parent = gm.boxes [index].transform;
				linkObject.transform.localScale = new Vector3 (1, 1, 1);
				int target = (int)targetlist[i];
				// Hands the target box index to the linked component found among the link prefab's
				// children.
				linkObject.GetComponentInChildren<linked>().setTarget(target);
				Debug.Log("Target Index : "+target);
			}
		}

		//set portal
		if (mapinfo.Contains("portal")) {
			ArrayList portallist = (ArrayList)mapinfo["portal"];
			for(int k=0; k<portallist.Count;k++) {
				int index = (int)portallist[k];
				GameObject portalObject = Instantiate(PORTAL, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				portalObject.transform.parent = gm.boxes[index].transform;
				portalObject.transform.localScale = new Vector3(1, 1, 1);
			}
		}

		//set characters
		int[] characters = gm.dataManager.getcharacterData;
		
		for (int i=0; i<characters.Length; i++) {
			GameObject characterPrefab = null;
			BoxObjectCover script = gm.boxes[i];

			switch((gCharObject)characters[i]) {
			case gCharObject.PLAYER : characterPrefab = mPlayer;
				break;
			case gCharObject.MONSTER_1 : characterPrefab = mMonster_1;
				break;
			case gCharObject.MONSTERB : characterPrefab = mMonsterB;
				break;
			case gCharObject.OGRE_F : characterPrefab = mOgre_Fire;
				break;
			case gCharObject.KEY : characterPrefab = KEY;
				break;
			case gCharObject.KEYFOX : characterPrefab = KeyFox;
				break;
			// Codes other than these six leave the box without a character.
			default : continue;
			}

			mCharacter = Instantiate(characterPrefab, new Vector3(0,0,0), Quaternion.identity) as GameObject;

			// The character becomes a sibling of the box under the box's parent, not a child of
			// the box.
			mCharacter.transform.parent = script.gameObject.transform.parent;
			
			mCharacter.transform.localScale = new Vector3(1,1,1);
			
			CharacterObject characterScript = mCharacter.GetComponent<CharacterObject>();
			// The box index is stored as the character's starting position, and the box keeps a
			// reference back to it.
			characterScript.initPosition = i;
			
			script.character = characterScript;
		}
		
		// The room is taken as the parent of box 0, and the key search covers all of its children.
		GameObject room = gm.boxes[0].transform.parent.gameObject;		
		// If the room holds any Key or KeyFox, a door is placed beside the Exit object, under the
		// same parent.
		if( room.transform.GetComponentInChildren<Key>() != null || room.transform.GetComponentInChildren<KeyFox>() != null )
		{	
			Exit ex = room.GetComponentInChildren<Exit>();
			GameObject door = Instantiate( DOOR, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			door.transform.parent = ex.transform.parent;
			
			door.transform.localScale = new Vector3(1,1,1);	
		}
		
		// A second door pass: each box whose direction list has two or more entries gets a door.
		// Null or shorter lists are skipped.
		ArrayList[] direction = gm.dataManager.mapdirectiondata;
		for(int i=0; i<direction.Length; i++)
		{
			ArrayList dir = direction[i];
			BoxObjectCover[] boxes = gm.boxes;
			
			if(dir != null && dir.Count >= 2)
			{
				GameObject door = Instantiate( DOOR, new Vector3(0,0,0), Quaternion.identity) as GameObject;
				door.transform.parent = boxes[i].transform;
				
				door.transform.localScale = new Vector3(1,1,1);
			}
		}
	}

	void OnGUI() {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
