/*
 * Monster B moves only onto boxes holding a player, an ogre or a key fox. When its move ends, it
 * takes the target box's occupant slot. A player there starts the attack animation, an ogre is
 * destroyed after portal handling, and a key fox is destroyed. Update switches to the jump sprite
 * when a move begins and calls gm.gameOverAnimation once the attack finishes. While
 * gm.showKeyFoxMoveWithPlayer is true, the arrival callback does nothing.
 */
using UnityEngine;

public class MonsterBObject : Monster {

	protected void Start () {
		base.Start ();
		this.TPScript.duration = 1.1f;
		
		this.animationName [0] = "Bstand";
		this.animationName [1] = "Bjump";
		this.animationName [2] = "Bjump";
		this.animationName [3] = "Bjump";
		this.animationName [4] = "Bjump";
		this.animationName [5] = "Battack";
		this.animationName [6] = string.Empty;
		
		this.depth = 1;
		chSprite.framesPerSecond = 10;
		chSprite.loop = true;
		chSprite.namePrefix = animationName [0];
		charSpriteDir = 0;
		checkSpriteMoveStart = false;
	
		width = (int) (__roomSize * 0.9f); 
		height = (int) (__roomSize * 0.9f); 
		
		// Returns to standing after a move unless an attack has started.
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
                // All four directions map to "Bjump". Direction 0 leaves the flag set, so standing
                // is reapplied each frame.
                chSprite.namePrefix = animationName[charSpriteDir];
                if(charSpriteDir != 0){
                    checkSpriteMoveStart = false;
                }

        }
        if (chSprite.namePrefix == animationName [5] && chSprite.isPlaying == false && charAttackMotion == true) {
            // Clearing the flag first makes the game-over call happen only once.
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

                // The previous occupant is saved before the slot is overwritten, so it can be
                // checked afterwards.
                CharacterObject OriginChar = toBox.character;
                toBox.character = fromBox.character;
                
                if(OriginChar != null){
                    if(OriginChar is Player){
                        // Player //
                        chSprite.namePrefix = animationName[5];
                        chSprite.loop = false;
                        // The attack plays at 6 fps, slower than the 10 fps walk.
                        chSprite.framesPerSecond = 6;
                        charAttackMotion = true;
                    }else if(OriginChar is Ogre){
                        // ogre //
                        if(toBox.transform.GetComponentInChildren<Portal>() != null){
                            gm.charInPortalFunction(toBox);
                        }

                        Destroy(OriginChar.gameObject);
                    }else if(OriginChar is KeyFox){
                        // keyfox 
                        Destroy(OriginChar.gameObject);

                    }
                }
            }
    		
    	});
  	}
  	
  	// 움직일수 있는 캐릭터인가를 체크하는 구조..
  	public override bool isMovableCharacter(BoxObjectCover _target){
  		 CharacterObject TarChar = _target.character;
  		// An empty box makes every is test false, so Monster B never moves into empty boxes.
  		// PlayerObject derives from Player, so the callback's Player check covers it.
  		if(TarChar is PlayerObject || TarChar is Ogre || TarChar is KeyFox){
  			return true;
  		}
  		return false;
  	}
}
