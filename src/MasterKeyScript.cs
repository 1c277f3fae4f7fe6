/*
 * Sets saved progress to chapter 6, 54 cleared stages, last played stage 48 and stage 9, saves it
 * and reloads the main menu.
 */
using UnityEngine;

public class MasterKeyScript : MonoBehaviour {

	public void OnClickMasterKey() {

		MainManager.Instance.setChapter (6);
		MainManager.Instance.setClearStage (54);
		MainManager.Instance.setLastPlayedStage (48);
		MainManager.Instance.setStage (9);
		MainManager.Instance.SaveGameData ();
		Application.LoadLevel ("1_MainMenu");
	}

}
