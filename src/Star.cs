using UnityEngine;

/// <summary>
/// One result star: plays the circle frame, then, if its slot is within the total earned, plays the
/// reward animation and stops on the "reward" sprite.
/// </summary>
public class Star : MonoBehaviour {

	public UISpriteAnimation sprite;
	private bool spriteAtob = false;
	private bool rewardShown = false;

	public int numStar;
	public int numTotalStar;

	private string name_start = "circleFrame";
	private string name_change = "rewardstart";
	private string name_star = "reward";

	public Make_Star ms;

	// Use this for initialization
	void Start () {
		sprite = GetComponent<UISpriteAnimation>();
		sprite.enabled = true;
		sprite.framesPerSecond = 8;
		sprite.namePrefix = name_start;
		sprite.loop = true;
		sprite.Reset();
		sprite.loop = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (sprite.namePrefix == name_start && sprite.isPlaying == false
		    && spriteAtob == false && numStar != 0 && numTotalStar != 0 && numStar <= numTotalStar) 
		{
			sprite.framesPerSecond = 12;
			Debug.Log("numStar : " + numStar + ", numTotalStar : " + numTotalStar);
			sprite.namePrefix = name_change;
			sprite.loop = true;
			sprite.Reset();
			spriteAtob = false;
			sprite.loop = false;
		}
		
		if(sprite.namePrefix == name_change && sprite.isPlaying == false && rewardShown == false)
		{
			// The animation is turned off so it does not replace the fixed sprite; rewardShown
			// makes this happen only once.
			sprite.enabled = false;
			UISprite uis = gameObject.GetComponent<UISprite>();
			uis.spriteName = name_star;
			rewardShown = true;
		}
	}
}
