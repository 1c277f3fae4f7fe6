/*
 * Drives the menu scene: it cross-fades the main, chapter-select and option panels with
 * TweenAlpha, shows one chapter's background and room buttons, and starts stages. Objects are
 * shown or hidden by reparenting them under LookOb1 or UnlookOb1, not by turning them on and off.
 * Every transition records the current screen in Exit_ctrl.STATE and calls lockpanel.lockPanel.
 * The reaction and chapter tweens unlock the panel when they finish, so input is blocked during
 * those fades. Stage access uses a global number, (chapter-1)*9+stage, checked against
 * ClearStage+1 in MakingRoom to dim buttons and in startStage to decide whether to load.
 */
using UnityEngine;
using System.Collections;

public class MenuManager : MonoBehaviour {

	
	public Camera MainCamera;
	
	public AudioClip Start_Stage_SD;

	public GameObject UnlookOb1;
	public GameObject UnlookOb2;

	public GameObject LookOb1;
	public GameObject LookOb2;

	public GameObject MainMenuPanel;

	public GameObject ReactionPanel;
	
	public GameObject Chapter_Select_Panel;
		
	public GameObject ReactionBt;
	public GameObject OptionBt;
		
	public GameObject[] ChapterButton;

	public GameObject[] ChapterBackground;

	public GameObject Chapter_Room;
	public GameObject RoomCage;
	
	TweenAlpha MainTween;
	TweenAlpha ReactionTween;
	TweenAlpha ChapterTween;

	public int NowChapter = 1;
	/// <summary>
	/// Copied once when the component is created, so later changes to MainManager.ClearStage are
	/// not seen here.
	/// </summary>
	int ClearStage = MainManager.Instance.ClearStage;

	MouseLockPanel lockpanel;

	public GameObject[] LookRoomBt;
	public GameObject[] UnlookRoomBt;

	void Awake()
	{
		LookRoomBt = GameObject.FindGameObjectsWithTag("LookRoom");
		UnlookRoomBt = GameObject.FindGameObjectsWithTag("UnlookRoom");

		// Requires an object tagged LockPanel that carries a MouseLockPanel.
		lockpanel = GameObject.FindGameObjectWithTag("LockPanel").GetComponent<MouseLockPanel>();

		MainTween = MainMenuPanel.GetComponent<TweenAlpha>();
		MainTween.from = 1;
		MainTween.to = 0;
		MainTween.duration = 1f;
		// Enabled at once, so the main panel fades from 1 to 0 when the scene loads.
		MainTween.enabled = true;

		ReactionTween = ReactionPanel.GetComponent<TweenAlpha>();
		
		ReactionTween.to = 0;
		ReactionTween.from = 1f;
		ReactionTween.duration = 1f;
		ReactionTween.enabled = false;
		
		// Releases the input lock when the fade ends.
		ReactionTween.AddOnFinished(() => {
			lockpanel.unLockPanel();
		});
		
		ChapterTween = Chapter_Select_Panel.GetComponent<TweenAlpha>();
		ChapterTween.to = 0;
		ChapterTween.from = 1f;
		ChapterTween.duration = 1f;
		ChapterTween.enabled = false;
		
		ChapterTween.AddOnFinished(() => {
			lockpanel.unLockPanel();
		});


		// Replaces the inspector array with every object tagged Chapter; each one must carry a
		// ChapterIndex.
		ChapterButton = GameObject.FindGameObjectsWithTag("Chapter");
		for(int i =0;i<ChapterButton.Length; i++)
		{
			if(ChapterButton[i].GetComponent<ChapterIndex>().Chapter_Index == NowChapter)
			{
				ChapterButton[i].transform.parent = LookOb1.transform;
			}
			
			else
			{
				ChapterButton[i].transform.parent = UnlookOb1.transform;
			}
			
		}

		ChapterBackground = GameObject.FindGameObjectsWithTag("ChapterBack");

		Debug.Log ("MenuManager : ChapterBackground.Length : " + ChapterBackground.Length);
		for(int i = 0; i < ChapterBackground.Length; i ++)
		{
			if(ChapterBackground[i].GetComponent<ChapterIndex>().Chapter_Index == NowChapter)
			{
				ChapterBackground[i].transform.parent = LookOb1.transform;
				Debug.Log(i + " th background view success");
			}
			
			else
			{
				ChapterBackground[i].transform.parent = UnlookOb1.transform;
			}
			
		}
		
	}

	IEnumerator StartStage()
	{
		
		MainCamera.GetComponent<AudioSource>().clip = Start_Stage_SD;
		MainCamera.GetComponent<AudioSource>().volume = 0.7f;
		
		MainCamera.GetComponent<AudioSource>().Play();
		
		lockpanel.lockPanel();
		// The panel stays locked for the 2 seconds the start sound plays before the game scene
		// loads.
		yield return new WaitForSeconds(2f);
		Application.LoadLevel ("2_GameScene");
		yield break;
	}

	public void startPrologue()
	{
		Handheld.PlayFullScreenMovie ("prologue.mp4",Color.black, FullScreenMovieControlMode.CancelOnInput);
	}
	
	public void startStage(Button button)
	{
		MainManager.Instance.setStage(button.Index);
		int chapter = MainManager.Instance.chapter;
		// For chapter 2, stage 3 the global number is 12, which loads only if ClearStage is at
		// least 11. setStage above runs even when loading is refused.
		if( button.Index + (chapter-1) * 9 <= ClearStage + 1 )
		{
			StartCoroutine(StartStage());
		}
	}
	// Update is called once per frame
	public void Update () {
	}
	

	public void Option()
	{
		// Fades chapter select out and the reaction panel in, and turns off OptionBt so it cannot
		// be pressed again while that panel is showing.
		Exit_ctrl.STATE = Exit_ctrl.E_MENU.E_OPTION;
		if( ReactionBt.collider.enabled == false ) ReactionBt.collider.enabled = true;
		
		ChapterTween.from = 1.0f;
		ChapterTween.to= 0;
		ChapterTween.ResetToBeginning();
		ChapterTween.enabled = true;
		
		ReactionTween.from = 0;
		ReactionTween.to = 1.0f;
		ReactionTween.ResetToBeginning();
		ReactionTween.enabled = true;
		
		OptionBt.collider.enabled = false;
		
		lockpanel.lockPanel();
	}
	
	/// <summary>
	/// Reverse of Option: brings chapter select back and turns OptionBt back on.
	/// </summary>
	public void Option_Reaction()
	{	
		Exit_ctrl.STATE = Exit_ctrl.E_MENU.E_CHAPTER;
		
		if( OptionBt.collider.enabled == false ) OptionBt.collider.enabled = true;
		
		ChapterTween.from = 0;
		ChapterTween.to = 1.0f;
		ChapterTween.ResetToBeginning();
		ChapterTween.enabled = true;
		
		ReactionTween.from = 1.0f;
		ReactionTween.to = 0;
		ReactionTween.ResetToBeginning();
		ReactionTween.enabled = true;
		
		ReactionBt.collider.enabled = false;
		
		lockpanel.lockPanel();
	}
	
	public void Scene_Reaction()
	{	
		Exit_ctrl.STATE = Exit_ctrl.E_MENU.E_CHAPTER;
		ChapterTween.from = 0;
		ChapterTween.to = 1.0f;
		ChapterTween.ResetToBeginning();
		ChapterTween.enabled = true;
		
		MainTween.from = 1.0f;
		MainTween.to = 0;
		MainTween.ResetToBeginning();
		MainTween.enabled = true;
		
		lockpanel.lockPanel();
	}
	
	public void Select_Chpater(Chapter chapter)
	{
		MakingRoom(chapter.Index);

	}
	
	public void MakingRoom(int ChapterNum){

		// Chooses a chapter's room: fades chapter select out, sets the chapter in MainManager and
		// shows only that chapter's background.
		Exit_ctrl.STATE = Exit_ctrl.E_MENU.E_ROOM;
		
		ChapterTween.from = 1.0f;
		ChapterTween.to = 0;
		ChapterTween.ResetToBeginning();
		ChapterTween.enabled = true;
		
		MainTween.from = 0;
		MainTween.to = 1.0f;
		MainTween.ResetToBeginning();
		MainTween.enabled = true;
		
		lockpanel.lockPanel();
		
		MainManager.Instance.setChapter( ChapterNum );
		for(int i = 0;i<ChapterBackground.Length; i++)
		{
			if(ChapterBackground[i].GetComponent<ChapterIndex>().Chapter_Index == ChapterNum)
			{
				ChapterBackground[i].transform.parent = LookOb1.transform;
			}
			
			else
			{
				ChapterBackground[i].transform.parent = UnlookOb1.transform;
			}
			
		}

		Debug.Log ("ClearStage : " + ClearStage );

		// Every button is first reset to full opacity and made clickable, so no dimming is left
		// over from another chapter. Buttons without a Button component stay that way.
		for(int i = 0; i < LookRoomBt.Length; i ++){

			LookRoomBt[i].transform.parent = LookOb1.transform;

			UIButton t_btn = LookRoomBt[i].GetComponent<UIButton>();
			t_btn.defaultColor = new Color(1, 1, 1, 1);
			t_btn.hover.a = 1;
			t_btn.pressed.a = 1;
			t_btn.disabledColor.a = 1;
			LookRoomBt[i].collider.enabled = true;
			if( LookRoomBt[i].GetComponent<Button>() == null ) continue;
			// Stages beyond the next playable one are dimmed to alpha 0.3 or 0.33 but keep their
			// collider; startStage's own check is what stops them from loading.
			if( LookRoomBt[i].GetComponent<Button>().Index + (ChapterNum - 1) * 9 > ClearStage + 1 ){
				t_btn.defaultColor = new Color(1, 1, 1, 0.3f);
				t_btn.hover.a = 0.33f;
				t_btn.pressed.a = 0.33f;
				t_btn.disabledColor.a = 0.33f;
			}
		}

	}
}
