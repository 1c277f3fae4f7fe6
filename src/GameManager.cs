/*
 * Runs one puzzle stage of a sliding-room game: the player drags rooms across a grid, and the
 * characters inside step between rooms whose openings meet. Awake and Start wire up tweens, data
 * and scene objects. dragEndEvent checks each drag, slides the room (plus its linked partner and
 * the key fox when rules allow), and its completion callbacks run characterAnimationEvent and its
 * variants to resolve walks, attacks and key-fox pickups. mFrom/mTo and the key-fox cover fields
 * are shared between the drag code and those callbacks, so a callback reads whatever the last move
 * left there. Portal moves pass through Update as a two-step flag sequence, and stage results feed
 * incrementStage and the ad flow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GoogleMobileAds.Api;

public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Counts finished main-room moves; it is only incremented, by MoveBoxEndCallbackEvent, once
	/// each primary move completes.
	/// </summary>
	public int DragCount;
    public GameObject Result_Panel;
    public GameObject Main_Panel;
    /// <summary>
    /// Cached in Awake from Result_Panel and Main_Panel; exitCharacter and NextStageButton reset
    /// from/to and restart these tweens for each fade.
    /// </summary>
    private TweenAlpha Result_Tween;
    private TweenAlpha Main_Tween;
	
	public Camera mCamera;
	public TextMesh _TimerText;
    public TextMesh _ConsoleText;
	/// <summary>
	/// Temporary carrier for the dragged room: transferObject moves the room onto it, moveAtoB
	/// animates it, and the callback hands the content to the destination cover.
	/// </summary>
	public MoveBoxScript moveBox;   //Drag 기능을 할 Script
    /// <summary>
    /// Carrier for the linked partner of a dragged room, moved in parallel with moveBox on the same
    /// direction.
    /// </summary>
    public MoveBoxScript moveBox2;
    /// <summary>
    /// Carrier for the linked partner of the key fox's room when the fox is dragged along with the
    /// player.
    /// </summary>
    public MoveBoxScript moveLinkFox; //KeyFox
    public MoveLinkBoxScript moveLinkBox;
    /// <summary>
    /// Carrier for the key fox's own room in keyFoxMoveStart.
    /// </summary>
    public MoveKeyFoxBoxScript moveBox_keyFox;  //Drag 기능을 할 Script
    public KeyFox keyFoxObject;
	/// <summary>
	/// Grid cells in row-major order, where a cell's index is its array position; getBox steps by 1
	/// horizontally and by information.column vertically, and linked targets are indices into this
	/// array.
	/// </summary>
	public BoxObjectCover[] boxes;    // Box 배열
    /// <summary>
    /// Filled in Start only when a portal clone exists; every portal routine reads elements 0 and
    /// 1, so it assumes exactly two portals.
    /// </summary>
    GameObject[] portalGameObjects;
    public bool stateMonsterAttack = false;
    public bool stateStageClearAnimation;

	TileGenerator tg;
	DataManager dManager;
	
	public GMInformation mInformation;
	private int column;
	private int row;

	private MouseEventData mMouseEvent;
	/// <summary>
	/// Repeated clicks on the same cell extend the stored event through addTime instead of
	/// replacing it; a click on a different cell, or the first click, replaces the stored event.
	/// </summary>
	public MouseEventData mouseEvent
	{
		set 
		{
			if(mMouseEvent == null)
			{
				mMouseEvent = value;
			}
			else if(mMouseEvent.beforeClick.index == value.beforeClick.index)
			{
				mMouseEvent.addTime();
			}
			else {
				mMouseEvent = value;
			}
		}
		get { return mMouseEvent;}
	}

	/// <summary>
	/// Exposes the DataManager created in Awake, logging and returning null if it has not been
	/// created yet.
	/// </summary>
	public DataManager dataManager
	{
		get 
		{ 
			if(dManager == null) 
			{
				Debug.Log("");
				return null;
			}
			else 
			{
				return dManager;
			}
		}
	}

	public GMInformation information
	{
		get { return mInformation; }
	}

    public PlayerObject playerObj;
    public GameObject background;
    /// <summary>
    /// The three portal flags form a sequence: startPortal sets charInPortal and charMovePortalEnd,
    /// Update turns charInPortal into charMovePortal on the next frame, and the teleport clears
    /// charMovePortalEnd, which LockEvent uses to block dragging in between.
    /// </summary>
    bool charInPortal = false;
    bool charMovePortal = false;
    bool charMovePortalEnd = false;
    /// <summary>
    /// Source and destination portal cells of the pending teleport, set by charInPortalFunction and
    /// checkCharMove_fromPortal_toPortal and read in Update.
    /// </summary>
    BoxObjectCover portalCover_charIn;
    BoxObjectCover portalCover_charMoveTo;
    
    bool gameStarted = false;
    public bool keyFoxInGame = false;

    private SubtitleManager subtitleManager;

    GoogleMobileAds.Api.InterstitialAd interstitial;
    GameObject UIRoot;
    GameObject credit;

    /// <summary>
    /// Both tweens are configured and left disabled so nothing fades until exitCharacter enables
    /// them; the result panel starts set to fade out and the main panel to fade in.
    /// </summary>
    void Awake()
    {
        Result_Tween = Result_Panel.GetComponent<TweenAlpha>();
        Result_Tween.from = 1f;
        Result_Tween.to = 0f;
        Result_Tween.duration = 1f;
        Result_Tween.enabled = false;

        Main_Tween = Main_Panel.GetComponent<TweenAlpha>();
        Main_Tween.from = 0f;
        Main_Tween.to = 1f;
        Main_Tween.duration = 1f;
        Main_Tween.enabled = false;

        dManager = new DataManager();

		// The tile generator is initialised before anything else reads the grid, and the current
		// stage is then saved as last played, so reopening the game resumes here even before the
		// stage is cleared.
		tg = GameObject.Find("TileGenerator").GetComponent("TileGenerator") as TileGenerator;
        mInformation = this.GetComponent("GMInformation") as GMInformation;

		// 초기화작업
		tg.Init();

        updateMainManager();
        Debug.Log("----------------------- Awake : GameManager Loaded ---------------------");

        // Chapters 1 to 6 each pick a background sprite name; any other chapter value leaves the
        // sprite as it was authored.
        if (MainManager.Instance.chapter == 1)
        {
            background.GetComponent<UISprite>().spriteName = "c1";
        }
        else if (MainManager.Instance.chapter == 2)
        {
            background.GetComponent<UISprite>().spriteName = "c2";
        }
        else if (MainManager.Instance.chapter == 3)
        {
            background.GetComponent<UISprite>().spriteName = "c3";
        }
        else if (MainManager.Instance.chapter == 4)
        {
            background.GetComponent<UISprite>().spriteName = "c4";
        }
        else if (MainManager.Instance.chapter == 5)
        {
            background.GetComponent<UISprite>().spriteName = "c5";

        }
        else if (MainManager.Instance.chapter == 6)
        {
            background.GetComponent<UISprite>().spriteName = "c6";
        }
    }

    /// <summary>
    /// Records the current stage as the last played one and saves immediately, so the record
    /// survives a quit mid-stage.
    /// </summary>
    private void updateMainManager()
    {
        MainManager.Instance.setLastPlayedStage(MainManager.Instance.stage);
        MainManager.Instance.SaveGameData();
    }
    // Use this for initialization
	void Start () {
        // Runs after every Awake, so scene objects created during Awake, such as the tile
        // generator's clones, can be found by name here.
        subtitleManager = GameObject.Find("SubtitleManager").gameObject.GetComponent<SubtitleManager>();

        credit = GameObject.Find("Credit Root").gameObject;
        // The credit root is hidden at start and shown only by showEpilogue.
        credit.SetActive(false);
        UIRoot = GameObject.Find("UI Root").gameObject;

        Debug.Log("----------------------- Start : GameManager Loaded ---------------------");
        Debug.Log("GameManager : MainManager-LanguageInt : " + MainManager.Instance.language );

        //Find keyFox and Portal Gameobject::: Need remap if they doesn't exist
        if (GameObject.Find("KeyFox(Clone)") != null)
        {
            // The key fox is detected by its clone name, so keyFoxInGame and keyFoxObject stay
            // unset on stages that spawn no fox, and every key-fox branch later re-checks the
            // name.
            keyFoxInGame = true;
            keyFoxObject = GameObject.Find("KeyFox(Clone)").GetComponent<KeyFox>();
        }
        if (GameObject.Find("Portal(Clone)") != null)
        {
            portalGameObjects = GameObject.FindGameObjectsWithTag("portal");
            // Only logs when the portal count is not two; the array is still kept, and later code
            // indexes elements 0 and 1.
            if (portalGameObjects.Length != 2)
            {
                Debug.Log("!!!!!!!!!!!!!!!the number of portal is not 2 !!!!!!!!!!!!!!!!!!!! need remap !!!!!");
            }
            
        }

	}

    /// <summary>
    /// Converting charInPortal into charMovePortal takes one frame, and the teleport then waits
    /// until portal 0's sprite animation reaches frame 5 or later, so the character jumps
    /// mid-animation rather than at its start.
    /// </summary>
    private void Update()
    {
        //charInPortal -> setTransform to other portal position
        if (charInPortal == true)
        {
            charInPortal = false;
            charMovePortal = true;
        }
        // Only portal 0's frame is checked, on the basis that startPortal starts both portal
        // animations together.
        if (charMovePortal == true && portalGameObjects[0].GetComponent<Portal>().sprite.currentFrame >=5) //charMove move between Portal
        {
            charMovePortal = false;
            charMove_fromPortal_toPortal(portalCover_charIn, portalCover_charMoveTo);
        }
    }

    public bool isStarted
    {
        get { return gameStarted; }
    }

    /// <summary>
    /// The player is taken from the grid's parent object, and gameStarted becomes true only when
    /// the start animation's callback fires, so LockEvent keeps blocking drags until then.
    /// </summary>
    public void GameStarted()
    {
        Debug.Log("GAME STARTED");
        playerObj = boxes[0].transform.parent.GetComponentInChildren<PlayerObject>();
        // A MissingReferenceException from the start animation is caught and ignored, leaving
        // gameStarted false.
        try
        {
            playerObj.charStartAnimation(new EventDelegate(delegate
            {
                gameStarted = true;
            }));
        }
        catch (MissingReferenceException)
        {
        }
    }

    public void restart () {
        Application.LoadLevel("2_GameScene");
    }
    /// <summary>
    /// Random.Range(0, 100) yields 0 to 99, so values below 10 give a 10 percent chance of an
    /// interstitial; every other roll reloads the game scene at once.
    /// </summary>
    public void activeAd()
    {
        int randomNumber = UnityEngine.Random.Range(0, 100);

        if (randomNumber < 10)
        {
            string adUnitId = "YOUR_AD_UNIT_ID";
            // Each handler is attached before LoadAd, so loading, failure and closing are all
            // handled; the scene reloads on failure or closing, which keeps play from stalling on
            // an ad.
            this.interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);

            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder().Build();

            // Called when an ad request has successfully loaded.
            this.interstitial.AdLoaded += HandleInterstitialLoaded;
            // Called when an ad request failed to load.
            this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
            // Called when an ad is shown.
            this.interstitial.AdOpened += HandleInterstitialOpened;
            // Called when the ad is closing.
            this.interstitial.AdClosing += HandleInterstitialClosing;
            // Called when the ad is closed.
            this.interstitial.AdClosed += HandleInterstitialClosed;
            // Called when the ad click caused the user to leave the application.
            this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

            // Load the interstitial with the request.
            this.interstitial.LoadAd(request);
        }
        else
        {
            Application.LoadLevel("2_GameScene");
        }
    }

    /// <summary>
    /// Shows the ad as soon as it has loaded; the scene reload waits for HandleInterstitialClosing.
    /// </summary>
    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
        interstitial.Show();
    }

    /// <summary>
    /// A failed ad load still continues to the next stage by reloading the game scene.
    /// </summary>
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
        Application.LoadLevel("2_GameScene");
    }

    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    /// <summary>
    /// The scene reload happens on closing rather than on closed, and HandleInterstitialClosed only
    /// logs.
    /// </summary>
    void HandleInterstitialClosing(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
        Application.LoadLevel("2_GameScene");
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    /// <summary>
    /// Game over reloads the same game scene, which replays the stage currently stored in
    /// MainManager.
    /// </summary>
    public void gameOver()
    {
        Debug.Log("Game Over");
        Application.LoadLevel("2_GameScene");
    }

    public void hideEpilogue()
    {
        credit.SetActive(false);
    }

    /// <summary>
    /// Hides the whole game UI root before showing the credits; hideEpilogue re-hides the credits
    /// but does not reactivate the UI root.
    /// </summary>
    public void showEpilogue()
    {
        UIRoot.SetActive(false);
        credit.SetActive(true);
    }

    /// <summary>
    /// Switches the exit controller into its result state and disables the Exit script so it cannot
    /// trigger again during the cross-fade.
    /// </summary>
    public void exitCharacter()
    {
        Debug.Log("exit Character");

        Exit_ctrl_ingame controler = GameObject.Find("Exit_Controler").GetComponent<Exit_ctrl_ingame>();
        controler.setState(Exit_ctrl_ingame.E_STATE.E_RESULT);
        Exit exitScript = GameObject.Find("Exit(Clone)").GetComponent<Exit>();
        exitScript.enabled = false;

        // ResetToBeginning is needed before enabling, because the tweens may already have played
        // once and would otherwise stay at their end value.
        Main_Tween.from = 1f;
        Main_Tween.to = 0f;
        Main_Tween.ResetToBeginning();
        Main_Tween.enabled = true;
        Result_Tween.from = 0f;
        Result_Tween.to = 1f;
        Result_Tween.ResetToBeginning();
        Result_Tween.enabled = true;


    }

    /// <summary>
    /// Fades the result panel back out, then hands over to the subtitle manager's end scene.
    /// </summary>
    public void NextStageButton()
    {
        Result_Tween.from = 1f;
        Result_Tween.to = 0f;
        Result_Tween.ResetToBeginning();
        Result_Tween.enabled = true;
        subtitleManager.ShowEndScene();
    }

    public void goMainMenu()
    {
        Application.LoadLevel("1_MainMenu");
    }

    /// <summary>
    /// Advances the saved progress after a clear; stages run 1 to 9 per chapter, so the global
    /// number is (chapter - 1) * 9 + stage, e.g. chapter 3 stage 4 gives 18 + 4 = 22.
    /// </summary>
    public void incrementStage()
    {
        Debug.Log("stageClear");
		
		int stage = MainManager.Instance.stage;
        //all stage
        int allStage = MainManager.Instance.AllStage;
        //chapter
        int chapter = MainManager.Instance.chapter;
        //Get Total stageNumber
        int totalStageNumber = ((chapter - 1) * 9) + stage;
        //Clear Stage
        int clearStage = MainManager.Instance.ClearStage;

        // Chapter 6 stage 8 sums the 9 by 9 score table; only with 149 or more points does it
        // unlock stage 9 and record the clear, and the epilogue is shown either way.
        if (chapter == 6 && stage == 8)
        {
            int[,] score = MainManager.Instance.score;
            int scorePoints = 0;
            for (int c = 0; c < 9; c++)
            {
                for (int i = 0; i < 9; i++)
                {
                    scorePoints += score[c, i];
                }
            }
            Debug.Log("scorePoints"+scorePoints);
            if (scorePoints >= 149)
            {
                MainManager.Instance.setStage(stage + 1);
                // ClearStage only grows: with clearStage 21 and totalStageNumber 22, 22 >= 22 so
                // it becomes 22, while replaying stage 20 leaves it at 21.
                if (totalStageNumber >= (clearStage + 1)) MainManager.Instance.setClearStage(totalStageNumber);
                MainManager.Instance.SaveGameData();
            }
            showEpilogue();
        }
        else if (totalStageNumber >= allStage)
        {
            Debug.Log("stage All Clear");
            Application.LoadLevel("1_MainMenu");
        }
        else
        {
            //stage
            if ((stage + 1) > 9)
            {
                MainManager.Instance.setStage(1);
                MainManager.Instance.setChapter((chapter + 1));
            }
            else
            {
                MainManager.Instance.setStage( (stage+1) );
            }
            if (totalStageNumber >= (clearStage + 1)) MainManager.Instance.setClearStage(totalStageNumber);

            MainManager.Instance.SaveGameData();


            // Progress is saved before activeAd, because every ad path ends by reloading the game
            // scene, which then plays the newly stored stage.
            activeAd();
        }
    }

	/// <summary>
	/// Shared move endpoints: dragEndEvent sets them for the drag, and the character animation
	/// events overwrite them with the character's own endpoints, so after any callback they
	/// describe the last character move.
	/// </summary>
	BoxObjectCover mFrom 	 = null;
    BoxObjectCover mTo 		 = null;
    BoxObjectCover mFrom_link = null;
    BoxObjectCover mTo_link = null;
    BoxObjectCover KeyFox_LinkFrom = null;
    BoxObjectCover KeyFox_LinkTo = null;
    BoxObjectCover KeyFox_To = null;
    BoxObjectCover KeyFox_From = null;
    BoxObjectCover mFrom_KeyFox = null;
    BoxObjectCover mTo_KeyFox = null;

	public BoxObjectCover getFrom() {
		return mFrom;
	}

	public BoxObjectCover getTo() {
		return mTo;
	}

    public BoxObjectCover getFrom_keyFox()
    {
        return mFrom_KeyFox;
    }

    public BoxObjectCover getTo_keyFox()
    {
        return mTo_KeyFox;
    }

    /// <summary>
    /// Waits 0.01 seconds after the room move callback before resolving character movement, giving
    /// the transferred room a moment to settle in its new cell.
    /// </summary>
    public IEnumerator KeepTime() {
        yield return new WaitForSeconds(0.01f);
        MoveBoxEndCallbackEvent();
    }

    /// <summary>
    /// Cell currently holding the key fox, refreshed from keyFoxObject each time a drag involves
    /// the fox.
    /// </summary>
    BoxObjectCover keyFoxBoxObjectCoverScript;
    BoxObjectCover playerObjBoxObjectCoverScript;
    /// <summary>
    /// 드래그 시작
    /// 드래그
    /// 드래그 끝났을 떄 호출.
    /// </summary>
    public bool showKeyFoxMoveWithPlayer = false;
    OneWay oneWayBox;
	/// <summary>
	/// Handles a finished drag of a room in a direction. Guards run first: sticky or cloud rooms
	/// (including a linked partner), LockEvent, a key-fox room and one-way rooms all abort. The
	/// linked and unlinked cases then check their destinations, slide the room or pair, optionally
	/// push the key fox along with the player, and chain into the character animation callbacks.
	/// </summary>
	public void dragEndEvent(BoxObjectCover __gameObject, int direction) {
        // A room that is sticky or under a cloud cannot be dragged, and neither can a room whose
        // linked partner is.
        if (checkRoomStickedAndCloud(__gameObject)) return;
        if (checkLinkBox(__gameObject) && checkRoomStickedAndCloud(getLinkBox(__gameObject))) return;
        if (LockEvent()) return;
        // The key fox's own room cannot be dragged directly; it only moves when pushed alongside
        // the player.
        if (__gameObject.character is KeyFox) return;
        if (!checkOneWayBoxMovable(__gameObject,direction)) return;
        mFrom = __gameObject;
        // getBox returns null at the grid edge, which makes the unlinked path do nothing and the
        // linked path skip entirely.
        mTo = getBox(__gameObject, direction);
        if(checkLinkBox(__gameObject)) {
            mFrom_link = getLinkBox(__gameObject);
            mTo_link = getBox(mFrom_link, direction);
        }
        else mFrom_link = mTo_link = null;
        
        // Either destination, or the partner itself, being sticky or clouded cancels the whole
        // move, so a linked pair never moves halfway.
        if (mTo != null && checkRoomStickedAndCloud(mTo)) return;
        if (mFrom_link != null && checkRoomStickedAndCloud(mFrom_link)) return;
        if (mTo_link != null && checkRoomStickedAndCloud(mTo_link)) return;


        if (!checkLinkBox(__gameObject))
        {
            if (mTo != null) //칸일 때
            {
                // When the dragged room does not hold the player, or no key fox exists, the
                // destination must hold no BoxObject, so a room only slides into an empty cell.
                if (!(mFrom.character is Player))
                {
                    if (mTo.GetComponentInChildren<BoxObject>() != null) return;
                    if (checkRoomStickedAndCloud(mFrom)) return;
                    if (checkRoomStickedAndCloud(mTo)) return;
                } else if (GameObject.Find("KeyFox(Clone)") == null) {
                    if (mTo.GetComponentInChildren<BoxObject>() != null) return;
                    if (checkRoomStickedAndCloud(mFrom)) return;
                    if (checkRoomStickedAndCloud(mTo)) return;
                }
#region keyFoxFindScript
                else
                {
                    // With a key fox present and the player being dragged, the destination may
                    // hold a room only when that room is the fox's own (or its linked partner) and
                    // the fox can itself be pushed one step further.
                    keyFoxBoxObjectCoverScript = keyFoxObject.boxObjectCoverScript_keyFoxInBox;

                    //link x
                    //keyfox 갈수 있는 조건 
                    //1. mTo = emptyBoss =>keyFox move && mFrom여기는 와야한다.
                    //2. mTo = keyFoxBox => keyFox move
                    //3. mTo = keyFox => keyFox move
                    //4. mTo = playerObj => keyFox move

                    //link o
                    //5. mTo = emptyBoss => keyFox move && mFrom여기는 와야한다.
                    //6. mTo = emptyBoss => mTo_link = keyFoxBox || keyFox => keyFox move하고 linked
                    //7. mTo = keyFoxBox || keyFox => mTo_link = emptyBoss => (mFrom) || (mFrom_link) 이여기는 와야한다.

                    // 1(mTo = BoxObject)_link x, keyFox touch전 check (mFrom != keyFox) && (mTo = keyFoxBox || keyFox) return;

                    if (mTo.GetComponentInChildren<BoxObject>() != null) //cond=1
                    {
                        if (keyFoxBoxObjectCoverScript.GetComponentInChildren<linked>() == null) //x-link
                        {
                            if (mTo.index != keyFoxBoxObjectCoverScript.index) return; //cond=2
                            if (getBox(keyFoxBoxObjectCoverScript, direction) == null) return; //cond=3.1
                            if (getBox(keyFoxBoxObjectCoverScript, direction).GetComponentInChildren<BoxObject>() != null) return; //cond=3.2
                        }
                        else //o-link
                        {
                            if (mTo.index != keyFoxBoxObjectCoverScript.index && mTo.index != getLinkBox(keyFoxBoxObjectCoverScript).index) return; //cond=5
                            if (mTo.index == keyFoxBoxObjectCoverScript.index || mTo.index == getLinkBox(keyFoxBoxObjectCoverScript).index)
                            {
                                if (getBox(keyFoxBoxObjectCoverScript, direction) == null || getBox(getLinkBox(keyFoxBoxObjectCoverScript), direction) ==null) return;
                                if (mTo.index == keyFoxBoxObjectCoverScript.index && getBox(keyFoxBoxObjectCoverScript, direction).index == getLinkBox(keyFoxBoxObjectCoverScript).index && getBox(getLinkBox(keyFoxBoxObjectCoverScript), direction).GetComponentInChildren<BoxObject>() != null) return;//cond=6
                                if (mTo.index == getLinkBox(keyFoxBoxObjectCoverScript).index && getBox((getLinkBox(keyFoxBoxObjectCoverScript)), direction).index == keyFoxBoxObjectCoverScript.index && getBox(keyFoxBoxObjectCoverScript, direction).GetComponentInChildren<BoxObject>() != null) return;//cond=7
                            }
                        }
                    }
                }
#endregion
                // The room is moved onto the carrier, animated, and handed to the destination in
                // the callback; KeepTime then resolves character movement after the short delay.
                moveBox.transferObject(mFrom);
                moveBox.moveAtoB(mFrom, mTo, new EventDelegate(delegate
                {
                    mTo.transferObject(moveBox);
                    StartCoroutine(KeepTime());
                }));

                //keyfoxCode
                GetComponent<AudioSource>().Play();
                showKeyFoxMoveWithPlayer = false;
                // The key fox follows only when the carrier now holds the player and a fox cell is
                // known; an unlinked fox room moves alone through keyFoxMoveStart.
                if (moveBox.character is PlayerObject && GameObject.Find("KeyFox(Clone)") != null && keyFoxBoxObjectCoverScript != null)
                {
                    if (keyFoxBoxObjectCoverScript.GetComponentInChildren<linked>() == null)
                        keyFoxMoveStart(keyFoxBoxObjectCoverScript, direction);
                    else if (keyFoxBoxObjectCoverScript.GetComponentInChildren<linked>() != null)
                    {
                        // A linked fox room needs both its cell and its partner's cell to have a
                        // destination in the drag direction, because both rooms move together.
                        KeyFox_From = keyFoxBoxObjectCoverScript;
                        KeyFox_To = getBox(keyFoxBoxObjectCoverScript, direction);
                        KeyFox_LinkFrom = getLinkBox(keyFoxBoxObjectCoverScript);
                        KeyFox_LinkTo = getBox(KeyFox_LinkFrom, direction);

                        if (KeyFox_To != null && KeyFox_LinkTo != null)
                        {
                            // Both destinations holding rooms blocks the fox pair; one holding a
                            // room is allowed only if that room is the other half of the same
                            // pair, checked by comparing link targets.
                            if (KeyFox_To.GetComponentInChildren<BoxObject>() != null && KeyFox_LinkTo.GetComponentInChildren<BoxObject>() != null) return;//링캔무
                            if (checkRoomStickedAndCloud(KeyFox_To) || checkRoomStickedAndCloud(KeyFox_LinkTo)) return;//링잠=>
                            if (checkRoomStickedAndCloud(KeyFox_From) || checkRoomStickedAndCloud(KeyFox_LinkFrom)) return;//From잠

                            if (KeyFox_To.GetComponentInChildren<BoxObject>() != null && KeyFox_LinkTo.GetComponentInChildren<BoxObject>() == null)
                            {//링없(링있)=>
                                if (KeyFox_To.GetComponentInChildren<linked>() == null) return;//to의 링x
                                if (KeyFox_To.GetComponentInChildren<linked>().getTarget() != KeyFox_LinkFrom.GetComponentInChildren<linked>().getTarget()) return;
                            }
                            else if (KeyFox_To.GetComponentInChildren<BoxObject>() == null && KeyFox_LinkTo.GetComponentInChildren<BoxObject>() != null)
                            {//링있()=>
                                if (KeyFox_LinkTo.GetComponentInChildren<linked>() == null) return;
                                if (KeyFox_LinkTo.GetComponentInChildren<linked>().getTarget() != KeyFox_From.GetComponentInChildren<linked>().getTarget()) return;
                            }

                            //fromLInk TargetInToTarget
                            linked to_fromLink = KeyFox_From.GetComponentInChildren<linked>();
                            // Each link stores the index of its partner, so after the pair moves
                            // the targets shift by the same step: down adds the column count, up
                            // subtracts it, and right or left add or subtract 1, e.g. with 5
                            // columns a target of 7 moved down becomes 12.
                            linked to_LinkFromLink = KeyFox_LinkFrom.GetComponentInChildren<linked>();
                            switch ((gDirection)direction)
                            {
                                case gDirection.down:
                                    to_fromLink.setTarget(to_fromLink.getTarget() + dManager.getColumn());
                                    to_LinkFromLink.setTarget(to_LinkFromLink.getTarget() + dManager.getColumn());
                                    break;
                                case gDirection.up:
                                    Debug.Log(to_fromLink.getTarget());
                                    Debug.Log("Target......");
                                    to_fromLink.setTarget(to_fromLink.getTarget() - dManager.getColumn());
                                    to_LinkFromLink.setTarget(to_LinkFromLink.getTarget() - dManager.getColumn());
                                    break;
                                case gDirection.right:
                                    to_fromLink.setTarget(to_fromLink.getTarget() + 1);
                                    to_LinkFromLink.setTarget(to_LinkFromLink.getTarget() + 1);
                                    break;
                                case gDirection.left:
                                    to_fromLink.setTarget(to_fromLink.getTarget() - 1);
                                    to_LinkFromLink.setTarget(to_LinkFromLink.getTarget() - 1);
                                    break;
                            }
                        }
                        // If either fox destination was off the grid, the link targets stay
                        // untouched and the fox does not move.
                        if (KeyFox_To == null || KeyFox_LinkTo == null) return;
                        // The partner goes on moveLinkFox while keyFoxMoveStart moves the fox's
                        // own room, and the partner's arrival triggers
                        // linkFoxcharacterAnimationEvent.
                        moveLinkFox.transferObject(KeyFox_LinkFrom);
                        keyFoxMoveStart(keyFoxBoxObjectCoverScript, direction);


                        moveLinkFox.moveAtoB(KeyFox_LinkFrom, KeyFox_LinkTo, new EventDelegate(delegate
                        {
                            KeyFox_LinkTo.transferObject(moveLinkFox);
                            linkFoxcharacterAnimationEvent();
                        }));
                    }
                }

            }
        } else if (checkLinkBox(__gameObject) && mTo != null && mTo_link != null) {
            if (!(mFrom.character is Player) && !(mFrom_link.character is Player)) {
                if (mTo.GetComponentInChildren<BoxObject>() != null && mTo_link.GetComponentInChildren<BoxObject>() != null) return;
                // One destination may be occupied only when it is the other room of the pair,
                // which vacates it in the same move, e.g. pushing a horizontal pair sideways.
                if (mTo.GetComponentInChildren<BoxObject>() != null && mTo_link.GetComponentInChildren<BoxObject>() == null && mTo != mFrom_link) return;
                if (mTo.GetComponentInChildren<BoxObject>() == null && mTo_link.GetComponentInChildren<BoxObject>() != null && mTo_link != mFrom) return;
                if (checkRoomStickedAndCloud(mFrom) || checkRoomStickedAndCloud(mFrom_link)) return;
                if (checkRoomStickedAndCloud(mTo) || checkRoomStickedAndCloud(mTo_link)) return;
            } else if (GameObject.Find("KeyFox(Clone)") == null) {
                if (mTo.GetComponentInChildren<BoxObject>() != null && mTo_link.GetComponentInChildren<BoxObject>() != null) return;
                if (mTo.GetComponentInChildren<BoxObject>() != null && mTo_link.GetComponentInChildren<BoxObject>() != null) return;
                if (mTo.GetComponentInChildren<BoxObject>() != null && mTo_link.GetComponentInChildren<BoxObject>() == null && mTo != mFrom_link) return;
                if (mTo.GetComponentInChildren<BoxObject>() == null && mTo_link.GetComponentInChildren<BoxObject>() != null && mTo_link != mFrom) return;
                if (checkRoomStickedAndCloud(mFrom) || checkRoomStickedAndCloud(mFrom_link)) return;
                if (checkRoomStickedAndCloud(mTo) || checkRoomStickedAndCloud(mTo_link)) return;
            }
#region keyFoxFindScript
            else  //keyFox 있을상황일때 
            {
                // With a key fox present, a pair may push into the fox's room only when that room
                // can itself advance one step into an empty cell, and otherwise only into the
                // pair's own vacated cells.
                keyFoxBoxObjectCoverScript = keyFoxObject.boxObjectCoverScript_keyFoxInBox;
                if (keyFoxBoxObjectCoverScript.GetComponentInChildren<linked>() == null)
                {
                    if (mTo.GetComponentInChildren<BoxObject>() != null && mTo_link.GetComponentInChildren<BoxObject>() != null)
                    {
                        if (mTo != keyFoxBoxObjectCoverScript && mTo_link != keyFoxBoxObjectCoverScript) return;
                        if (mTo == keyFoxBoxObjectCoverScript && mTo_link != keyFoxBoxObjectCoverScript)
                        {
                            if (mFrom != mTo_link) return;
                            if (getBox(mTo, direction) == null) return;
                            if (getBox(mTo, direction).GetComponentInChildren<BoxObject>() != null) return;
                        }
                        if (mTo_link == keyFoxBoxObjectCoverScript && mTo != keyFoxBoxObjectCoverScript)
                        {
                            if (mTo != mFrom_link) return;
                            if (getBox(mTo_link, direction) == null) return;
                            if (getBox(mTo_link, direction).GetComponentInChildren<BoxObject>() != null) return;
                        }
                    }
                    if (mTo.GetComponentInChildren<BoxObject>() != null && mTo_link.GetComponentInChildren<BoxObject>() == null)
                    {
                        if (mTo != keyFoxBoxObjectCoverScript && mTo != mFrom_link) return;
                        if (mTo == keyFoxBoxObjectCoverScript)
                        {
                            if (getBox(mTo, direction) == null) return;
                            if (getBox(mTo, direction).GetComponentInChildren<BoxObject>() != null) return;
                        }
                    }
                    if (mTo.GetComponentInChildren<BoxObject>() == null && mTo_link.GetComponentInChildren<BoxObject>() != null)
                    {
                        if (mTo_link != keyFoxBoxObjectCoverScript && mFrom != mTo_link) return;
                        if (mTo_link == keyFoxBoxObjectCoverScript)
                        {
                            if (getBox(mTo_link, direction) == null) return;
                            if (getBox(mTo_link, direction).GetComponentInChildren<BoxObject>() != null) return;
                        }
                    }
                }
                else if (keyFoxBoxObjectCoverScript.GetComponentInChildren<linked>() != null) //DoubleKeyFox
                {
                    Debug.Log("Two Fox");
                }


            }
#endregion

			// Link targets are shifted before the rooms animate, so getLinkBox already points at
			// the new cells by the time the callbacks run.
			linked to_Mfrom_linked 		 = mFrom.GetComponentInChildren<linked>();
			linked to_Mfrom_link_linked  = mFrom_link.GetComponentInChildren<linked>();
			switch((gDirection)direction)
			{
				case gDirection.down:
					to_Mfrom_linked.setTarget(to_Mfrom_linked.getTarget() + dManager.getColumn());
					to_Mfrom_link_linked.setTarget(to_Mfrom_link_linked.getTarget() + dManager.getColumn());
				break;
				case gDirection.up:
					to_Mfrom_linked.setTarget(to_Mfrom_linked.getTarget() - dManager.getColumn());
					to_Mfrom_link_linked.setTarget(to_Mfrom_link_linked.getTarget() - dManager.getColumn());
					break;
				case gDirection.right:
					to_Mfrom_linked.setTarget(to_Mfrom_linked.getTarget() + 1);
					to_Mfrom_link_linked.setTarget(to_Mfrom_link_linked.getTarget() + 1);
					break;
				case gDirection.left:
					to_Mfrom_linked.setTarget(to_Mfrom_linked.getTarget() - 1);
					to_Mfrom_link_linked.setTarget(to_Mfrom_link_linked.getTarget() - 1);
					break;
			}
			moveBox.transferObject(mFrom);
			moveBox2.transferObject(mFrom_link);
            GetComponent<AudioSource>().Play();

            showKeyFoxMoveWithPlayer = false;
            // The key fox is pushed along only when either room of the pair holds the player and
            // the fox's room is unlinked; a linked fox room is only logged.
            if (moveBox.character is PlayerObject && GameObject.Find("KeyFox(Clone)") != null) {
                if ((GameObject.Find("KeyFox(Clone)").transform.parent.GetComponentInChildren<linked>() == null)) {
                    keyFoxBoxObjectCoverScript = keyFoxObject.boxObjectCoverScript_keyFoxInBox;
                    if (keyFoxBoxObjectCoverScript != null) {
                        keyFoxMoveStart(keyFoxBoxObjectCoverScript, direction);
                    }
                }
            } else if (moveBox2.character is PlayerObject && GameObject.Find("KeyFox(Clone)") != null) {

            if ((GameObject.Find("KeyFox(Clone)").transform.parent.GetComponentInChildren<linked>() == null)) {
                keyFoxBoxObjectCoverScript = keyFoxObject.boxObjectCoverScript_keyFoxInBox;
                    if (keyFoxBoxObjectCoverScript != null) {
                    keyFoxMoveStart(keyFoxBoxObjectCoverScript, direction);
                }
            } else if (((GameObject.Find("KeyFox(Clone)").transform.parent.GetComponentInChildren<linked>() != null))) {
                Debug.Log("Two Fox");
            }
            }

			// Both rooms animate together, and each callback resolves character movement on its
			// own landing cell: the main room through MoveBoxEndCallbackEvent, the partner through
			// MoveLinkBoxEndCallbackEvent.
			moveBox.moveAtoB(mFrom, mTo, new EventDelegate(delegate {mTo.transferObject(moveBox);
                MoveBoxEndCallbackEvent();
            }));
			moveBox2.moveAtoB(mFrom_link, mTo_link, new EventDelegate(delegate {mTo_link.transferObject(moveBox2);
                MoveLinkBoxEndCallbackEvent();
            }));
        }
            
	}
    /// <summary>
    /// Resolves character movement out of the landing cell stored in mTo, then counts the move.
    /// </summary>
    public void MoveBoxEndCallbackEvent()
    {
        characterAnimationEvent();
		DragCount++;
		Debug.Log("DragCount : " + DragCount);
    }

    public void MoveLinkBoxEndCallbackEvent() {
        linkcharacterAnimationEvent();
    }

    public void MoveLinkFoxCallbackEvent() {
        linkFoxcharacterAnimationEvent();
    }

    /// <summary>
    /// Resolves character movement at the fox pair's partner cell, using the same rules as
    /// characterAnimationEvent; it stops early when that cell has no room.
    /// </summary>
    public void linkFoxcharacterAnimationEvent()
    {
        BoxObjectCover from = KeyFox_LinkFrom;
        if (from.room == null) return;
        BoxObjectCover to = getBox(from, from.openedRoomdirection);
        if (!char__checkMovable(from, to)) return;
        Debug.Log(from.index + " to " + to.index);

        // Two door rooms whose opened directions do not sum to 5 cannot connect;
        // char__checkMovable applies the same sum rule to every pair.
        if (from.GetComponentInChildren<Door>() != null && to.GetComponentInChildren<Door>() != null && from.openedRoomdirection + to.openedRoomdirection != 5) return;

        // With one side empty, whichever character exists walks toward the other cell, and the
        // endpoints are swapped when the character sits in the destination.
        if (from.character == null || to.character == null)
        {
            mFrom = from;
            mTo = to;

            if (to.character != null) {
                mTo = from;
                mFrom = to;
            }
            CharacterObject character = mFrom.character;

            if (character.isMovableCharacter(mTo))
            {
                character.moveAtoB(mFrom, mTo, mFrom.character.MoveCharacterCallback());
            }
        }
        else
        {
            mFrom = null;
            mTo = null;

            CharacterObject character_from = from.character;
            CharacterObject character_to = to.character;
            CharacterObject attackCharacterObject = null;

            mFrom = from;
            mTo = to;
            attackCharacterObject = null;

            // When both cells hold characters, each side is checked; if both can move, the second
            // check wins, so the character in the destination acts.
            if (character_from.isMovableCharacter(to))
            {
                mFrom = from;
                mTo = to;
                attackCharacterObject = character_from;
            }

            if (character_to.isMovableCharacter(from))
            {
                mFrom = to;
                mTo = from;
                attackCharacterObject = character_to;
            }
            if (attackCharacterObject == null)
            {
                return;
            }
            else if (mFrom.character is Player && mTo.character is KeyFox)
            {
                keyFoxObject.keyFoxRemoveAnimation();
            }
            else if (mFrom != null && mTo != null)
            {
                // A monster moving onto the key fox or the player only goes halfway and plays its
                // attack animation; every other mover makes a full move.
                if (mFrom.character is Monster)
                {
                    if (mTo.character is KeyFox || mTo.character is Player)
                    {
                        Debug.Log("monster attack!!!");
                        attackCharacterObject.moveAtoB_half_monster(mFrom, mTo, attackCharacterObject.monsterAttackAnimation());
                    }
                    else
                    {
                        attackCharacterObject.moveAtoB(mFrom, mTo, attackCharacterObject.MoveCharacterCallback());
                    }
                }
                else
                {
                    attackCharacterObject.moveAtoB(mFrom, mTo, attackCharacterObject.MoveCharacterCallback());
                }
            }
        }
    }

    /// <summary>
    /// The same resolution rules as characterAnimationEvent, starting from the linked partner's
    /// landing cell mTo_link.
    /// </summary>
    public void linkcharacterAnimationEvent()
    {
        BoxObjectCover from = mTo_link;
        BoxObjectCover to = getBox(from, from.openedRoomdirection);
        if (!char__checkMovable(from, to)) return;
        Debug.Log(from.index + " to " + to.index);

        if (from.GetComponentInChildren<Door>() != null && to.GetComponentInChildren<Door>() != null && from.openedRoomdirection + to.openedRoomdirection != 5) return;

        if (from.character == null || to.character == null)
        {
            mFrom = from;
            mTo = to;

            if (to.character != null) {
                mTo = from;
                mFrom = to;
            }
            CharacterObject character = mFrom.character;

            if (character.isMovableCharacter(mTo))
            {
                character.moveAtoB(mFrom, mTo, mFrom.character.MoveCharacterCallback());
            }
        }
        else
        {
            mFrom = null;
            mTo = null;

            CharacterObject character_from = from.character;
            CharacterObject character_to = to.character;
            CharacterObject attackCharacterObject = null;

            mFrom = from;
            mTo = to;
            attackCharacterObject = null;

            if (character_from.isMovableCharacter(to))
            {
                mFrom = from;
                mTo = to;
                attackCharacterObject = character_from;
            }

            if (character_to.isMovableCharacter(from))
            {
                mFrom = to;
                mTo = from;
                attackCharacterObject = character_to;
            }
            if (attackCharacterObject == null)
            {
                return;
            }
            else if (mFrom.character is Player && mTo.character is KeyFox)
            {
                keyFoxObject.keyFoxRemoveAnimation();
            }
            else if (mFrom != null && mTo != null)
            {
                if (mFrom.character is Monster)
                {
                    if (mTo.character is KeyFox || mTo.character is Player)
                    {
                        Debug.Log("monster attack!!!");
                        attackCharacterObject.moveAtoB_half_monster(mFrom, mTo, attackCharacterObject.monsterAttackAnimation());
                    }
                    else
                    {
                        attackCharacterObject.moveAtoB(mFrom, mTo, attackCharacterObject.MoveCharacterCallback());
                    }
                }
                else
                {
                    attackCharacterObject.moveAtoB(mFrom, mTo, attackCharacterObject.MoveCharacterCallback());
                }
            }
        }
    }

    /// <summary>
    /// Starts both portal animations and raises the flags that Update turns into a delayed
    /// teleport; charMovePortalEnd keeps input locked until the jump is done.
    /// </summary>
    public void startPortal()
    {
        charMovePortalEnd = true;
        portalGameObjects[0].GetComponent<Portal>().startPortalSpriteChange();
        portalGameObjects[1].GetComponent<Portal>().startPortalSpriteChange();
        charInPortal = true;
    }

    /// <summary>
    /// The teleport starts only when the pairing check allows it; for a player and key fox pairing
    /// the check plays the fox's removal itself and returns false.
    /// </summary>
    public void charInPortalFunction(BoxObjectCover _portalCover_charIn)
    {
        if (checkCharMove_fromPortal_toPortal(_portalCover_charIn))
        {
            startPortal();
            portalCover_charIn = _portalCover_charIn;
        }
        
    }
    private bool checkCharMove_fromPortal_toPortal(BoxObjectCover _portalCover_charIn)
    {
        //_portalCover = char,Monster Portal Cover which portal you tap.
        int this_portalNumber = _portalCover_charIn.transform.GetComponentInChildren<Portal>().boxObjectCoverScript_portal.index;
        // The entered portal is matched by cell index against the two portals, and the other one
        // becomes the destination.
        BoxObjectCover this_portalCover = portalGameObjects[0].transform.parent.GetComponentInChildren<BoxObjectCover>();
        BoxObjectCover target_portalCover = portalGameObjects[1].transform.parent.GetComponentInChildren<BoxObjectCover>();
        int this_portalCoverIndex = this_portalCover.index;
        int target_portalCoverIndex = target_portalCover.index;

        if (this_portalNumber == this_portalCoverIndex)
        {
            portalCover_charMoveTo = target_portalCover;
        }
        else if (this_portalNumber == target_portalCoverIndex)
        {
            portalCover_charMoveTo = this_portalCover;
        }

        CharacterObject charInPortalCoverObject = _portalCover_charIn.character;
        CharacterObject charInTargetPortalCoverObject = portalCover_charMoveTo.character;

        // Player with monster, monster with player or fox, fox with monster, and the
        // MonsterBObject/FireOgre pairings all allow the jump, so the clash is played out at the
        // destination.
        if (charInPortalCoverObject is Player && charInTargetPortalCoverObject is Monster)
        {
            return true;
        }
        else if (charInPortalCoverObject is Player && charInTargetPortalCoverObject is KeyFox)
        {
            charInTargetPortalCoverObject.keyFoxRemoveAnimation_portal();
            portalCover_charIn = _portalCover_charIn;
        }
        else if (charInPortalCoverObject is Monster && charInTargetPortalCoverObject is Player)
        {
            return true;
        }
        else if (charInPortalCoverObject is Monster && charInTargetPortalCoverObject is KeyFox)
        {
            return true;
        }
        else if (charInPortalCoverObject is MonsterBObject && charInTargetPortalCoverObject is FireOgre)
        {
            return true;
        }
        else if (charInPortalCoverObject is KeyFox && charInTargetPortalCoverObject is Player)
        {
            charInPortalCoverObject.keyFoxRemoveAnimation_portal();
            portalCover_charIn = _portalCover_charIn;
        }
        else if (charInPortalCoverObject is KeyFox && charInTargetPortalCoverObject is Monster)
        {
            return true;
        }
        else if (charInPortalCoverObject is FireOgre && charInTargetPortalCoverObject is MonsterBObject)
        {
            return true;
        }
        else if (charInPortalCoverObject is MonsterBObject && charInTargetPortalCoverObject == null)
            {
            Debug.Log("blue monster can't move");
            return false;
            }
        else if (charInTargetPortalCoverObject == null)
        {
            Debug.Log("character is null -> can move");
            return true;
        }


        Debug.Log("character is in other portal -> can't move");
        return false;
    }
    /// <summary>
    /// Moves the character's transform onto the destination portal and records it there, then plays
    /// the pairing's outcome: an attack animation, opening the exit door and destroying the key
    /// fox, or destroying a FireOgre.
    /// </summary>
    private void charMove_fromPortal_toPortal(BoxObjectCover _portalCover_charIn, BoxObjectCover _portalCover_charMoveTo)
    {
        CharacterObject charInPortalCoverObject = _portalCover_charIn.character;
        CharacterObject charInTargetPortalCoverObject = _portalCover_charMoveTo.character;
        _portalCover_charIn.character.transform.position = _portalCover_charMoveTo.transform.position;
        _portalCover_charMoveTo.character = _portalCover_charIn.character;
        // Clearing this flag is what releases the input lock that startPortal set.
        charMovePortalEnd = false;

        //player -> if target Monster portal -> monsterAttack, if target KeyFox portal -> openDoor and destroy KeyFox
        if (charInPortalCoverObject is Player && charInTargetPortalCoverObject is Monster)
        {
            charInTargetPortalCoverObject.monsterAttackAnimation_portal();
        }
        else if (charInPortalCoverObject is Player && charInTargetPortalCoverObject is KeyFox)
        {
            openDoor();
            //destroy KeyFox
            Destroy(_portalCover_charMoveTo.GetComponentInChildren<KeyFox>().gameObject);
        }
        //Monster -> target Player AttackAnimation, if target KeyFox AttackAnimation
        else if (charInPortalCoverObject is Monster && charInTargetPortalCoverObject is Player)
        {
            charInPortalCoverObject.monsterAttackAnimation_portal();
        }
        else if (charInPortalCoverObject is Monster && charInTargetPortalCoverObject is KeyFox)
        {
            charInPortalCoverObject.monsterAttackAnimation_portal();
        }
        else if (charInPortalCoverObject is MonsterBObject && charInTargetPortalCoverObject is FireOgre)
        {
            Destroy(_portalCover_charMoveTo.GetComponentInChildren<FireOgre>().gameObject);
        }
        else if (charInPortalCoverObject is KeyFox && charInTargetPortalCoverObject is Player)
        {
            openDoor();
            Destroy(_portalCover_charMoveTo.GetComponentInChildren<KeyFox>().gameObject);
        }
        else if (charInPortalCoverObject is KeyFox && charInTargetPortalCoverObject is Monster)
        {
            charInTargetPortalCoverObject.monsterAttackAnimation_portal();
        }
        else if (charInPortalCoverObject is FireOgre && charInTargetPortalCoverObject is MonsterBObject)
        {
            Destroy(_portalCover_charMoveTo.GetComponentInChildren<FireOgre>().gameObject);
        }
    }
    /// <summary>
    /// A one-way room allows only one axis: type 1 allows up and down, type 2 left and right, and
    /// any other value rejects the drag; rooms without OneWay move freely.
    /// </summary>
    private bool checkOneWayBoxMovable(BoxObjectCover __gameObject,int direction) {

        if (__gameObject.GetComponentInChildren<OneWay>() != null)
        {
            oneWayBox = __gameObject.GetComponentInChildren<OneWay>();
            switch (oneWayBox.getOneWayDirection())
            {
                case 1: // up-down
                    if (direction == (int)gDirection.up || direction == (int)gDirection.down) return true;
                    else return false;
                case 2: // left-right
                    if (direction == (int)gDirection.left || direction == (int)gDirection.right) return true;
                    else return false;
                default:
                    Debug.Log("onewayDirection error!!!!!");
                    return false;
            }
        } else return true;
    }

    /// <summary>
    /// Characters can only pass between two rooms whose opened directions sum to exactly 5, when
    /// the destination holds a room, when neither side is an exit room still behind a door, and
    /// when at least one side holds a character.
    /// </summary>
    private bool char__checkMovable(BoxObjectCover __from, BoxObjectCover __to)
    {
        if (__to == null) return false;
        if (__to.GetComponentInChildren<BoxObject>() == null) return false;
        if ((__from == null || __to == null) || ((__from.openedRoomdirection + __to.openedRoomdirection) != 5)) return false;
        if ((__to.GetComponentInChildren<Exit>() != null && __to.GetComponentInChildren<Door>() != null) || (__from.GetComponentInChildren<Exit>() != null && __from.GetComponentInChildren<Door>() != null)) return false;
        if (__from.character == null && __to.character == null) return false;
        return true;
    }
	
	/// <summary>
	/// The game-over animation object is looked up by name when needed rather than cached.
	/// </summary>
	public void gameOverAnimation() {
		GameOverEvent gameOver = GameObject.Find("GameOverEventAnimation").GetComponent<GameOverEvent>();
		gameOver.GameOverEventAnimation();
	}

	/*
	 * Drag 가 끝났을때 playerObj가 Button KeyFox로 이동하고 시작
	 */
	public void playerToStartKeyFox() {
		// Reuses mFrom and mTo from the last move, so it relies on dragEndEvent or an animation
		// callback having set them.
		playerObj.moveAtoB(mFrom, mTo, playerObj.MoveCharacterCallback());
	}
	
	//stcked || cloud 체크
	private bool checkRoomStickedAndCloud(BoxObjectCover __gameObject) {
		// Sticky and cloud rooms are treated the same: neither may move, be moved into, or send
		// the key fox anywhere.
		if(__gameObject.GetComponentInChildren<sticked>() != null || 
		   __gameObject.GetComponentInChildren<Cloud>() != null) return true;
		return false;
	}
	
	private bool checkLinkBox(BoxObjectCover __gameObject) {
		// A room counts as linked whenever a linked component sits anywhere under its cover.
		if(__gameObject.GetComponentInChildren<linked>() != null) return true;
		return false;
	}
	
	/// <summary>
	/// Left and right stop at row edges by modulo, e.g. with 4 columns index 4 has no left
	/// neighbour (4 % 4 == 0) and index 7 no right one (8 % 4 == 0); up and down rely on the array
	/// bounds instead, so index 2 going up reads boxes[-2], the exception is caught and null comes
	/// back.
	/// </summary>
	public BoxObjectCover getBox(BoxObjectCover __gameObject, int direction) {
        int index = __gameObject.index;
        int column = information.column;

        BoxObjectCover result = null;
        try
        {
            switch((gDirection)direction)
            {
                case gDirection.left:
                    if (index % column == 0) break;
                    result = boxes[index - 1];
                    break;
                case gDirection.right:
                    if ((index + 1) % column == 0) break;
                    result = boxes[index + 1];
                    break;
                case gDirection.up:
                    result = boxes[index - column];
                    break;
                case gDirection.down:
                    result = boxes[index + column];
                    break;
            }
            return result;

        }
        catch (Exception)
        {
            result = null;
        }
		return result;
	}

	/// <summary>
	/// Called after a room's opening changes: it stores the room as mTo so characterAnimationEvent
	/// resolves movement from that cell.
	/// </summary>
	public void RoomDirectionChangeCallbackEvent(BoxObjectCover _this)//callback으로 캐릭터 nextMove 확인 함수.
	{
        mTo = _this; //캐릭터 애니메이션까지 끝난 후  (드래그+방움직이기) 움직이기에 적용
        characterAnimationEvent(); // character moveAnimation
	}

    //이동 가능에 대한 check 여부
    public bool LockEvent() { //game시작 && 플레이어 시작 안끝남 && 이동끝났을때 && 캐릭터 무브끝
        // Returns true while input must be ignored: before the start animation ends, while any
        // carrier or character is moving, during a portal jump, a key-fox change, a monster attack
        // or the stage-clear animation.
        if (!gameStarted) return true;
        if (!playerObj.startAnimationEnd) return true;
        if (moveBox.isMoving()) return true;
        // Every CharacterObject in the scene is scanned on each call, so a moving character
        // anywhere blocks the drag.
        CharacterObject[] cObjects = FindObjectsOfType<CharacterObject>();
        foreach (CharacterObject cObj in cObjects)
        {
            if (cObj.isMoving()) return true;
        }
        if (charMovePortalEnd) return true;
        if (keyFoxInGame && keyFoxObject.getKeyFoxChangeAnimation()) return true;
        if (stateMonsterAttack) return true;
        if (stateStageClearAnimation) return true;
        return false;
    }

	/// <summary>
	/// Follows the linked component's target index into boxes, so it assumes the cover holds a
	/// linked component.
	/// </summary>
	public BoxObjectCover getLinkBox (BoxObjectCover FirstBox)
    {
        return boxes[FirstBox.GetComponentInChildren<linked>().getTarget()];
    }

    public void openDoor()
    {
        // The exit is searched among all cells under the grid's parent, and the door beside it is
        // destroyed so the exit becomes passable.
        GameObject exitGameObject = boxes[0].GetComponentInChildren<BoxObjectCover>().transform.parent.gameObject;
        Exit exit = exitGameObject.GetComponentInChildren<Exit>();
        if (exit == null) return;
        Debug.Log(exit.name);
        Door door = exit.transform.parent.GetComponentInChildren<Door>();
        if (door != null) Destroy(door.gameObject);
    }


    /*
     * keyFoxMove
     * 키폭스 캐릭터 무브
     */

    public void keyFoxMoveStart(BoxObjectCover __gameObject_keyFox,int direction_keyFox)
    {
        // Pushes the fox's room one step in the drag direction only when the room is not sticky or
        // clouded and the destination cell is inside the grid, empty and not clouded; otherwise
        // the fox stays.
        Debug.Log("__gameObject_keyFox.index : " + __gameObject_keyFox.index);
        if (checkRoomStickedAndCloud(__gameObject_keyFox)) return;

        mFrom_KeyFox = __gameObject_keyFox;
        mTo_KeyFox = getBox(__gameObject_keyFox, direction_keyFox);
        if (mTo_KeyFox != null)
        {   // mTo에 keyFox 아무것도 없을때에만 실행
            if (mTo_KeyFox.GetComponentInChildren<BoxObject>() != null) return;
            // mTo_KeyFox 에 cloud 없을때에만 실행
            if (checkRoomStickedAndCloud(mTo_KeyFox)) return;

            // This flag is cleared by dragEndEvent before each drag and set only when the fox
            // really moves.
            showKeyFoxMoveWithPlayer = true;
            moveBox_keyFox.transferObject(mFrom_KeyFox);
            moveBox_keyFox.moveAtoB(mFrom_KeyFox, mTo_KeyFox, new EventDelegate(delegate
            {
                mTo_KeyFox.transferObject(moveBox_keyFox);
                MoveBoxEndCallbackEvent_keyFox();
            }));

        }
    }
    /// <summary>
    /// Resolves the fox's follow-up movement once its room has landed.
    /// </summary>
    public void MoveBoxEndCallbackEvent_keyFox()
    {
        characterAnimationEvent_keyFox();
    }

    #region characterAniamtionEvent
    /// <summary>
    /// Starting from the room in mTo, it looks at the neighbour in that room's opened direction
    /// and, if the two connect, decides who moves: a lone character walks, and when both cells are
    /// occupied the movable side walks, attacks or collects the key fox.
    /// </summary>
    public void characterAnimationEvent()
    {
        BoxObjectCover from = mTo;
        BoxObjectCover to = getBox(from, from.openedRoomdirection);
        // The value logged is true when the move is blocked.
        Debug.Log("character move : " + (!char__checkMovable(from, to)));
        if (!char__checkMovable(from, to)) return;
        Debug.Log(from.index + " to " + to.index);

        if (from.GetComponentInChildren<Door>() != null && to.GetComponentInChildren<Door>() != null && from.openedRoomdirection + to.openedRoomdirection != 5) return;

        if (from.character == null || to.character == null)
        {
            mFrom = from;
            mTo = to;

            if (to.character != null) {
                mTo = from;
                mFrom = to;
            }
            CharacterObject character = mFrom.character;

            if (character.isMovableCharacter(mTo))
            {
                character.moveAtoB(mFrom, mTo, mFrom.character.MoveCharacterCallback());
            }
        }
        else //can nextmove() return;
        {
            // The endpoints are cleared and then set to the default direction, so if neither
            // character can move they still hold from and to after the early return.
            mFrom = null;
            mTo = null;

            CharacterObject character_from = from.character;
            CharacterObject character_to = to.character;
            CharacterObject attackCharacterObject = null;

            mFrom = from;
            mTo = to;
            attackCharacterObject = null;
            
            if (character_from.isMovableCharacter(to))
            {
                mFrom = from;
                mTo = to;
                attackCharacterObject = character_from;
            }

            if (character_to.isMovableCharacter(from))
            {
                mFrom = to;
                mTo = from;
                attackCharacterObject = character_to;
            }
            if (attackCharacterObject == null)
            {
                return;
            }
            else if (mFrom.character is Player && mTo.character is KeyFox)
            {
                keyFoxObject.keyFoxRemoveAnimation();
            }
            else if (mFrom != null && mTo != null)
            {
                if (mFrom.character is Monster)
                {
                    if (mTo.character is KeyFox || mTo.character is Player)
                    {
                        Debug.Log("monster attack!!!");
                        attackCharacterObject.moveAtoB_half_monster(mFrom, mTo, attackCharacterObject.monsterAttackAnimation());
                    }
                    else
                    {
                        attackCharacterObject.moveAtoB(mFrom, mTo, attackCharacterObject.MoveCharacterCallback());
                    }
                }
                else
                {
                    attackCharacterObject.moveAtoB(mFrom, mTo, attackCharacterObject.MoveCharacterCallback());
                }
            }
        }
    }
    #endregion
    #region characterAnimationEvent_keyFox
    /// <summary>
    /// Resolves movement from the fox's landing cell; unlike characterAnimationEvent it has no
    /// both-occupied branch: it walks toward an empty neighbour, or reverses direction when the
    /// neighbour holds a character.
    /// </summary>
    public void characterAnimationEvent_keyFox()
    {
        Debug.Log("keyFox move");
        BoxObjectCover from = mTo_KeyFox;
        BoxObjectCover to = getBox(from, from.openedRoomdirection);
        if (!char__checkMovable(from, to)) return;
        if (to.character == null) {
            mFrom_KeyFox = from;
            mTo_KeyFox = to;
        } else
        {
            mTo_KeyFox = from;
            mFrom_KeyFox = to;
        }
        CharacterObject character = mFrom_KeyFox.character;

        if (character.isMovableCharacter(mTo_KeyFox))
        {
            // A monster entering the fox's or the player's cell only goes halfway and plays its
            // attack; all other moves are full moves.
            if (mFrom_KeyFox.character is Monster)
            {
                if (mTo_KeyFox.character is KeyFox || mTo_KeyFox.character is Player)
                {
                    Debug.Log("monster attack!!!");
                    character.moveAtoB_half_monster(mFrom_KeyFox, mTo_KeyFox, mFrom_KeyFox.character.monsterAttackAnimation());
                }
                else
                {
                    character.moveAtoB(mFrom_KeyFox, mTo_KeyFox, mFrom_KeyFox.character.MoveCharacterCallback());
                }
            }
            else
            {
                character.moveAtoB(mFrom_KeyFox, mTo_KeyFox, mFrom_KeyFox.character.MoveCharacterCallback());
            }
        }
    }
    #endregion characterAnimationEvent_keyFox
}
