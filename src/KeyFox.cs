/*
 * Key fox: a walking item that moves only into empty boxes. When its move ends, the target box's
 * occupant is set to it and portal handling runs there. During moves it shows directional walk
 * sprites. On removal it plays a non-looping end animation. When that animation stops, Update
 * swaps in the looping removed sprite and calls either gm.playerToStartKeyFox or gm.startPortal,
 * depending on whether removal came through the portal method.
 */
using UnityEngine;

public class KeyFox : Item {
	private bool keyFoxRemoved = false;
	private bool keyfoxChangeAnimation = false;
	private bool keyfoxInPortal = false;
	private string keyFoxRemovedAnimName = "bujeok";

	public bool  getKeyFoxChangeAnimation(){
		return keyfoxChangeAnimation;
	}


	public BoxObjectCover boxObjectCoverScript_keyFoxInBox{
		get{
			return this.transform.parent.GetComponent<BoxObjectCover>();
		}
	}

	private void Start () {
		base.Start ();
		this.TPScript.duration = 0.95f;
		
		this.animationName [0] = "standing";
		this.animationName [1] = "backwalk";
		this.animationName [2] = "frontwalk";
		this.animationName [3] = "sidewalk";
		this.animationName [4] = "sidewalk";
		this.animationName [5] = "start";
		this.animationName [6] = "end";

		this.charSpriteDir = 0;
		this.checkSpriteMoveStart = false;
		
		// Runs after each tween. Once the fox is removed, it no longer resets to standing, so the
		// end animation is not overwritten.
		notMoveAnimation = new EventDelegate (delegate() {
			if(keyFoxRemoved == false){
			chSprite.namePrefix = this.animationName[0];
			charSpriteDir = 0;
			checkSpriteMoveStart = false;
			}
		 });

		width = (int) (__roomSize * 0.9f); 
		height = (int) (__roomSize * 0.9f); 
	}
	
	// Update is called once per frame
	private void Update () {
		// Handles removal outside a portal. It fires only once, because the sprite prefix is
		// switched away from the end name.
		if (chSprite.namePrefix == animationName [6] && chSprite.isPlaying == false && keyfoxInPortal == false) {
			Debug.Log("call");
			chSprite.namePrefix = keyFoxRemovedAnimName;
			chSprite.loop = true;
			chSprite.Reset();
			keyfoxChangeAnimation = false;
			chSprite.framesPerSecond = 30;
			gm.playerToStartKeyFox();
		}

// The same hand-off for removal inside a portal, but it starts the portal instead of restarting
// with the player.
if (chSprite.namePrefix == animationName [6] && chSprite.isPlaying == false && keyfoxInPortal == true) {
	Debug.Log("call");
	chSprite.namePrefix = keyFoxRemovedAnimName;
	chSprite.loop = true;
	chSprite.Reset();
	keyfoxChangeAnimation = false;
	chSprite.framesPerSecond = 30;
	gm.startPortal();
}
		
		// Direction 4 mirrors the sprite to the left and direction 3 restores it. For direction 0
		// the flag stays set, so the idle prefix is reapplied every frame until a move starts.
		if(checkSpriteMoveStart == true){
			switch(charSpriteDir){
			case 3:
				this.transform.localScale = new Vector2(1, 1);
				break;
			case 4:
				this.transform.localScale = new Vector2(-1, 1);
				break;
			default:
				break;
			}
			// charSpriteDir must stay within 0 to 6 to index animationName.
			chSprite.namePrefix = animationName[charSpriteDir];
			if(charSpriteDir != 0){
				checkSpriteMoveStart = false;
			}
		}
	}
	
	public void keyFoxRemoveAnimation(){
		chSprite.namePrefix = animationName [6];
		keyFoxRemoved = true;
		chSprite.loop = false;
		charSpriteDir = 6;
		// Read by other code through getKeyFoxChangeAnimation while the end animation plays; it is
		// cleared when Update finishes the swap.
		keyfoxChangeAnimation = true;
	}

	public override void keyFoxRemoveAnimation_portal(){
		Debug.Log ("keyFoxRemoveAnimation_portal in keyfox class");
		chSprite.namePrefix = animationName [6];
		keyFoxRemoved = true;
		chSprite.loop = false;
		charSpriteDir = 6;
		keyfoxChangeAnimation = true;
		// Stays true, so the finished animation is routed to gm.startPortal.
		keyfoxInPortal = true;
	}
	// 움직일수 있는 캐릭터인가를 체크하는 구조..
	public override bool isMovableCharacter(BoxObjectCover _target){
		if(_target.character == null){
			return true;
		}
		return false;
	}
	
	// character에다가 호출해달라고 요청하는 구조
	public override EventDelegate MoveCharacterCallback(){
		return new EventDelegate (delegate() {
			var fromBox = this.transform.parent.GetComponent<BoxObjectCover>();
			var toBox = gm.getBox(fromBox, fromBox.openedRoomdirection);
			// Both branches do the same work.
			if(gm.showKeyFoxMoveWithPlayer == true){
				toBox.character = fromBox.character;
				if(toBox.transform.GetComponentInChildren<Portal>() != null){
					gm.charInPortalFunction(toBox);
				}
			}else{
				toBox.character = fromBox.character;
				if(toBox.transform.GetComponentInChildren<Portal>() != null){
					gm.charInPortalFunction(toBox);
				}	
			}
		});
	}
}
