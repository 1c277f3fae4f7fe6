/*
 * Player movement rules and arrival handling. Moves onto monsters or ogres are refused; moves into
 * empty boxes or onto items are allowed. On arrival, a Key or KeyFox opens the door and its object
 * is destroyed, an Exit starts the stage-clear animation, and a Portal hands off to gm.
 */
using UnityEngine;

public class Player : CharacterObject {
 	public override bool isMovableCharacter(BoxObjectCover _target){
 		// Blockers are checked first, so a Monster or an Ogre is refused before the null and Item
 		// cases.
 		if(_target.character is Monster || _target.character is Ogre){
 			return false;
 		 }
 		if(_target.character == null){
      		return true;
      	}
      	if(_target.character is Item){
      		return true;
      	}
      return false;
  	}

	public override EventDelegate MoveCharacterCallback(){
		return new EventDelegate (delegate() {
			var fromBox = this.transform.parent.GetComponent<BoxObjectCover>();
			var toBox = gm.getBox(fromBox, fromBox.openedRoomdirection);
			
			toBox.character = fromBox.character;
			
			if(toBox.character is Item){
				if(toBox.character is Key){
					gm.openDoor();
					// The item is found among the box's children and destroyed after the door
					// opens.
					Destroy(toBox.GetComponentInChildren<Key>().gameObject);
				}
				if(toBox.character is KeyFox){
					gm.openDoor();
					Destroy(toBox.GetComponentInChildren<KeyFox>().gameObject);
				}
			}	

			if(toBox.transform.GetComponentInChildren<Exit>() != null){
				Debug.Log("stage Clear");

				// PlayerObject derives from Player, so this gets the PlayerObject running this
				// callback.
				PlayerObject temp = this.GetComponent<PlayerObject>();
				gm.stateStageClearAnimation = true;
				temp.charStageClearAnimation();
			}
			if(toBox.transform.GetComponentInChildren<Portal>() != null){
				gm.charInPortalFunction(toBox);
			}
		});
	}
}
