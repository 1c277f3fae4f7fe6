// The start: it does the engine's part. These are the game's three scenes, built in code with the
// names, tags, components and references the scripts in src/ look up.
// Sprites are names only; audio clips are blank placeholders.
using System;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code through the helpers at the bottom. Every builder runs inside
/// the engine's scene load, so the components added here are awoken only after the whole builder
/// returns, and only on objects active at that moment.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The engine's LoadLevel with a number indexes this list in registration order, so this order
	/// keeps indices 0, 1 and 2 in step with the name prefixes; loading by name takes the first
	/// builder with exactly that name.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("0_Start", StartScene);
		Engine.AddScene("1_MainMenu", MainMenu);
		Engine.AddScene("2_GameScene", GameScene);
	}

	/// <summary>
	/// The title music plays when the scene is awoken because playOnAwake is set, and the one
	/// button calls StartGame on the Start_GM built beside it.
	/// </summary>
	static void StartScene()
	{
		GameObject startObj = Obj("Start_GM", null);
		Start_GM startGM = startObj.AddComponent<Start_GM>();
		AudioSource titleMusic = startObj.AddComponent<AudioSource>();
		titleMusic.clip = Clip("title");
		titleMusic.playOnAwake = true;
		startGM.secondAudio = Clip("logo");
		Obj("AdmobScript", null).AddComponent<AdmobScript>();

		// Built with fades off, so this panel has no TweenAlpha and simply stays at full alpha.
		Transform panel = Panel("StartPanel", Root(), 1, 1f, false).transform;
		Spr("Container", panel, "Logo0", 0, 60, 800, 450, 1);
		Btn("StartButton", panel, "start", 0, -260, 300, 100, startGM, "StartGame");
	}

	/// <summary>
	/// Managers first, then four panels stacked by depth (chapters 1, room 2, options 3, exit 4),
	/// the input lock, the tap effects, and last the references between them. Only the chapter
	/// panel starts at alpha 1; the other three start at 0.
	/// </summary>
	static void MainMenu()
	{
		// Read during the build, so MainManager.Instance has to exist before this scene loads; a
		// null here fails as soon as the toggles below read save.sound.
		MainManager save = MainManager.Instance;
		MenuManager menu = Obj("MainMenu_Manager", null).AddComponent<MenuManager>();
		Exit_ctrl exitCtrl = Obj("Exit_ctrl", null).AddComponent<Exit_ctrl>();
		Exit_Button exitButton = Obj("Exit_Button", null).AddComponent<Exit_Button>();
		OptionButtonCtrl options = Obj("OptionButtonCtrl", null).AddComponent<OptionButtonCtrl>();
		ToggleManager toggles = Obj("ToggleManager", null).AddComponent<ToggleManager>();
		MasterKeyScript masterKey = Obj("MasterKey", null).AddComponent<MasterKeyScript>();

		GameObject cam = Obj("Main Camera", null);
		menu.MainCamera = cam.AddComponent<Camera>();
		AudioSource menuMusic = cam.AddComponent<AudioSource>();
		menuMusic.clip = Clip("mainmenu");
		menuMusic.playOnAwake = true;
		CreditSoundScript creditSound = cam.AddComponent<CreditSoundScript>();
		creditSound.mainMenuSound = Clip("mainmenu");
		creditSound.creditSound = Clip("credit");
		menu.Start_Stage_SD = Clip("stage_start");

		Transform root = Root();
		// Objects parented here are hidden (MenuManager's UnlookOb1, OptionButtonCtrl's UnlookOB).
		GameObject unlook = Obj("UnlookOb1", root);
		unlook.SetActive(false);
		GameObject unlookOptions = Obj("UnlookOB", root);
		unlookOptions.SetActive(false);

		// Chapter select: one 889-unit page per chapter; UIScrollViewStartPosition scrolls to the current one.
		UIPanel chapters = Panel("ChapterPanel", root, 1, 1f);
		GameObject scroll = Obj("ChapterScrollView", chapters.transform);
		scroll.AddComponent<UIPanel>().depth = 1;
		scroll.AddComponent<SpringPanel>();
		scroll.AddComponent<UIScrollViewStartPosition>();
		for (int c = 1; c <= 6; c++)
			Btn("Chapter" + c, scroll.transform, "chapter" + c, 889 * c, 0, 400, 260).gameObject.AddComponent<Chapter>().Index = c;
		UIButton optionButton = Btn("OptionButton", chapters.transform, "option", 560, 300, 120, 80, menu, "Option");
		Btn("PrologueButton", chapters.transform, "prologue", -540, 300, 160, 80, menu, "startPrologue");
		Btn("MasterKeyButton", chapters.transform, "masterkey", -540, -300, 160, 80, masterKey, "OnClickMasterKey");

		// Stage room: what LookOb1 holds is shown; MenuManager swaps chapter backgrounds and stage buttons in and out.
		UIPanel room = Panel("RoomPanel", root, 2, 0f);
		Transform look = Obj("LookOb1", room.transform).transform;
		for (int c = 1; c <= 6; c++)
		{
			// All six backgrounds share one full-screen spot at depth 0; each ChapterIndex records
			// which chapter its background belongs to.
			UISprite back = Spr("ChapterBack" + c, look, "roomback" + c, 0, 0, 1280, 720, 0);
			back.tag = "ChapterBack";
			back.gameObject.AddComponent<ChapterIndex>().Chapter_Index = c;
		}
		// One frame for every chapter: MenuManager places the Chapter-tagged objects once, for chapter 1.
		UISprite frame = Spr("ChapterFrame", look, "roomframe", 0, -20, 760, 520, 1);
		frame.tag = "Chapter";
		frame.gameObject.AddComponent<ChapterIndex>().Chapter_Index = 1;
		for (int s = 1; s <= 9; s++)
		{
			// Three columns 220 apart and rows 170 apart, with integer division picking the row:
			// stage 1 lands at (-220, 150), stage 5 at (0, -20) and stage 9 at (220, -190).
			UIButton stage = Btn("Stage" + s, look, "stage" + s, -220 + (s - 1) % 3 * 220, 150 - (s - 1) / 3 * 170, 180, 130);
			stage.tag = "LookRoom";
			stage.gameObject.AddComponent<Button>().Index = s;
			// A child of the stage button, 45 below its centre at depth 6, one above the button's
			// default depth of 5.
			Spr("Score", stage.transform, "score1", 0, -45, 120, 30, 6).gameObject.AddComponent<Score>();
		}
		// The x and y are local to the room panel, so the mark group sits 300 up and its two
		// sprites are placed relative to it.
		GameObject mark = Obj("Mark", room.transform, 0, 300);
		mark.AddComponent<Mark>();
		Spr("mark", mark.transform, "chapter1", -90, 0, 80, 80, 2);
		Spr("title", mark.transform, "char_chapter1", 60, 0, 200, 60, 2);
		Btn("RoomBack", room.transform, "back", -560, 300, 120, 80, menu, "Scene_Reaction");

		// Options: tabs on the left; the sound toggle, the language toggles or the credits on the right.
		UIPanel optionPanel = Panel("OptionPanel", root, 3, 0f);
		UIButton optionBack = Btn("OptionBack", optionPanel.transform, "back", -560, 300, 120, 80, menu, "Option_Reaction");
		Btn("SoundTab", optionPanel.transform, "tab_sound", -380, 180, 220, 90, options, "OptionButton");
		Btn("LanguageTab", optionPanel.transform, "tab_language", -380, 60, 220, 90, options, "EnglishButton");
		Btn("CreditButton", optionPanel.transform, "tab_credit", -380, -60, 220, 90, options, "Make_Credit");
		Btn("ResetButton", optionPanel.transform, "reset", -380, -180, 220, 90, options, "RemoveGameData");
		Transform lookOptions = Obj("LookOB", optionPanel.transform).transform;
		GameObject soundGroup = Obj("SoundGroup", lookOptions);
		// Toggles start as the save has them: ToggleManager.Start reads their values against the save.
		UIToggle sound = Toggle("SoundToggle", soundGroup.transform, "sound", 150, 180, save.sound != 0, toggles, "OnSoundToggle");
		UIToggle korean = Toggle("KoreanToggle", unlookOptions.transform, "korean", 150, 60, save.language == 0, toggles, "OnLanguageToggle");
		// On each change the Korean toggle runs, in the order added, the check-mark update,
		// OnLanguageToggle and then OnKoreanToggle.
		korean.onChange.Add(new EventDelegate(toggles, "OnKoreanToggle"));
		UIToggle english = Toggle("EnglishToggle", unlookOptions.transform, "english", 150, -60, save.language == 1, toggles, "OnEnglishToggle");
		GameObject credit = Obj("Credit", unlookOptions.transform);
		UISprite creditBack = Spr("CreditBackground", credit.transform, "BackGround4", 0, 0, 1280, 720, 10);
		UISprite creditText = Spr("Text", credit.transform, "C01", 0, 0, 600, 400, 11);
		// CreditScript lies under the inactive UnlookOB, so the engine gives it no Awake or Start
		// at load; they come only when that branch becomes active.
		creditText.gameObject.AddComponent<CreditScript>().background = creditBack.gameObject;
		Btn("CreditClose", credit.transform, "close", 560, 300, 120, 80, options, "Remove_Credit", 12);

		UIPanel exitPanel = Panel("ExitPanel", root, 4, 0f);
		Spr("ExitMessage", exitPanel.transform, "exit_msg", 0, 80, 600, 200, 1);
		UIButton yes = Btn("YesButton", exitPanel.transform, "yes", -150, -120, 200, 90, exitButton, "Yes");
		UIButton no = Btn("NoButton", exitPanel.transform, "no", 150, -120, 200, 90, exitButton, "No");

		GameObject lockPanel = Obj("LockPanel", root);
		// The collider spans the full 1280 by 720 layout, and depth 100 puts this panel above
		// every other one in the scene, the effect root at 90 included.
		lockPanel.tag = "LockPanel";
		lockPanel.AddComponent<UIPanel>().depth = 100;
		lockPanel.AddComponent<BoxCollider>().size = new Vector3(1280, 720, 0);
		lockPanel.AddComponent<MouseLockPanel>();

		// Must come after MenuManager.MainCamera is assigned, since the tap effects take that
		// camera.
		Effects(root, menu.MainCamera);

		menu.UnlookOb1 = unlook;
		menu.LookOb1 = look.gameObject;
		menu.MainMenuPanel = room.gameObject;
		menu.ReactionPanel = optionPanel.gameObject;
		menu.Chapter_Select_Panel = chapters.gameObject;
		menu.ReactionBt = optionBack.gameObject;
		menu.OptionBt = optionButton.gameObject;

		exitCtrl.ChapterPanel = exitButton.MainPanel = chapters.gameObject;
		exitCtrl.RoomSelectPanel = room.gameObject;
		exitCtrl.OptionPanel = optionPanel.gameObject;
		exitCtrl.ExitPanel = exitButton.ExitPanel = exitPanel.gameObject;
		exitCtrl.OptionBt = optionButton.gameObject;
		exitCtrl.YesButton = exitButton.YesButton = yes.gameObject;
		exitCtrl.NoButton = exitButton.NoButton = no.gameObject;

		options.Toggle = soundGroup;
		options.KoreanToggle = korean.gameObject;
		options.EnglishToggle = english.gameObject;
		options.Credit = credit;
		options.LookOB = lookOptions;
		options.UnlookOB = unlookOptions.transform;
		// Both lookups find the TweenAlpha that Panel adds only when fades are on; a panel built
		// with fades off would give null here.
		options.menuAlphaTween = optionPanel.GetComponent<TweenAlpha>();
		options.mainAlphaTween = chapters.GetComponent<TweenAlpha>();

		toggles.SoundToggle = sound;
		toggles.KoreanToggle = korean;
		toggles.EnglishToggle = english;
	}

	/// <summary>
	/// Generators and managers first, then panels by depth (game 1, tutorial 5, story 6, pause 7,
	/// result 8, exit 9), the tap effects, the credits, the references, and last the templates the
	/// generators copy.
	/// </summary>
	static void GameScene()
	{
		// TestPlayerGenerator before GameManager: GameManager.Start looks for the key fox and portals it places.
		TileGenerator tiles = Obj("TileGenerator", null).AddComponent<TileGenerator>();
		TestPlayerGenerator pieces = Obj("TestPlayerGenerator", null).AddComponent<TestPlayerGenerator>();
		GameObject gmObj = Obj("GameManager", null);
		GameManager gm = gmObj.AddComponent<GameManager>();
		gmObj.AddComponent<GMInformation>();
		gmObj.AddComponent<AudioSource>().clip = Clip("room_slide");
		PauseButtonCtrl pause = Obj("PauseButtonCtrl", null).AddComponent<PauseButtonCtrl>();
		Exit_Button exitButton = Obj("Exit_Button", null).AddComponent<Exit_Button>();
		Exit_ctrl_ingame exitCtrl = Obj("Exit_Controler", null).AddComponent<Exit_ctrl_ingame>();
		GameObject starsObj = Obj("Make_Star", null);
		Make_Star stars = starsObj.AddComponent<Make_Star>();
		starsObj.AddComponent<AudioSource>();
		stars.soundLine = Clip("result_line");
		stars.soundCircle = Clip("result_circle");
		GameObject soundObj = Obj("Sound", null);
		AudioCtlr music = soundObj.AddComponent<AudioCtlr>();
		soundObj.AddComponent<AudioSource>().clip = music.illust = Clip("illust");
		music.soundGamePlay1 = Clip("gameplay1");
		music.soundGamePlay2 = Clip("gameplay2");

		Transform root = Root();
		gm.mCamera = Obj("Camera", root).AddComponent<Camera>();

		UIPanel game = Panel("GamePanel", root, 1, 1f);
		gm.background = Spr("Background", game.transform, "c1", 0, 0, 1280, 720, 0).gameObject;
		// Both pools at one place: the move boxes tween between the board cells' local positions.
		tiles.mPlayerObjPool = Obj("Board", game.transform).transform;
		tiles.mMoveBoxObjPool = Obj("MoveBoxes", game.transform).transform;
		UIButton pauseButton = Btn("PauseButton", game.transform, "pause", 580, 310, 100, 80, pause, "ClickPause");

		// The tutorial panel has no fade, but its full-screen sprite gets one resting at alpha 1,
		// and Tutorial receives the game panel's fade as gameMain.
		UISprite tutorial = Spr("Tutorial", Panel("TutorialPanel", root, 5, 1f, false).transform, "", 0, 0, 1280, 720, 1);
		Fade(tutorial.gameObject, 1f);
		tutorial.gameObject.AddComponent<Tutorial>().gameMain = game.GetComponent<TweenAlpha>();

		// SubtitleManager finds its parts beside it and hides the panel two levels up when the story ends.
		Transform story = Obj("Story", Panel("StoryPanel", root, 6, 1f, false).transform).transform;
		SubtitleManager subtitles = Obj("SubtitleManager", story).AddComponent<SubtitleManager>();
		Tex("SubtitleBackground-b", story, 0, 0, 0);
		Tex("SubtitleBackground-f", story, 0, 0, 1);
		UITexture labelBack = Tex("SubtitleLabelbg", story, 0, -250, 2);
		// A child of its background, so it shares that position 250 below centre; depth 3 draws it
		// over the three textures at depths 0, 1 and 2.
		UILabel label = Obj("SubtitleLabel", labelBack.transform).AddComponent<UILabel>();
		label.SetDimensions(1080, 60);
		label.depth = 3;
		Btn("SubtitleNext", story, "next", 540, -320, 160, 60, subtitles, "slideNextScene");
		Btn("SubtitleSkip", story, "skip", -540, 320, 160, 60, subtitles, "skipScene");

		UIPanel pausePanel = Panel("PausePanel", root, 7, 0f);
		Btn("ResumeButton", pausePanel.transform, "resume", 0, 130, 260, 90, pause, "Resume");
		Btn("RetryButton", pausePanel.transform, "retry", 0, 0, 260, 90, pause, "Retry");
		Btn("MenuButton", pausePanel.transform, "menu", 0, -130, 260, 90, pause, "MainMenu");

		UIPanel result = Panel("ResultPanel", root, 8, 0f);
		UISprite resultBack = Spr("ResultBackground", result.transform, "", 0, 0, 1280, 720, 0);
		resultBack.tag = "background";
		resultBack.gameObject.AddComponent<UISpriteAnimation>();
		stars.StarPos01 = Obj("StarPos01", result.transform, -220, 80);
		stars.StarPos02 = Obj("StarPos02", result.transform, 0, 120);
		stars.StarPos03 = Obj("StarPos03", result.transform, 220, 80);
		// The three buttons fade in when Make_Star has shown the stars.
		stars.TweenButton1 = ResultButton("NextButton", result.transform, "next", 260, gm, "NextStageButton");
		stars.TweenButton2 = ResultButton("ResultRetry", result.transform, "retry", 0, gm, "restart");
		stars.TweenButton3 = ResultButton("ResultHome", result.transform, "home", -260, gm, "goMainMenu");
		stars.ResultPanel = result.gameObject;
		stars.Star = Prefab("Star", "circleFrame", 2, 160, typeof(UISpriteAnimation), typeof(Star));
		TweenAlpha resultFade = result.GetComponent<TweenAlpha>();
		// The callback stays in onFinished after it runs, so this flag and the check on to let
		// only the first fade ending at alpha 1 or more build the stars: a fade from 0 to 1 calls
		// MakinStar, while a later fade to 0 or a second fade in returns at once.
		bool starsMade = false;
		resultFade.AddOnFinished(() => {
			if (starsMade || resultFade.to < 1f) return;
			starsMade = true;
			stars.MakinStar();
		});

		UIPanel exitPanel = Panel("ExitPanel", root, 9, 0f);
		Spr("ExitMessage", exitPanel.transform, "exit_msg", 0, 80, 600, 200, 1);
		UIButton yes = Btn("YesButton", exitPanel.transform, "yes", -150, -120, 200, 90, exitButton, "YesInGame");
		UIButton no = Btn("NoButton", exitPanel.transform, "no", 150, -120, 200, 90, exitButton, "NoInGame");

		GameObject gameOver = Obj("GameOverEventAnimation", root);
		gameOver.AddComponent<UIPanel>();
		gameOver.AddComponent<UISprite>().SetDimensions(1152, 648);
		gameOver.AddComponent<UISpriteAnimation>();
		gameOver.AddComponent<AudioSource>().clip = Clip("gameover");
		gameOver.AddComponent<GameOverEvent>();

		Effects(root, gm.mCamera);

		// The epilogue credits, outside UI Root: GameManager hides them at Start and shows them after chapter 6 stage 8.
		UIPanel creditRoot = Panel("Credit Root", null, 50, 1f, false);
		UISprite creditBack = Spr("CreditBackground", creditRoot.transform, "BackGround4", 0, 0, 1280, 720, 0);
		Spr("Credit", creditRoot.transform, "C01", 0, 0, 600, 400, 1).gameObject.AddComponent<EpilogueCreditScript>().background = creditBack.gameObject;

		// One chain gives the game panel to four scripts; the result, pause, exit and button
		// fields below are shared the same way.
		gm.Main_Panel = exitCtrl.GamePanel = exitButton.MainPanel = pause._GameObject = game.gameObject;
		gm.Result_Panel = exitCtrl.ResultPanel = result.gameObject;
		exitCtrl.PausePanel = pause._PuaseMenu = pausePanel.gameObject;
		exitCtrl.ExitPanel = exitButton.ExitPanel = exitPanel.gameObject;
		exitCtrl.YesButton = exitButton.YesButton = yes.gameObject;
		exitCtrl.NoButton = exitButton.NoButton = no.gameObject;
		pause.PauseButton = pauseButton.gameObject;

		// The prefab flag keeps every template out of the frame loop, so none of them awakes,
		// starts or updates; only their copies do. Templates made without a sprite name carry only
		// their listed components.
		tiles.mRoomCover = Prefab("RoomCover", null, 0, 0, typeof(BoxObjectCover));
		tiles.nomalBoxSet = Prefab("Room", "block0b", 0, 100, typeof(BoxCollider), typeof(BoxScript));
		tiles.mMoveBoxSet = MoveBox<MoveBoxScript>("MoveBox");
		tiles.mMoveBoxSet2 = MoveBox<MoveBoxScript>("MoveBox2");
		tiles.mMoveLinkFox = MoveBox<MoveBoxScript>("MoveLinkFox");
		tiles.mMoveKeyFoxBoxSet = MoveBox<MoveKeyFoxBoxScript>("MoveKeyFoxBox");
		tiles.mExitObject = pieces.GOAL = Prefab("Exit", "exit", 1, 100, typeof(Exit));
		pieces.mPlayer = Character<PlayerObject>("Player", "standing", "player");
		pieces.mMonster_1 = Character<MonsterObject>("Monster", "Gstand", null);
		pieces.mMonsterB = Character<MonsterBObject>("MonsterB", "Bstand", null);
		pieces.mOgre_Fire = Character<FireOgre>("FireOgre", "fire", null);
		pieces.KEY = Character<Key>("Key", "bujeok", null);
		pieces.KeyFox = Character<KeyFox>("KeyFox", "standing", null);
		pieces.STICK = Prefab("Sticked", null, 0, 0, typeof(sticked));
		pieces.CLOUD = Prefab("Cloud", "Cloud1", 2, 200, typeof(Cloud));
		pieces.ONEWAY = Prefab("OneWay", "updown", 1, 100, typeof(OneWay));
		pieces.LINK = Prefab("Link", null, 0, 0, typeof(linked));
		pieces.DOOR = Prefab("Door", "wboxline1", 1, 100, typeof(Door));
		pieces.PORTAL = Prefab("Portal", "portal0", 1, 100, typeof(UISpriteAnimation), typeof(Portal));
		// The tag is set on the template after it is made; copying keeps the tag, so every portal
		// copy is tagged too.
		pieces.PORTAL.tag = "portal";
	}

	// Taps leave an ink effect under effectRoot; its fade's end calls its own destroy (the clone's, once instantiated).
	static void Effects(Transform root, Camera cam)
	{
		// Each scene makes its own generator and an effect root panel at depth 90 under the root
		// it passes in.
		MouseEffectGenerator generator = Obj("MouseEffectGenerator", null).AddComponent<MouseEffectGenerator>();
		generator.effectRoot = Panel("EffectRoot", root, 90, 1f, false).transform;
		generator.camera = cam;
		// Unlike the Fade helper, this tween is left running: each copy fades from 1 to 0 over the
		// default one-second duration, 30 frames at the engine's fixed step, and then its
		// onFinished runs.
		GameObject ink = Prefab("InkEffect", "ink_effect_1", 1, 100, typeof(MouseEffectScript), typeof(TweenAlpha));
		MouseEffectScript script = ink.GetComponent<MouseEffectScript>();
		script.tpscript = ink.GetComponent<TweenAlpha>();
		script.tpscript.from = 1f;
		script.tpscript.to = 0f;
		// A target and a method name rather than a lambda: copying carries over only public or
		// SerializeField fields, so EventDelegate's target is kept and pointed at the copy's
		// script, while a lambda callback would be dropped.
		script.tpscript.onFinished.Add(new EventDelegate(script, "destroy"));
		generator.effectObject = ink;
	}

	/// <summary>
	/// A button in the result row at y -250, 200 by 90; its sprite alpha and its stopped fade both
	/// start at 0, and the fade is returned for the caller to keep.
	/// </summary>
	static TweenAlpha ResultButton(string name, Transform parent, string sprite, float x, MonoBehaviour target, string method)
	{
		UIButton button = Btn(name, parent, sprite, x, -250, 200, 90, target, method);
		button.GetComponent<UISprite>().alpha = 0f;
		return Fade(button.gameObject, 0f);
	}

	/// <summary>
	/// The base sprite name doubles as the animation prefix, played at 10 frames per second. An
	/// AudioSource is added only when a sound name is given, which here is only the player, and T
	/// is always added last.
	/// </summary>
	static GameObject Character<T>(string name, string sprite, string sound) where T : CharacterObject
	{
		GameObject go = Prefab(name, sprite, 1, 100, typeof(UISpriteAnimation));
		UISpriteAnimation animation = go.GetComponent<UISpriteAnimation>();
		animation.framesPerSecond = 10;
		animation.namePrefix = sprite;
		if (sound != null) go.AddComponent<AudioSource>().clip = Clip(sound);
		go.AddComponent<T>();
		return go;
	}

	static GameObject MoveBox<T>(string name) where T : BoxObjectCover
	{
		GameObject go = Prefab(name, null, 0, 0, typeof(TweenPosition), typeof(T));
		// Copying keeps each behaviour's enabled flag, so every copy's tween also starts stopped;
		// a running tween with from and to both left at zero would slide the box to (0, 0, 0).
		go.GetComponent<TweenPosition>().enabled = false;
		return go;
	}

	// A template outside the scene, with a sprite (when named) and the given components in order.
	static GameObject Prefab(string name, string sprite, int depth, int size, params Type[] parts)
	{
		GameObject go = new GameObject(name);
		if (sprite != null)
		{
			UISprite s = go.AddComponent<UISprite>();
			s.spriteName = sprite;
			s.depth = depth;
			// Templates are square: size sets both width and height.
			s.SetDimensions(size, size);
		}
		foreach (Type t in parts) go.AddComponent(t);
		return Engine.MakePrefab(go);
	}

	/// <summary>
	/// Each call makes a new UI Root, so a builder calls it once and passes the transform on.
	/// </summary>
	static Transform Root()
	{
		GameObject root = Obj("UI Root", null);
		root.AddComponent<UIRoot>();
		return root.transform;
	}

	/// <summary>
	/// Parenting with false keeps local values, and x and y then become the local position, so they
	/// are offsets from the parent; with no parent they are scene positions.
	/// </summary>
	static GameObject Obj(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// Sets depth and alpha, then, with fades on, adds a stopped TweenAlpha resting at that alpha,
	/// which other scripts fetch with GetComponent; with fades off the panel has none.
	/// </summary>
	static UIPanel Panel(string name, Transform parent, int depth, float alpha, bool fades = true)
	{
		UIPanel panel = Obj(name, parent).AddComponent<UIPanel>();
		panel.depth = depth;
		panel.alpha = alpha;
		if (fades) Fade(panel.gameObject, alpha);
		return panel;
	}

	// A stopped fade resting at the object's alpha; the scripts set from, to and duration when they play it.
	static TweenAlpha Fade(GameObject go, float alpha)
	{
		TweenAlpha fade = go.AddComponent<TweenAlpha>();
		// With from equal to to, a fade played before anyone changes them leaves the alpha where
		// it is.
		fade.from = fade.to = alpha;
		fade.enabled = false;
		return fade;
	}

	static UISprite Spr(string name, Transform parent, string sprite, float x, float y, int w, int h, int depth)
	{
		UISprite s = Obj(name, parent, x, y).AddComponent<UISprite>();
		s.spriteName = sprite;
		s.SetDimensions(w, h);
		s.depth = depth;
		return s;
	}

	static UITexture Tex(string name, Transform parent, float x, float y, int depth)
	{
		UITexture t = Obj(name, parent, x, y).AddComponent<UITexture>();
		t.SetDimensions(1280, 720);
		t.depth = depth;
		return t;
	}

	static UIButton Btn(string name, Transform parent, string sprite, float x, float y, int w, int h,
		MonoBehaviour target = null, string method = null, int depth = 5)
	{
		UISprite s = Spr(name, parent, sprite, x, y, w, h, depth);
		// The collider is sized to the sprite so the clickable area matches it. With no target, no
		// onClick entry is added and the button does only what the caller attaches.
		s.gameObject.AddComponent<BoxCollider>().size = new Vector3(w, h, 0);
		UIButton button = s.gameObject.AddComponent<UIButton>();
		if (target != null) button.onClick.Add(new EventDelegate(target, method));
		return button;
	}

	static UIToggle Toggle(string name, Transform parent, string sprite, float x, float y, bool on, MonoBehaviour target, string method)
	{
		UISprite s = Spr(name, parent, sprite, x, y, 200, 90, 5);
		s.gameObject.AddComponent<BoxCollider>().size = new Vector3(200, 90, 0);
		UIToggle toggle = s.gameObject.AddComponent<UIToggle>();
		// The first value is set while onChange is still empty, so building a toggle runs no
		// handler; set after the handlers, it would call the target's method during the build.
		toggle.value = on;
		// A check mark shows the value, as an NGUI toggle's active sprite does.
		UISprite check = Spr(name + "Check", s.transform, "check", 70, 0, 40, 40, 6);
		check.alpha = on ? 1f : 0f;
		// Added first, so the check mark is updated before the target's method runs on each
		// change.
		toggle.onChange.Add(new EventDelegate(() => check.alpha = toggle.value ? 1f : 0f));
		toggle.onChange.Add(new EventDelegate(target, method));
		return toggle;
	}

	/// <summary>
	/// Every call makes a new clip object, so two requests for one name give two separate clips.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip(name, 1f); }
}
