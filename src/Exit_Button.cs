/*
 * Handles the yes and no buttons of the exit panel, both in the menu and in game. Yes quits the
 * application and YesInGame loads the main menu. Both No variants fade the exit panel out and the
 * main panel in. Each handler other than Yes disables both button colliders and updates the static
 * exit flag it uses.
 */
using UnityEngine;

public class Exit_Button : MonoBehaviour {

	public GameObject ExitPanel;
	public GameObject MainPanel;

	public GameObject YesButton;
	public GameObject NoButton;

	TweenAlpha ExitTween;
	TweenAlpha MainTween;
	// Use this for initialization
	void Awake () {
		ExitTween = ExitPanel.GetComponent <TweenAlpha> (); 
		MainTween = MainPanel.GetComponent <TweenAlpha> (); 
	}

	public void Yes()
	{
		Debug.Log ("종료합니다.");
		Application.Quit();
	}
	
	public void No()
	{

		ExitTween.from = 1;
		ExitTween.to = 0;
		ExitTween.ResetToBeginning ();
		ExitTween.enabled = true;

		// In the menu a true flag means the dialog is closed, so the next Escape in Exit_ctrl
		// opens it again.
		Exit_ctrl.ExitState = true;
		MainTween.from = 0;
		MainTween.to = 1;
		MainTween.ResetToBeginning ();
		MainTween.enabled = true;

		YesButton.collider.enabled = false;
		NoButton.collider.enabled = false;

	}

	public void NoInGame()
	{
		
		ExitTween.from = 1;
		ExitTween.to = 0;
		ExitTween.ResetToBeginning ();
		ExitTween.enabled = true;
		
		Exit_ctrl_ingame.ExitState = false;
		MainTween.from = 0;
		MainTween.to = 1;
		MainTween.ResetToBeginning ();
		MainTween.enabled = true;

		YesButton.collider.enabled = false;
		NoButton.collider.enabled = false;
	}

	public void YesInGame()
	{
		Exit_ctrl_ingame.ExitState = false;
		YesButton.collider.enabled = false;
		NoButton.collider.enabled = false;
		Application.LoadLevel("1_MainMenu");
	}
}
