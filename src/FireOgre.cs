/*
 * A fire ogre that loops its fire sprite at 8 fps and moves only into empty boxes. When a move
 * finishes, the target box's occupant is set to this piece, and portal handling runs if the target
 * box holds a Portal.
 */
using UnityEngine;

public class FireOgre : Ogre {

	protected void Start () {
		base.Start ();
        this.TPScript.duration = 1.15f;
		
		this.animationName [0] = "fire";
		
		this.depth = 1;
		chSprite.framesPerSecond = 8;
		chSprite.loop = true;
		chSprite.namePrefix = animationName [0];
	
		width = (int) (__roomSize * 0.9f); 
		height = (int) (__roomSize * 0.9f); 
	}
	
	// Update is called once per frame
	private void Update () {
		base.Update ();
	}
	
	// player에다가 호출해달라고 요청하는 구조
	public override EventDelegate MoveCharacterCallback(){
		return new EventDelegate (delegate() {
			var fromBox = this.transform.parent.GetComponent<BoxObjectCover>();
			// The target box is the neighbour of the current box in its openedRoomdirection.
			var toBox = gm.getBox(fromBox, fromBox.openedRoomdirection);
			
			toBox.character = fromBox.character;
			
			if(toBox.transform.GetComponentInChildren<Portal>() != null){
				gm.charInPortalFunction(toBox);
			}
		});
	}
  
  // 움직일수 있는 캐릭터인가를 체크하는 구조..
  public override bool isMovableCharacter(BoxObjectCover _target){
    if(_target.character == null){
    	return true;
    }
    return false;
  }
}
