/*
 * Attack hooks shared by monsters. Each one restarts the sprite on the non-looping slot-5 attack
 * animation and sets charAttackMotion. The first does this later, when its returned delegate runs;
 * the second does it at once. Subclass Update methods watch for that animation to end.
 */
using UnityEngine;

public class Monster : CharacterObject{

	public override EventDelegate monsterAttackAnimation(){
		
		return new EventDelegate (delegate() {
			chSprite.Reset();
			chSprite.namePrefix = animationName[5];
			chSprite.loop = false;
			charAttackMotion = true;

		});
	}

    public override void monsterAttackAnimation_portal(){
        Debug.Log("monsterAttackAnimation in monster class");
    chSprite.Reset();
    chSprite.namePrefix = animationName[5];
    chSprite.loop = false;
    charAttackMotion = true;
  }


}
