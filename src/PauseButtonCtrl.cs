/*
 * Handlers for the pause UI. ClickPause and Resume write Exit_ctrl_ingame.STATE and cross-fade the
 * game and pause panels, while MainMenu and Retry load scenes. Because STATE is shared,
 * Exit_ctrl_ingame's Escape handling follows the mode set here.
 */
using UnityEngine;

public class PauseButtonCtrl : MonoBehaviour {

	public GameObject PauseButton;

	public GameObject _GameObject;
	public GameObject _PuaseMenu;

	public TweenAlpha _GameObjectTween;
	public TweenAlpha _PauseMenuTween;

	void Awake()
	{
		// Overwrites any tweens set in the inspector with those found on the two objects.
		_GameObjectTween = _GameObject.GetComponent<TweenAlpha>();
		_PauseMenuTween = _PuaseMenu.GetComponent<TweenAlpha>();

		_GameObjectTween.enabled = false;
		
		_PauseMenuTween.from = 0f;
		_PauseMenuTween.to = 1.0f;
		_PauseMenuTween.duration = 1.0f;
		_PauseMenuTween.enabled = false;
	}

	public void ClickPause()
	{
		// E_PAUSE makes Exit_ctrl_ingame treat Escape as a return to the game, matching Resume.
		Exit_ctrl_ingame.STATE = Exit_ctrl_ingame.E_STATE.E_PAUSE;

		_GameObjectTween.from = 1.0f;
		_GameObjectTween.to = 0f;
		_GameObjectTween.ResetToBeginning();
		_GameObjectTween.enabled = true;

		_PauseMenuTween.from = 0f;
		_PauseMenuTween.to = 1.0f;
		_PauseMenuTween.ResetToBeginning();
		_PauseMenuTween.enabled = true;
	}

	public void Resume()
	{
		Exit_ctrl_ingame.STATE = Exit_ctrl_ingame.E_STATE.E_GAME;

		_GameObjectTween.from = 0f;
		_GameObjectTween.to = 1.0f;
		_GameObjectTween.ResetToBeginning();
		_GameObjectTween.enabled = true;

		_PauseMenuTween.from = 1.0f;
		_PauseMenuTween.to = 0f;
		_PauseMenuTween.ResetToBeginning();
		_PauseMenuTween.enabled = true;
	}

	public void MainMenu()
	{
		Application.LoadLevel ("1_MainMenu");
	}
	
	public void Retry()
	{
		Application.LoadLevel ("2_GameScene");
	}
}
