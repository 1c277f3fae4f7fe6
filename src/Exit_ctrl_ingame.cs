/*
 * Handles the Escape key in the game scene, acting on the shared STATE. In game or result mode
 * each press alternately fades the game or result panel out and the exit panel in, then reverses
 * it; in pause mode it fades the pause panel out and returns to the game. STATE and ExitState are
 * static, so other scripts such as PauseButtonCtrl change the mode by writing STATE, and Update
 * acts on it at the next Escape press. Every transition sets a TweenAlpha's from and to, rewinds
 * it and enables it, and the Yes and No colliders are on only while the exit panel is shown.
 */
using UnityEngine;

public class Exit_ctrl_ingame : MonoBehaviour {

	public enum E_STATE {
		E_GAME,
		E_PAUSE,
		E_RESULT
	}

	/// <summary>
	/// Static so other scripts can switch the mode; Awake puts it back to E_GAME whenever this
	/// component wakes.
	/// </summary>
	public static E_STATE STATE;
	
	public GameObject GamePanel;
	public GameObject ExitPanel;
	public GameObject PausePanel;
	public GameObject ResultPanel;

	public GameObject YesButton;
	public GameObject NoButton;

	TweenAlpha ExitTween;
	TweenAlpha GameTween;
	TweenAlpha PauseTween;
	TweenAlpha ResultTween;

	/// <summary>
	/// True while the exit panel is showing; the E_GAME and E_RESULT branches use it to choose
	/// between opening and closing that panel. Being static, it is shared by all instances.
	/// </summary>
	static public bool ExitState = false;

	void Awake()
	{
		STATE = E_STATE.E_GAME;
		// The exit panel starts hidden, so its buttons start unable to take clicks.
		YesButton.collider.enabled = false;
		NoButton.collider.enabled = false;

		ExitTween = ExitPanel.GetComponent<TweenAlpha>();
		GameTween = GamePanel.GetComponent<TweenAlpha>();
		PauseTween = PausePanel.GetComponent<TweenAlpha>();
		ResultTween = ResultPanel.GetComponent<TweenAlpha>();

		ExitTween.to = 1.0f;
		ExitTween.from = 0f;
		ExitTween.duration = 1.0f;
		// Disabled so the exit panel does not fade at start; Update sets the direction before
		// enabling it.
		ExitTween.enabled = false;

	}

	void Update()
	{
		if( STATE == E_STATE.E_GAME )//게임중에 나가기를 누르면 종료 패널이 열림 -> 다시 나가기를 누르면 종료 패널이 닫히고 게임 화면으로 돌아감
		{
			if( Input.GetKeyDown(KeyCode.Escape) && ExitState == false )
			{
				ExitState = true;
				
				GameTween.from = 1.0f;
				GameTween.to = 0.0f;
				// ResetToBeginning rewinds the tween so the new from and to run from the start,
				// even if an earlier fade was only part done.
				GameTween.ResetToBeginning();
				GameTween.enabled = true;
				
				
				ExitTween.from = 0.0f;
				ExitTween.to = 1.0f;
				ExitTween.ResetToBeginning();
				ExitTween.enabled = true;

				YesButton.collider.enabled = true;
				NoButton.collider.enabled = true;
			}
			
			else if( Input.GetKeyDown(KeyCode.Escape) && ExitState == true )
			{
				ExitState = false;
				
				ExitTween.from = 1.0f;
				ExitTween.to = 0.0f;
				ExitTween.ResetToBeginning();
				ExitTween.enabled = true;

				GameTween.from = 0.0f;
				GameTween.to = 1.0f;
				GameTween.ResetToBeginning();
				GameTween.enabled = true;

				YesButton.collider.enabled = false;
				NoButton.collider.enabled = false;
			}
		}

		// These are separate ifs, so their order matters: when this branch sets E_GAME, the E_GAME
		// check above has already run this frame, so the same Escape press does not also open the
		// exit panel.
		if( STATE == E_STATE.E_PAUSE ) //일시정지 상태일떄 게임화면으로 돌아감
		{
			if( Input.GetKeyDown (KeyCode.Escape ) )
			{
				STATE = E_STATE.E_GAME;
				
				GameTween.from = 0f;
				GameTween.to = 1.0f;
				GameTween.ResetToBeginning();
				GameTween.enabled = true;
				
				PauseTween.from = 1.0f;
				PauseTween.to = 0f;
				PauseTween.ResetToBeginning();
				PauseTween.enabled = true;
			}
		}

		if( STATE == E_STATE.E_RESULT ) //결과창에서 나가기 버튼을 누르면 작용됨
		{
			if( Input.GetKeyDown (KeyCode.Escape ) && ExitState == false)
			{
				ExitState = true;

				ResultTween.from = 1.0f;
				ResultTween.to = 0.0f;
				ResultTween.ResetToBeginning();
				ResultTween.enabled = true;
			
				
				ExitTween.from = 0.0f;
				ExitTween.to = 1.0f;
				ExitTween.ResetToBeginning();
				ExitTween.enabled = true;
				
				YesButton.collider.enabled = true;
				NoButton.collider.enabled = true;
			}

			else if( Input.GetKeyDown (KeyCode.Escape ) && ExitState == true )
			{
				ExitState = false;
				
				ResultTween.from = 0.0f;
				ResultTween.to = 1.0f;
				ResultTween.ResetToBeginning();
				ResultTween.enabled = true;
				
				ExitTween.from = 1.0f;
				ExitTween.to = 0.0f;
				ExitTween.ResetToBeginning();
				ExitTween.enabled = true;
				
				YesButton.collider.enabled = false;
				NoButton.collider.enabled = false;
			}
		}
	}

	/// <summary>
	/// Writes the shared STATE; Update reads it at the next Escape press.
	/// </summary>
	public void setState(E_STATE state)
	{
		STATE = state;
	}
}
