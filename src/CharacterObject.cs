/*
 * Base behaviour for board pieces that slide from one box to a neighbour with a TweenPosition
 * tween while switching sprite animations. Start adds the tween at runtime and reads the box size
 * from the game manager. moveAtoB and moveAtoB_half_monster work out a direction code from the
 * offset, retarget the tween, and attach the caller's callback followed by notMoveAnimation to run
 * when it finishes. Subclasses override the movement rule, the arrival callback and the attack
 * hooks; the base versions refuse every move and return null delegates.
 */
using UnityEngine;

public class CharacterObject : IngameObject {
	
	protected float cc = 0.7f;

	public int initPosition;
	public UISpriteAnimation chSprite;
	/// <summary>
	/// Indexed by charSpriteDir: slot 0 is idle, slots 1 to 4 are the four move directions, and
	/// slots 5 and 6 hold extra animations that subclasses choose.
	/// </summary>
	public string[] animationName = new string[7];
	protected EventDelegate notMoveAnimation;
	public int charSpriteDir;
	protected bool checkSpriteMoveStart;
	protected float cd;
	protected bool ce;
	protected bool charAttackMotion;
	protected float __roomSize;
	
	protected TweenPosition TPScript;
	
	public BoxObject getRoom{
		get{
			// Searches the parent and all of its descendants, this object included, and returns
			// the first BoxObject found.
			return this.transform.parent.GetComponentInChildren<BoxObject> ();
		}
	}

	// Use this for initialization
	protected void Start () {
		base.Start ();
		
		chSprite = this.GetComponent<UISpriteAnimation> ();
		// The tween exists only after Start, so calling moveAtoB earlier would hit a null
		// TPScript.
		TPScript = this.gameObject.AddComponent ("TweenPosition") as TweenPosition;
		TPScript.Play(true);
		TPScript.duration = 2.0f;
		
		__roomSize = gm.information.BoxSize;
	
		width = (int) (Screen.width * 0.9f); 
		height = (int) (Screen.height * 0.9f); 
	}
	
	// Update is called once per frame
	public void Update () {

	}
	
	// 움직일수 있는 캐릭터인가를 체크하는 구조..
	public virtual bool isMovableCharacter(BoxObjectCover _target){
      Debug.Log("characterObject");
      if(_target == null){
      	Debug.Log("!!");
      }
		return false;
  }
  
  // 무빙 후 정리함수, 종류별로 필요한 콜벡을 준비
  public virtual EventDelegate MoveCharacterCallback(){
    return null;
  }

  public virtual EventDelegate monsterAttackAnimation(){
      return null;
  }

  public virtual void monsterAttackAnimation_portal(){
    Debug.Log("monsterAttackAnimation in characterobject class");

    chSprite.Reset ();
    chSprite.namePrefix = animationName[5];
    chSprite.loop = false;
    charAttackMotion = true;
  }

  public virtual void keyFoxRemoveAnimation_portal(){
  	Debug.Log ("keyFoxRemoveAnimation_portal in characterobject class");
  }

  
  // 어디서 시작해서 어디로 가는지 알려줌
  public void moveAtoB(BoxObjectCover from, BoxObjectCover to, EventDelegate callback){
  	TPScript.ResetToBeginning();
  	
  	checkSpriteMoveStart = true;
  	
    var start = from.position;
    var target = to.position;
    var targetOffset = target - start;
    
    // The vertical offset wins. An offset of (0,-50) gives 2, and (30,0) gives 3. A zero offset
    // leaves the previous direction in place.
    if(targetOffset.y > 0){
    	charSpriteDir = 1;
    }else if(targetOffset.y < 0){
    	charSpriteDir = 2;
    }else if(targetOffset.x > 0){
    	charSpriteDir = 3;
    }else if(targetOffset.x < 0){
    	charSpriteDir = 4;
    }
    
  	// The tween drives local position from the origin to the offset, so the piece is expected to
  	// sit at its parent's origin when a move starts.
  	TPScript.from = new Vector3(0, 0, 0);
  	TPScript.to = targetOffset;
  	TPScript.Play(true);
  	// SetOnFinished replaces any earlier callbacks, so the caller's callback runs first and
  	// notMoveAnimation runs after it.
  	TPScript.SetOnFinished(callback);
  	if(notMoveAnimation != null){
        TPScript.AddOnFinished(notMoveAnimation);
  	}
  }

  // 어디서 시작해서 어디로 가는지 알려줌
  public void moveAtoB_half_monster(BoxObjectCover from, BoxObjectCover to, EventDelegate callback){
    TPScript.ResetToBeginning();
    
    checkSpriteMoveStart = true;

    gm.stateMonsterAttack = true;

    var start = from.position;
    // The monster stops at the midpoint. Moving from (0,0) towards (100,0) gives a target of
    // (50,0), an offset of (50,0) and direction 3.
    var target = (from.position + to.position)/2;
    var targetOffset = target - start;
    
    if(targetOffset.y > 0){
      charSpriteDir = 1;
    }else if(targetOffset.y < 0){
      charSpriteDir = 2;
    }else if(targetOffset.x > 0){
      charSpriteDir = 3;
    }else if(targetOffset.x < 0){
      charSpriteDir = 4;
    }
    
    TPScript.from = new Vector3(0, 0, 0);
    TPScript.to = targetOffset;
    // The one-second duration is not restored afterwards, so later full moves also use it.
    TPScript.duration = 1f;
    TPScript.Play(true);
    TPScript.SetOnFinished(callback);
    if(notMoveAnimation != null){
        TPScript.AddOnFinished(notMoveAnimation);
    }
  }
 	// 이동중인지 체크
    public bool isMoving(){
    return TPScript.enabled;
  }
}
