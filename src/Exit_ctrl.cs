/*
 * Handles the Escape key in the main menu through the static STATE. On the chapter screen, Escape
 * toggles the exit dialog by cross-fading the chapter and exit panels. On the option or room
 * screen, it fades back to the chapter screen. ExitState is static so that Exit_Button can reset
 * it, and true means the dialog is closed. The Yes and No colliders are turned on when the dialog
 * opens and off when it closes.
 */
using UnityEngine;
using System.Collections;

public class Exit_ctrl : MonoBehaviour {

	public enum E_MENU
	{
		E_CHAPTER,
		E_OPTION,
		E_ROOM
	};
	
	public static E_MENU STATE;

	public GameObject	ChapterPanel;
	public GameObject	RoomSelectPanel;
	public GameObject	OptionPanel;
	public GameObject	ExitPanel;
	public GameObject   OptionBt;

	TweenAlpha ChapterTween;
	TweenAlpha RoomTween;
	TweenAlpha OptionTween;
	TweenAlpha ExitTween;

	public GameObject YesButton;
	public GameObject NoButton;
	// Use this for initialization
	void Awake () {
		// Static fields keep their values across scene loads, so Awake resets them here.
		STATE = E_MENU.E_CHAPTER;
		ExitState = true;
		YesButton.collider.enabled = false;
		NoButton.collider.enabled = false;
		ChapterTween = ChapterPanel.GetComponent <TweenAlpha> (); 
		RoomTween = RoomSelectPanel.GetComponent <TweenAlpha> (); 
		OptionTween = OptionPanel.GetComponent <TweenAlpha> (); 
		ExitTween = ExitPanel.GetComponent <TweenAlpha> (); 

		// Sets the exit tween to a one-second fade-in but leaves it disabled so it does not play
		// on load.
		ExitTween.to = 1;
		ExitTween.from = 0;
		ExitTween.duration = 1;

		
		ExitTween.enabled = false; 
	}
	
	
	public static bool ExitState = true;
	// Update is called once per frame

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			switch (STATE)
			{
				case E_MENU.E_CHAPTER :
				// The dialog is closed, so this branch hides the chapter panel, shows the exit
				// panel and makes its buttons clickable.
				if(ExitState)
				{
					ExitState = false;
					ChapterTween.from = 1;
					ChapterTween.to = 0;
					ChapterTween.ResetToBeginning ();
					ChapterTween.enabled = true; 
					
					ExitTween.from = 0;
					ExitTween.to = 1;
					ExitTween.ResetToBeginning ();
					ExitTween.enabled =true; 
					
					YesButton.collider.enabled = true;
					NoButton.collider.enabled = true;
				}
				else 
				{
					// The dialog is open, so this branch reverses the fades and blocks its buttons
					// again.
					ExitState = true;
					ChapterTween.from = 0;
					ChapterTween.to = 1;
					ChapterTween.ResetToBeginning ();
					ChapterTween.enabled = true; 
					
					ExitTween.from = 1;
					ExitTween.to = 0;
					ExitTween.ResetToBeginning ();
					ExitTween.enabled =true; 
					YesButton.collider.enabled = false;
					NoButton.collider.enabled = false;
				}
				break;
				
				case E_MENU.E_OPTION :
				STATE = E_MENU.E_CHAPTER;
				// Restores the option button's collider if it is off.
				if(!OptionBt.collider.enabled)
				{
					OptionBt.collider.enabled = true;
				}
				
				ChapterTween.from = 0;
				ChapterTween.to = 1;
				ChapterTween.ResetToBeginning ();
				ChapterTween.enabled = true; 
				
				OptionTween.from = 1;
				OptionTween.to = 0;
				OptionTween.ResetToBeginning ();
				OptionTween.enabled = true; 
				break;
				
				// Leaving the room screen likewise fades the chapter panel in and the room panel
				// out.
				case E_MENU.E_ROOM :
				STATE = E_MENU.E_CHAPTER;
				ChapterTween.from = 0;
				ChapterTween.to = 1;
				ChapterTween.ResetToBeginning ();
				ChapterTween.enabled = true; 
				
				RoomTween.from = 1;
				RoomTween.to = 0;
				RoomTween.ResetToBeginning ();
				RoomTween.enabled = true; 
				break;
				
				default : break;
			}
		
		}

	}

	IEnumerator Back_Remake()
   {
       yield return new WaitForSeconds(1.0f);
       
       

       yield break;
   }
}
