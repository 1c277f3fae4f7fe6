using UnityEngine;

public class MasterKeyScript : MonoBehaviour {

	/// <summary>
	/// Jumps progress to chapter 6 and saves it, then reloads the main menu so the new state is
	/// read.
	/// </summary>
	public void OnClickMasterKey() {

		int stage = MainManager.Instance.stage;
		int allStage = MainManager.Instance.AllStage;
		int chapter = MainManager.Instance.chapter;
		// Example: chapter 2, stage 3 gives (2-1)*9+3 = 12.
		int currentStage = (chapter - 1) * 9 + stage;
		int clearStage = MainManager.Instance.ClearStage;
		MainManager.Instance.setChapter (6);
		MainManager.Instance.setClearStage (54);
		MainManager.Instance.setLastPlayedStage (48);
		MainManager.Instance.setStage (9);
		MainManager.Instance.SaveGameData ();
		Application.LoadLevel ("1_MainMenu");
	}

}
