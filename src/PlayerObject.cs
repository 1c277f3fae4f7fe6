/*
 * The player piece adds start and stage-clear animations on top of Player's rules.
 * charStartAnimation plays the slot-5 start animation, runs the callback at once, plays the sound
 * and mirrors the start on the key fox. Update waits until the start animation nears its last
 * frames, waits another 0.7 seconds, and then switches both pieces to looping standing. When the
 * slot-6 end animation stops, Update calls gm.exitCharacter and disables itself.
 */
using UnityEngine;

public class PlayerObject : Player {
  private bool stageClear = false;

   public bool startAnimationEnd = false;
  private KeyFox keyFoxObject; 

	// change frame time 
	private float setDelaychangeTime;
  private bool stateDelay = false;
  private float setDelayTimeSecond =0.7f;
  
    
	protected void Start () {
		base.Start ();
		this.TPScript.duration = 0.95f;
		
		this.animationName [0] = "standing";
		this.animationName [1] = "backwalk";
		this.animationName [2] = "frontwalk";
		this.animationName [3] = "sidewalk";
		this.animationName [4] = "sidewalk";
		this.animationName [5] = "Start";
		this.animationName [6] = "End";

		this.charSpriteDir = 0;
		this.checkSpriteMoveStart = false;
		
		notMoveAnimation = new EventDelegate (delegate() {
			// Once stage clear has begun, the end animation is not replaced by standing.
			if(stageClear == false){
			chSprite.namePrefix = this.animationName[0];
			charSpriteDir = 0;
			checkSpriteMoveStart = false;
			}
		 });

		width = (int) (__roomSize * 0.9f); 
		height = (int) (__roomSize * 0.9f); 

		if(gm.keyFoxInGame == true){
			// The key fox is found by its clone name, so an object with that name must exist
			// whenever keyFoxInGame is true.
			keyFoxObject = GameObject.Find("KeyFox(Clone)").GetComponent<KeyFox>();
		}
	}

	public void charStartAnimation(EventDelegate cb){
       chSprite.framesPerSecond = 10;
        chSprite.loop = false;
        chSprite.namePrefix = this.animationName[5];
        charSpriteDir = 5;

        cb.Execute();
        base.audio.Play();

        if(gm.keyFoxInGame == true){
            keyFoxObject.chSprite.framesPerSecond = 10;
            keyFoxObject.chSprite.loop = false;
            keyFoxObject.chSprite.namePrefix = keyFoxObject.animationName[5];
            keyFoxObject.charSpriteDir = 0;

        }


	}
  	
  	public void charStageClearAnimation(){
  		chSprite.namePrefix = this.animationName[6];
		stageClear = true;
		chSprite.loop = false;
        chSprite.framesPerSecond = 10;

		charSpriteDir = 6;
        base.audio.Play();
		// Expects an Exit among the parent box's descendants.
		Exit exit = this.transform.parent.GetComponentInChildren<Exit> ();
		exit.stageClear ();
  	}
  	
  	private void Update () {
		base.Update ();
		
		if (chSprite.namePrefix == this.animationName[6] && chSprite.isPlaying == false) {
			gm.exitCharacter ();
			// Disabling the component stops Update, so exitCharacter is called only once.
			this.enabled = false;
		}
		   
    // With 12 frames this fires once currentFrame exceeds 9, that is, at frame 10 or 11.
    if (chSprite.namePrefix == this.animationName [5] && chSprite.frames - 3 < chSprite.currentFrame && stateDelay == false) {
            // At a Time.time of 5.0 the switch to standing happens after 5.7 seconds.
            setDelaychangeTime = Time.time + setDelayTimeSecond;
            stateDelay = true;
        }

        if (stateDelay == true && startAnimationEnd == false && Time.time > setDelaychangeTime) {
            Debug.Log("Base ANIM Start");
            stateDelay = false;
            // startAnimationEnd stays true, so the switch to standing happens only once.
            startAnimationEnd = true;
            chSprite.loop = true;
            chSprite.namePrefix = animationName[0];
            charSpriteDir = 0;
            chSprite.Reset();


            if(gm.keyFoxInGame == true){
                keyFoxObject.chSprite.loop = true;
                // The key fox is given the player's slot-0 name, "standing".
                keyFoxObject.chSprite.namePrefix = animationName[0];
                keyFoxObject.charSpriteDir = 0;
                keyFoxObject.chSprite.Reset();
            }
        }

      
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
			chSprite.namePrefix = animationName[charSpriteDir];
			if(charSpriteDir != 0){
				checkSpriteMoveStart = false;
			}
		}

       
    }
}
