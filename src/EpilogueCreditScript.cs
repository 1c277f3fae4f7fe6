/*
 * Steps a credit sprite through a numbered series of images on a timer and changes a separate
 * background sprite at set steps. When the series runs past its last image, it loads the main menu
 * scene. Update switches between two flags: startText sets the next deadline, and startCount waits
 * for that deadline to pass.
 */
using UnityEngine;

public class EpilogueCreditScript : MonoBehaviour 
{
	private float setFirstTime=3f;
	private bool startText;
	private bool startCount;
	private float setTime;
	private float countTime;
	private int countNum;
	private UISprite sprite;
	public GameObject background;
	string backgroundName = "BackGround3";

	void Start()
	{
		sprite = GetComponent<UISprite>();		
		// Enlarges the sprite by half, and the int cast truncates, so a width of 101 becomes 151.
		sprite.width = (int)(sprite.width * 1.5);
		sprite.height = (int)(sprite.height * 1.5);

		startText = true;
	}

	void Update()
	{
		if (startText) 
		{
			// countNum is the step now showing, so the wait after C20 is 4.5 seconds, the wait
			// after C21 is 6 seconds, and every other step waits 3 seconds.
			if (countNum == 20)
			{
				setTime = setFirstTime * 1.5f;
			}
			else if (countNum == 21) 
			{
				setTime = setFirstTime * 2.0f;
			}
			else 
			{
				setTime = setFirstTime;
			}
			countTime = Time.time + setTime;
			startText = false;
			startCount = true;
		}

		if ( countTime<Time.time && startCount ) 
		{
			// The first tick moves countNum from 0 to 1, so the first image shown is C01, after
			// three seconds.
			countNum ++;
			startText = true;
			startCount = false;

			if ( countNum < 10 ) 
			{
				// Single digits get a leading zero, so step 7 gives C07.
				sprite.spriteName = "C0"+countNum;
			}
			else if ( 10 <= countNum && countNum <= 21 ) 
			{
				sprite.spriteName = "C"+countNum;
			}
			else 
			{
				//クレジット文章終了
				creditExit();
			}
			// Steps with no assignment keep the previous backgroundName, so steps 8 to 12 stay on
			// BackGround3.
			switch( countNum ) 
			{
			case 0:
				backgroundName = "BackGround4";
				break;
			case 1:
				backgroundName = "BackGround4";
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			case 6:
				backgroundName = "BackGround4";
				break;
			case 7:
				backgroundName = "BackGround3";
				break;
			case 13:
				backgroundName = "BackGround3";
				break;
			case 14:
				backgroundName = "BackGround2";
				break;
			case 19:
				backgroundName = "BackGround2";
				break;
			case 20:
				backgroundName = "BackGround1";
				break;
			case 21:
				backgroundName = "BackGround1";
				break;
			}
			background.GetComponent<UISprite>().spriteName = backgroundName;
		}	
	}

	public void creditExit()
	{
		//完全にクレジット終了 
		Application.LoadLevel("1_MainMenu");
	}
}
