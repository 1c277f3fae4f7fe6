/*
 * Monster G moves into empty boxes and into boxes holding a player or a key fox; monsters, keys
 * and ogres block it. When its move ends, it takes the target box's occupant slot, starts its
 * attack if a Player was there, and then runs portal handling. Update swaps to the jump sprite
 * when a move starts and calls gm.gameOverAnimation once the attack animation ends. While
 * gm.showKeyFoxMoveWithPlayer is true, the arrival callback does nothing.
 */
using UnityEngine;

public class MonsterObject : Monster {

	protected void Start () {
		base.Start ();
		this.TPScript.duration = 1.1f;
		
		this.animationName [0] = "Gstand";
		this.animationName [1] = "Gjump";
		this.animationName [2] = "Gjump";
		this.animationName [3] = "Gjump";
		this.animationName [4] = "Gjump";
		this.animationName [5] = "Gattack";
		this.animationName [6] = string.Empty;
		
		this.depth = 1;
		chSprite.framesPerSecond = 10;
		chSprite.loop = true;
		chSprite.namePrefix = animationName [0];
		charSpriteDir = 0;
		checkSpriteMoveStart = false;
	
		width = (int) (__roomSize * 0.9f); 
		height = (int) (__roomSize * 0.9f); 
		
		// Skips the reset to standing while an attack is playing.
		notMoveAnimation = new EventDelegate (delegate() {
			if(charAttackMotion == false){
			chSprite.namePrefix = this.animationName[0];
			charSpriteDir = 0;
			checkSpriteMoveStart = false;
			}
		});
	}
	
	private void Update () {
		base.Update ();
		
		if(checkSpriteMoveStart == true){
                chSprite.namePrefix = animationName[charSpriteDir];
                if(charSpriteDir != 0){
                    checkSpriteMoveStart = false;
                }

        }
        if (chSprite.namePrefix == animationName [5] && chSprite.isPlaying == false && charAttackMotion == true) {
            // Cleared first so that game over is requested only once.
            charAttackMotion = false;
            gm.gameOverAnimation();
        }
    }
    
    // player에다가 호출해달라고 요청하는 구조
    public override EventDelegate MoveCharacterCallback(){
    	return new EventDelegate (delegate() {
            if(gm.showKeyFoxMoveWithPlayer == true){

            }else{
                BoxObjectCover fromBox = this.transform.parent.GetComponent<BoxObjectCover>();
                BoxObjectCover toBox = gm.getBox(fromBox, fromBox.openedRoomdirection);     

                Debug.Log("monster Callback");
                CharacterObject OriginChar = toBox.character;
                toBox.character = fromBox.character;
                
                if(OriginChar != null){
                    // Only a Player starts the attack. Other previous occupants are not destroyed
                    // here; only the box's reference is replaced.
                    if(OriginChar is Player){
                        chSprite.Reset();
                        chSprite.namePrefix = animationName[5];
                        chSprite.loop = false;
                        charAttackMotion = true;
                    }
                }
                
                // This runs whether or not an attack started.
                if(toBox.transform.GetComponentInChildren<Portal>() != null){
                    gm.charInPortalFunction(toBox);
                }
            }

      });
    	
  	}
  	// 움직일수 있는 캐릭터인가를 in시켜라 체크하는 구조
  	public override bool isMovableCharacter(BoxObjectCover _target){
  		CharacterObject TarChar = _target.character;
  		Debug.Log("isMovableCharacter 1");
  		// The checks run in order. An empty box gives true, a Key gives false, a plain Item
  		// reaches the final true, and a KeyFox is accepted before the Key/Item checks.
  		if(TarChar == null || TarChar is PlayerObject || TarChar is KeyFox){
  			Debug.Log("isMovableCharacter 2");
  			return true;
  		}

      Debug.Log("isMovableCharacter 3");
  		if(TarChar is Monster || TarChar is Key || TarChar is Ogre){
  			return false;
  		}
      Debug.Log("isMovableCharacter 4");
		return true;
	}
}
