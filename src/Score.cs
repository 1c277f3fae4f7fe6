/*
 * Shows a stage button's rating from MainManager.score and hides it for stages past the next
 * playable one, checking every 10 frames.
 */
using UnityEngine;

public class Score : MonoBehaviour {

	UISprite uisprite;

	int chapter;
	int clearStage;
	int index;

	int count = 0;
		
	// Use this for initialization
	void Start () {
		uisprite = gameObject.GetComponent<UISprite>();
		index = transform.parent.GetComponent<Button>().Index;
		// ClearStage is read once here, so later changes are not seen.
		clearStage = MainManager.Instance.ClearStage;
	}
	
	// Update is called once per frame
	void Update () {
		chapter = MainManager.Instance.chapter;

		if((count = (count + 1) % 10) == 0){
			int stageNumber = (chapter - 1)*9 + index;

			// For chapter 2 and index 4 the stage number is 13, so the rating shows only if
			// clearStage is at least 12.
			if(clearStage < (stageNumber - 1)){
				uisprite.enabled = false;
			}else{
				switch(MainManager.Instance.score[chapter - 1, index - 1]){
				// Scores 0 and 1 both show score1; any other value keeps the current sprite.
				case 0:
				case 1:
					uisprite.spriteName = "score1";
					break;
				case 2:
					uisprite.spriteName = "score2";
					break;
				case 3:
					uisprite.spriteName = "score3";
					break;
				default:
					break;
				}//switch()
				uisprite.enabled = true;
			}//if
		}//if
	}
}
