/*
 * Drives the game end to end through Game, where each command string in Do ("tap" an object by
 * name or a screen point, "wait" seconds, "key escape") acts on the game, and Do returns text that
 * the tests search for sound, movie and stage lines. PlayTests starts from the title scene and
 * walks through the menus, options, credits and the first stage. StagePlayTests builds small
 * boards from Game.Board, Game.Room and Game.Map. Between commands the tests read the static
 * Game.Main, Game.Manager and Engine state, so the waits before each check decide which scene and
 * fade step it sees.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game as a player plays it, through the start's scenes and a player's commands.
public class PlayTests
{
	/// <summary>
	/// On the title scene this tap only counts after the first second: the title test taps at once
	/// and stays on 0_Start, then after "wait 1" the same tap opens 1_MainMenu.
	/// </summary>
	const string Menu = "tap StartButton";

	static string Sprite(string name) { return Game.Find<UISprite>(name).spriteName; }
	/// <summary>
	/// GameObject.Find gives null for an inactive or absent object, so Alpha throws there instead
	/// of returning 0. A hidden panel read as 0 is still active.
	/// </summary>
	static float Alpha(string name) { return GameObject.Find(name).GetComponent<UIRect>().finalAlpha; }

	// Leaves the result screen by its next button and the end story by its skip button.
	static void Next(Game g)
	{
		g.Do("tap NextButton", "wait 0.5");
		// The skip button belongs to the end story, so this tap is left out when GameObject.Find
		// gives null.
		if (GameObject.Find("SubtitleSkip") != null) g.Do("tap SubtitleSkip");
		g.Do("wait 2.5");
	}

	// Plays C1S1 from the menu: the story is skipped, the tutorial tapped away, the bottom room dragged up and tapped.
	static string PlayFirstStage(Game g)
	{
		// Each wait lets a fade or scene load finish before the next tap. The 2.5 s after Stage1
		// covers the roughly 2.1 s that the stage-start test measures before 2_GameScene is
		// loaded.
		g.Do("wait 1", Menu, "wait 1.5", "tap Chapter1", "wait 1.5", "tap Stage1", "wait 2.5");
		g.Ready();
		// Joins the text each step printed, so callers can search it for "stage Clear". This
		// single drag is the DragCount of 1 checked later.
		return g.Drag(4, "up") + g.Tap(1) + g.Do("wait 4");
	}

	[Fact]
	public void TitleCopiesTheStagesThenTheStartButtonOpensTheMenu()
	{
		using (Game g = new Game())
		{
			g.Do(Menu);
			Assert.Equal("0_Start", Application.loadedLevelName);
			string shown = g.Do("wait 1");
			// By the end of the first second the stage maps are in the save folder's Map folder.
			Assert.True(File.Exists(Path.Combine(g.Save, "Map", "C1S1.xml")));
			Assert.Equal(54, Game.Main.AllStage);
			Assert.Equal("Logo1", Sprite("Container"));
			g.Do(Menu, "wait 0.5");
			Assert.Equal("1_MainMenu", Application.loadedLevelName);
			Assert.Equal(1, Game.Main.chapter);
			Assert.Equal(1, Game.Main.stage);
		}
	}

	[Fact]
	public void ProgressAndSoundAreSavedAndReadBackAtTheNextStart()
	{
		using (Game g = new Game())
		{
			PlayFirstStage(g);
			Assert.Equal(3, Game.Main.score[0, 0]);
			Next(g);
			g.Ready();
			g.Do("tap PauseButton", "wait 1.5", "tap MenuButton", "wait 1", "tap OptionButton", "wait 1.5", "tap SoundTab", "tap SoundToggle");
			Assert.True(File.Exists(Path.Combine(g.Save, "game.data")));
			// The volume is put back to 1 by hand, so a 0 read after Forget can only come from the
			// saved sound setting.
			AudioListener.volume = 1;
			Game.Forget();
			Assert.Equal(1, Game.Main.ClearStage);
			Assert.Equal(3, Game.Main.score[0, 0]);
			Assert.Equal(0, Game.Main.sound);
			Assert.Equal(0f, AudioListener.volume);
		}
	}

	[Fact]
	public void OnlyOpenChaptersShowTheirStageRoom()
	{
		using (Game g = new Game())
		{
			g.Do("wait 1", Menu, "wait 1.5");
			// On a fresh save only chapter 1 has its own sprite, and chapter 2 shows the
			// w-prefixed one. The master key test sees an opened chapter 6 as "chapter6".
			Assert.Equal("chapter1", Sprite("Chapter1"));
			Assert.Equal("wchapter2", Sprite("Chapter2"));
			g.Do("tap Chapter2", "wait 1.5");
			Assert.Equal(0f, Alpha("RoomPanel"));
			g.Do("tap Chapter1", "wait 1.5");
			Assert.Equal(1f, Alpha("RoomPanel"));
			Assert.Equal("chapter1", Sprite("mark"));
			Assert.Equal("char_chapter1", Sprite("title"));
			Assert.Equal("LookOb1", GameObject.Find("ChapterBack1").transform.parent.name);
			Assert.Equal(1f, Alpha("Stage1"));
			// Stage 2 is not yet open and is drawn at alpha 0.3, which is compared here to two
			// decimals.
			Assert.Equal(0.3f, Alpha("Stage2"), 2);
		}
	}

	[Fact]
	public void AnOpenStageStartsTwoSecondsAfterItsSoundAndALockedOneNever()
	{
		using (Game g = new Game())
		{
			g.Do("wait 1");
			Game.Main.score[0, 0] = 2;
			g.Do(Menu, "wait 1.5", "tap Chapter1", "wait 1.5");
			Assert.Equal("score2", GameObject.Find("Stage1").transform.Find("Score").GetComponent<UISprite>().spriteName);
			// Stage 2 is locked, so tapping it plays no stage_start sound and the menu stays
			// loaded.
			Assert.DoesNotContain("stage_start", g.Do("tap Stage2", "wait 2.5"));
			Assert.Equal("1_MainMenu", Application.loadedLevelName);
			Assert.Contains("plays stage_start", g.Do("tap Stage1", "wait 1.5"));
			// While the opened stage waits to load, the collider on the LockPanel-tagged object is
			// on.
			Assert.True(GameObject.FindWithTag("LockPanel").GetComponent<BoxCollider>().enabled);
			Assert.Equal("1_MainMenu", Application.loadedLevelName);
			// 1.5 s plus 0.6 s puts the load at about 2.1 s after the tap.
			g.Do("wait 0.6");
			Assert.Equal("2_GameScene", Application.loadedLevelName);
		}
	}

	[Fact]
	public void OptionsSetSoundAndLanguageAndResetProgress()
	{
		using (Game g = new Game())
		{
			g.Do("wait 1");
			// Five cleared stages give the reset something to undo, which is checked below as
			// ClearStage 0.
			Game.Main.setClearStage(5);
			g.Do(Menu, "wait 1.5", "tap OptionButton", "wait 1.5");
			Assert.Equal(1f, Alpha("OptionPanel"));
			g.Do("tap SoundTab", "tap SoundToggle");
			Assert.Equal(0f, AudioListener.volume);
			g.Do("tap SoundToggle");
			Assert.Equal(1f, AudioListener.volume);
			g.Do("tap LanguageTab", "tap EnglishToggle");
			Assert.Equal(1, Game.Main.language);
			Assert.False(Game.Find<UIToggle>("KoreanToggle").value);
			g.Do("tap KoreanToggle");
			Assert.Equal(0, Game.Main.language);
			Assert.False(Game.Find<UIToggle>("EnglishToggle").value);
			g.Do("tap ResetButton", "wait 0.5");
			Assert.Equal(0, Game.Main.ClearStage);
			g.Do("tap OptionBack", "wait 1.5");
			Assert.Equal(1f, Alpha("ChapterPanel"));
		}
	}

	[Fact]
	public void CreditsTurnTheirPagesWithMusicAndCloseBackToTheMenuMusic()
	{
		using (Game g = new Game())
		{
			g.Do("wait 1", Menu, "wait 1.5", "tap OptionButton", "wait 1.5");
			string started = g.Do("tap CreditButton");
			Assert.Contains("plays credit", started);
			Assert.Contains("[movie] credits.mp4", started);
			// The pages turn with time: 3.2 s in shows C01 on BackGround4, and 22.2 s in shows C07
			// on BackGround3.
			g.Do("wait 3.2");
			Assert.Equal("C01", Sprite("Text"));
			Assert.Equal("BackGround4", Sprite("CreditBackground"));
			g.Do("wait 19");
			Assert.Equal("C07", Sprite("Text"));
			Assert.Equal("BackGround3", Sprite("CreditBackground"));
			// The page is kept first because GameObject.Find gives null once the credits close.
			// Closing turns it back to C01 and brings back the menu music.
			UISprite page = Game.Find<UISprite>("Text");
			Assert.Contains("plays mainmenu", g.Do("tap CreditClose"));
			Assert.Equal("C01", page.spriteName);
			Assert.Null(GameObject.Find("Text"));
		}
	}

	[Fact]
	public void TheBackKeyOpensTheExitDialogWhoseYesQuits()
	{
		using (Game g = new Game())
		{
			g.Do("wait 1", Menu, "wait 1.5", "key escape", "wait 1.2");
			Assert.Equal(1f, Alpha("ExitPanel"));
			g.Do("tap NoButton", "wait 1.2");
			Assert.Equal(0f, Alpha("ExitPanel"));
			// With the options or a chapter's room panel open, escape closes that panel instead of
			// opening the exit dialog.
			g.Do("tap OptionButton", "wait 1.5", "key escape", "wait 1.2");
			Assert.Equal(0f, Alpha("ExitPanel"));
			Assert.Equal(0f, Alpha("OptionPanel"));
			g.Do("tap Chapter1", "wait 1.5", "key escape", "wait 1.2");
			Assert.Equal(0f, Alpha("RoomPanel"));
			g.Do("key escape", "wait 1.2", "tap YesButton");
			Assert.True(Engine.HasQuit);
		}
	}

	[Fact]
	public void TheMasterKeyOpensEveryChapter()
	{
		using (Game g = new Game())
		{
			g.Do("wait 1", Menu, "wait 1.5", "tap MasterKeyButton", "wait 0.5");
			// The master key sets ClearStage to 54, the same count as AllStage in the title test,
			// so chapter 6 shows as open.
			Assert.Equal(54, Game.Main.ClearStage);
			Assert.Equal("chapter6", Sprite("Chapter6"));
		}
	}

	[Fact]
	public void MoviesAreAskedForByName()
	{
		using (Game g = new Game())
		{
			Assert.Contains("[movie] opening.mp4", g.Do("wait 1"));
			Assert.Contains("[movie] prologue.mp4", g.Do(Menu, "wait 1.5", "tap PrologueButton"));
		}
	}

	[Fact]
	public void TheFirstStageClearsWithThreeStarsAndGoesOnToTheNext()
	{
		using (Game g = new Game())
		{
			string played = PlayFirstStage(g);
			Assert.Contains("stage Clear", played);
			// One drag and three stars here. Next then loads stage 2 in the same 2_GameScene and
			// counts one cleared stage.
			Assert.Equal(1, Game.Manager.DragCount);
			Assert.Equal(3, Game.Find<Make_Star>("Make_Star").numStar);
			Next(g);
			Assert.Equal(2, Game.Main.stage);
			Assert.Equal(1, Game.Main.ClearStage);
			Assert.Equal("2_GameScene", Application.loadedLevelName);
		}
	}
}

// Play on a stage of the board.
public class StagePlayTests
{
	const string Player = Game.Player, Goal = Game.Goal;

	[Fact]
	public void TheMapBecomesRoomsMarkersCharactersDoorsAndTheChaptersBackground()
	{
		// Cells are numbered row by row: on the 2 by 3 board of the drag test, cell 4 lies under
		// cell 1. This 3 by 4 board leaves cell 7 empty, and the cloud in cell 4 has no room,
		// which fits ten BoxScript objects for eleven listed cells.
		using (Game g = Game.Board(3, 4,
				Game.Room(0, Player, 3), Game.Room(1, "", 4, 2), Game.Room(2, "<sticked/>", 2), Game.Room(3, Goal, 2),
				Game.Room(4, "<cloud/>"), Game.Room(5, "<oneway>1</oneway>", 1), Game.Room(6, "<character>3</character>", 4),
				Game.Room(8, "<linked>9</linked>", 3), Game.Room(9, "<linked>8</linked>", 2),
				Game.Room(10, "<portal/>", 1), Game.Room(11, "<portal/><character>2</character>", 1)))
		{
			GameManager gm = Game.Manager;
			Assert.Equal("c3", gm.background.GetComponent<UISprite>().spriteName);
			Assert.Equal(10, Object.FindObjectsOfType<BoxScript>().Length);
			Assert.Equal(90f, gm.boxes[0].room.transform.eulerAngles.z);
			// Game.Character(i) names the character in cell i. A <character> of 3 gives a Key, and
			// 2 gives a MonsterObject.
			Assert.Equal("PlayerObject", Game.Character(0));
			Assert.Equal("Key", Game.Character(6));
			Assert.Equal("MonsterObject", Game.Character(11));
			Assert.NotNull(gm.boxes[3].GetComponentInChildren<Exit>());
			Assert.NotNull(gm.boxes[3].GetComponentInChildren<Door>());
			Assert.NotNull(gm.boxes[1].GetComponentInChildren<Door>());
			Assert.Equal("Dblock02", gm.boxes[1].room.getSpriteName());
			Assert.Equal(180f, gm.boxes[1].room.transform.eulerAngles.z);
			Assert.Equal("Hblock1b", gm.boxes[2].room.getSpriteName());
			Assert.StartsWith("Cloud", gm.boxes[4].GetComponentInChildren<Cloud>().GetComponent<UISprite>().spriteName);
			Assert.Null(gm.boxes[4].room);
			Assert.Equal("updown", gm.boxes[5].GetComponentInChildren<OneWay>().getSpriteName());
			Assert.Equal(9, gm.boxes[8].GetComponentInChildren<linked>().getTarget());
			Assert.Equal(2, GameObject.FindGameObjectsWithTag("portal").Length);
		}
	}

	[Fact]
	public void AStoryIsToldInTheChosenLanguageAndColourBeforeAndAfterTheStage()
	{
		using (Game g = new Game())
		{
			g.Do("wait 1");
			Game.Main.setLanguage(1);
			// SubTitle for chapter 3, stage 5: the Start scenes play before the stage and the End
			// scenes after it, each with an image, a text per language and a colour name.
			g.Write("SubTitle", 3, 5, "<Game><Start>"
				+ "<Scene id=\"1\"><image>first</image><text lang=\"kor\">하나</text><text lang=\"eng\">One</text><color>White</color></Scene>"
				+ "<Scene id=\"2\"><image>second</image><text lang=\"kor\">둘</text><text lang=\"eng\">Two</text><color>Red</color></Scene>"
				+ "</Start><End><Scene id=\"3\"><image>last</image><text lang=\"kor\">끝</text><text lang=\"eng\">End</text><color>Black</color></Scene></End></Game>");
			g.Stage(3, 5, Game.Map(1, 3, Game.Room(0, Player, 3), Game.Room(1, "", 1, 2, 3), Game.Room(2, Goal, 2)));
			UILabel label = Game.Find<UILabel>("SubtitleLabel");
			Assert.Equal("One", label.text);
			Assert.Equal(Color.white, label.color);
			Assert.False(Game.Manager.isStarted);
			g.Do("tap SubtitleNext");
			Assert.Equal("Two", label.text);
			Assert.Equal(Color.red, label.color);
			g.Do("tap SubtitleNext", "wait 0.5");
			Assert.True(Game.Manager.isStarted);
			Assert.Null(GameObject.Find("SubtitleNext"));
			g.Do("wait 2");
			// Five taps on cell 1 and five seconds clear this map. NextButton then brings the End
			// story, and passing it moves on to stage 6.
			for (int i = 0; i < 5; i++) g.Tap(1);
			g.Do("wait 5", "tap NextButton", "wait 0.5");
			Assert.Equal("End", label.text);
			Assert.Equal(Color.black, label.color);
			g.Do("tap SubtitleNext", "wait 0.5");
			Assert.Equal(6, Game.Main.stage);
		}
	}

	[Fact]
	public void TheTutorialShowsUntilATapWhileOtherStagesStartAtOnce()
	{
		using (Game g = new Game())
		{
			// Chapter 1, stage 1 shows the cha1_1 tutorial at full alpha until the skip tap. Three
			// seconds later it has faded and play has started.
			g.Stage(1, 1);
			Assert.Equal("cha1_1", Game.Find<UISprite>("Tutorial").spriteName);
			Assert.Equal(1f, Game.Find<UISprite>("Tutorial").finalAlpha);
			g.Do("tap SubtitleSkip", "wait 3");
			Assert.Equal(0f, Game.Find<UISprite>("Tutorial").finalAlpha);
			Assert.True(Game.Manager.isStarted);
			g.Stage(3, 5, Game.Map(1, 3, Game.Room(0, Player, 3), Game.Room(2, Goal, 2)));
			Assert.Equal("", Game.Find<UISprite>("Tutorial").spriteName);
			Assert.True(Game.Manager.isStarted);
		}
	}

	[Fact]
	public void ATappedRoomTurnsWithItsDoorAndTheCharacterStepsIn()
	{
		using (Game g = Game.Board(1, 3, Game.Room(0, Player, 3), Game.Room(1, "", 1, 2), Game.Room(2, Goal, 4)))
		{
			BoxObjectCover room = Game.Manager.boxes[1];
			float door = room.GetComponentInChildren<Door>().transform.eulerAngles.z;
			// Each tap turns the room one step, so openedRoomdirection reads 1 and then 2. After
			// the second turn the player has walked from cell 0 into cell 1.
			g.Tap(1);
			Assert.Equal(1, room.openedRoomdirection);
			g.Tap(1);
			Assert.Equal(2, room.openedRoomdirection);
			Assert.NotEqual(door, room.GetComponentInChildren<Door>().transform.eulerAngles.z);
			Assert.Equal("PlayerObject", Game.Character(1));
			Assert.Null(Game.Character(0));
		}
	}

	[Fact]
	public void ADraggedRoomSlidesIntoAnEmptyCellAndIsCounted()
	{
		using (Game g = Game.Board(2, 3, Game.Room(0, Player, 3), Game.Room(2, Goal, 2), Game.Room(4, "", 1), Game.Room(5, "", 1)))
		{
			// Cell 4 holds a room, so this left drag leaves cell 5 in place. DragCount is still 1
			// at the end, so a failed drag is not counted.
			g.Drag(5, "left");
			Assert.NotNull(Game.Manager.boxes[5].room);
			g.Drag(4, "up");
			Assert.Null(Game.Manager.boxes[4].room);
			Assert.NotNull(Game.Manager.boxes[1].room);
			Assert.Equal(1, Game.Manager.DragCount);
		}
	}

	[Fact]
	public void AKeyOpensTheExitsDoor()
	{
		using (Game g = Game.Board(2, 3, Game.Room(0, Player, 3), Game.Room(2, Goal, 2), Game.Room(4, "<character>3</character>", 2)))
		{
			Assert.NotNull(Game.Manager.boxes[2].GetComponentInChildren<Door>());
			// Sliding the key's room up into empty cell 1 lets the player walk in. After that the
			// key is gone and the exit's door is removed.
			g.Drag(4, "up");
			Assert.Equal("PlayerObject", Game.Character(1));
			Assert.Null(Object.FindObjectsOfType<Key>().FirstOrDefault());
			Assert.Null(Game.Manager.boxes[2].GetComponentInChildren<Door>());
		}
	}

	[Fact]
	public void PauseResumeRetryAndTheBackKeyInAStage()
	{
		using (Game g = Game.Board(1, 3, Game.Room(0, Player, 3), Game.Room(2, Goal, 2)))
		{
			g.Do("tap PauseButton", "wait 1.2");
			Assert.Equal(1f, Game.Find<UIPanel>("PausePanel").alpha);
			Assert.Equal(0f, Game.Find<UIPanel>("GamePanel").alpha);
			g.Do("tap ResumeButton", "wait 1.2");
			Assert.Equal(0f, Game.Find<UIPanel>("PausePanel").alpha);
			Assert.Equal(1f, Game.Find<UIPanel>("GamePanel").alpha);
			GameManager before = Game.Manager;
			// Retry rebuilds the stage, so Game.Manager becomes a new GameManager.
			g.Do("tap PauseButton", "wait 1.2", "tap RetryButton", "wait 0.2");
			Assert.NotSame(before, Game.Manager);
			g.Ready();
			g.Do("key escape", "wait 1.2");
			Assert.Equal(1f, Game.Find<UIPanel>("ExitPanel").alpha);
			g.Do("tap NoButton", "wait 1.2");
			Assert.Equal(0f, Game.Find<UIPanel>("ExitPanel").alpha);
			g.Do("key escape", "wait 1.2", "tap YesButton", "wait 0.2");
			Assert.Equal("1_MainMenu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void ATapLeavesAnInkEffectThatFadesAndGoes()
	{
		using (Game g = new Game())
		{
			// A tap on a screen point rather than a named object leaves an InkEffect clone, which
			// is gone 1.5 s later.
			g.Do("wait 1", "tap StartButton", "wait 1.5", "tap 100 100");
			Assert.NotNull(GameObject.Find("InkEffect(Clone)"));
			g.Do("wait 1.5");
			Assert.Null(GameObject.Find("InkEffect(Clone)"));
		}
	}

	[Fact]
	public void EachChapterPlaysItsTrackAndTheEndStoryTheIllustrationTrack()
	{
		using (Game g = new Game())
		{
			// The menu music comes from Main Camera. In a stage, the Sound object plays the
			// chapter's own track at that chapter's volume.
			Assert.Contains("Main Camera plays mainmenu", g.Do("wait 1", "tap StartButton", "wait 1"));
			g.Stage(2, 5, Game.Map(1, 3, Game.Room(0, Player, 3), Game.Room(2, Goal, 2)));
			Assert.Contains("Sound plays gameplay2 at volume 0.3", g.Do("wait 1.5"));
			g.Write("SubTitle", 3, 5, "<Game><End><Scene id=\"1\"><image>end</image><text lang=\"kor\">끝</text><text lang=\"eng\">End</text><color>Black</color></Scene></End></Game>");
			g.Stage(3, 5, Game.Map(1, 3, Game.Room(0, Player, 3), Game.Room(1, "", 1, 2, 3), Game.Room(2, Goal, 2)));
			Assert.Contains("Sound plays gameplay1 at volume 0.6", g.Do("wait 1.5"));
			g.Do("wait 1");
			for (int i = 0; i < 5; i++) g.Tap(1);
			// Clearing this stage and passing NextButton brings the end story, which plays illust.
			Assert.Contains("Sound plays illust", g.Do("wait 5", "tap NextButton", "wait 1.5"));
		}
	}
}
