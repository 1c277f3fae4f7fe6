/*
 * Runs the credits as a timed slideshow. CreditStart arms the timer and plays the credit audio.
 * Update then alternates between setting the next deadline and, once it passes, advancing to the
 * next "C"-numbered sprite and its background. CreditExit resets counters, sprite and background
 * and switches back to the main menu music. It relies on sound having been looked up in
 * CreditStart.
 */
using UnityEngine;

public class CreditScript : MonoBehaviour {
	private bool startText = false;
	private bool startCount = false;
	private float setFirstTime = 3.0f;
	private float setTime = 0.0f;
	private float countTime = 0.0f;
	private int countNum = 0;
	public GameObject background;
	private string backgroundName = "BackGround3";
	private UISprite sprite;
	private CreditSoundScript sound;

	// Use this for initialization
	void Start () {
		sprite = this.GetComponent<UISprite>();
		// Enlarges the sprite by 1.5 and the int cast truncates, so a width of 101 becomes 151.
		sprite.width = (int)(sprite.width*1.5);
		sprite.height = (int)(sprite.height*1.5);
	}

	public void CreditStart() {
		startText = true;
		
		if(!(sound)){
			sound = GameObject.Find("Main Camera").GetComponent<CreditSoundScript>();				
		}
		
		sound.creditSoundPlay ();
	}

	public void CreditExit() {
		startText = false;
		startCount = false;
		setFirstTime = 3.0f;
		setTime = 0.0f;
		countTime = 0.0f;
		countNum = 0;
		sprite.spriteName = "C01";
		backgroundName = "BackGround4";
		sound.mainMenuSoundPlay ();
	}
	
	// Update is called once per frame
	void Update () {
		if (startText) {
			// Slide 20 stays for 6 seconds and slide 21 for 9; all others stay for 3.
			if(countNum == 20) {
				setTime = setFirstTime * 2.0f;
			}
			else if(countNum == 21) {
				setTime = setFirstTime * 3.0f;
			}
			else {
				setTime = setFirstTime;
			}
			// Schedules the next switch; startCount makes the check below wait for this deadline.
			countTime = Time.time + setTime;
			startText = false;
			startCount = true;
		}
		if (countTime < (Time.time) && startCount) {
			countNum ++;
			
			startText = true;
			startCount = false;
			// Single digits are zero-padded, so 7 gives "C07".
			if(countNum < 10) {
				sprite.spriteName = "C0" + countNum;
			}
			else if(10 <= countNum && countNum <=21) {
				sprite.spriteName = "C"+countNum;
			}
			else {
				countNum = 0;
				sprite.spriteName = "C01";
			}

			// Unlisted numbers and the empty cases keep the previous background.
			switch(countNum) {
			case 0 : case 1 : case 6 :
				backgroundName = "BackGround4";
				break;
			case 13 : case 7 :
				backgroundName = "BackGround3";
				break;
			case 2 : 
				break;
			case 14: case 19 :
				backgroundName = "BackGround2";
				break;
			case 3 :
				break;
			case 4 :
				break;
			case 5 :
				break;
			case 20 : case 21 :
				backgroundName = "BackGround1";
				break;
			}
			background.GetComponent<UISprite>().spriteName = backgroundName;
		}
	
	}
}
