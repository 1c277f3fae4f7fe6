/*
 * Shows a tutorial sprite at the start of some stages and holds back gameplay until the first
 * mouse press. Start picks a sprite name from the chapter and stage. If nothing matches, the
 * sprite fades out in 0.1 seconds and the game starts at once. Otherwise Update waits for a press,
 * fades this sprite out over 1 second and fades gameMain in over 2.5 seconds. GameStarted is
 * called when that fade-in ends. stageStartTouch makes sure the press is handled only once.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

    bool stageStartTouch;

    GameManager gm;
    TweenAlpha ta;

    string[] tutorialSpriteName = new string[9];

    UISprite uis;

    public TweenAlpha gameMain;
    
	// Use this for initialization
	void Start () {
		gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        ta = gameObject.GetComponent<TweenAlpha>();
        uis = gameObject.GetComponent<UISprite>();

		int _stage = MainManager.Instance.stage;
        int _chapter = MainManager.Instance.chapter;

        tutorialSpriteName[0] = "cha1_1";
        tutorialSpriteName[1] = "cha1_2";

        tutorialSpriteName[2] = "cha2_1";
        tutorialSpriteName[3] = "cha2_2";

        tutorialSpriteName[4] = "cha3";

        tutorialSpriteName[5] = "cha4_1";
        tutorialSpriteName[6] = "cha4_2";

        tutorialSpriteName[7] = "cha5_1";
        tutorialSpriteName[8] = "cha5_2";

        Debug.Log("!! _chapter : " + _chapter);
        Debug.Log("!! _stage : " + _stage);
        
        transform.localPosition = new Vector3(0, 0, 0);
        // An empty name is kept when no case matches, for example chapter 1, stage 2.
        uis.spriteName = string.Empty;

        switch (_chapter) 
        {
            case 1:
                if (_stage == 1)
                {
                    uis.spriteName = "cha1_1";
                }
                if (_stage == 3)
                {
                    uis.spriteName = "cha1_2";
                }
                break;

			case 2:
                if (_stage == 1)
                {
                    uis.spriteName = "cha2_1";
                }
                if (_stage == 3)
                {
                    uis.spriteName = "cha2_2";
                }
                break;

			case 3:
				if (_stage == 1)
                {
                    uis.spriteName = "cha3";
                }
				break;

			// Chapter 4 uses the cha5 sprite names and chapter 5 uses the cha4 names.
			case 4:
				if (_stage == 1)
                {
                    uis.spriteName = "cha5_1";
                }
				if (_stage == 2)
                {
                    uis.spriteName = "cha5_2";
                }
				break;

			case 5:
				if (_stage == 1)
                {
                    uis.spriteName = "cha4_1";
                }
				if (_stage == 2)
                {
                    uis.spriteName = "cha4_2";
                }
				break;

            default:
                break;
        }

        Debug.Log("uis.spriteName : " + uis.spriteName);
        // Every name assigned above is in this array and the empty name is not, so stateTutorial
        // is true exactly when a case matched.
        foreach (string st in tutorialSpriteName)
        {
            if (st == uis.spriteName)
            {
                Debug.Log("uis.spriteName : " + uis.spriteName);
                stateTutorial = true; 
                break;
            }
         
        }

        if (stateTutorial == false)
        {
            Debug.Log("not tutorial");
            startGame();
        }
	}


    void startGame()
    {
        // Setting the flag stops Update from starting the tutorial fade later.
        stageStartTouch = true;
        ta.from = 1;
        ta.to = 0;
        ta.duration = 0.1f;
        ta.ResetToBeginning();
        ta.enabled = true;

        gm.GameStarted();
    }
	
    bool stateTutorial;

	// Update is called once per frame
	void Update () {
        // Only the first press counts, because the flag is set at once.
        if (Input.GetMouseButtonDown(0) && !stageStartTouch)
        {
            stageStartTouch = true;
            ta.from = 1;
            ta.to = 0;
            ta.duration = 1f;
            ta.ResetToBeginning();
            ta.enabled = true;

            gameMain.from = 0;
            gameMain.to = 1;
            gameMain.duration =2.5f;
            gameMain.ResetToBeginning();
            gameMain.enabled = true;
            // GameStarted is delayed until gameMain has finished fading in.
            gameMain.AddOnFinished(new EventDelegate(delegate ()
            {
                gm.GameStarted();
            }));
        }
	}
}
