/*
 * xUnit tests that play the game through a Game harness, which builds boards from Game.Room cells,
 * feeds it drag, tap and wait commands, and returns the printed output as text for the asserts.
 * Each test holds its Game in a using block, so the harness is disposed even when an assert fails.
 * State is read back through Game.Manager and Game.Main after each move, and Game.Manager is
 * fetched again each time because a restarted stage replaces it. Board cells are numbered row by
 * row from 0, so a board made with 2 and 3 has cells 0 to 5.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The rules that play rests on, played on small boards of the save folder.
public class RoomMoveTests
{
	/// <summary>
	/// These are copied into constants so that the Room calls below stay short.
	/// </summary>
	const string Player = Game.Player, Goal = Game.Goal;

	[Fact]
	public void StickedRoomsStayAndCloudCellsTakeNoRoom()
	{
		// Cell 3 is sticked and cell 5 sits beside the cloud cell 4, so neither drag has a free
		// place to move to.
		using (Game g = Game.Board(2, 3, Game.Room(0, Player, 3), Game.Room(2, Goal, 2), Game.Room(3, "<sticked/>", 1), Game.Room(4, "<cloud/>"), Game.Room(5, "", 2)))
		{
			g.Drag(3, "up");
			Assert.NotNull(Game.Manager.boxes[3].room);
			g.Drag(5, "left");
			Assert.NotNull(Game.Manager.boxes[5].room);
			// A drag that moves nothing is not counted.
			Assert.Equal(0, Game.Manager.DragCount);
		}
	}

	[Fact]
	public void OneWayRoomsSlideOnlyAlongTheirWay()
	{
		// On a board 3 cells wide, a drag up moves a room from cell 4 to cell 4 - 3 = 1.
		using (Game g = Game.Board(2, 3, Game.Room(0, Player, 3), Game.Room(2, Goal, 2), Game.Room(4, "<oneway>1</oneway>", 1)))
		{
			// The sideways drag goes against the one-way direction, so the room stays in cell 4.
			g.Drag(4, "left");
			Assert.NotNull(Game.Manager.boxes[4].room);
			g.Drag(4, "up");
			// The OneWay component is found in cell 1, so it moved with its room.
			Assert.NotNull(Game.Manager.boxes[1].GetComponentInChildren<OneWay>());
			Assert.Null(Game.Manager.boxes[4].room);
		}
	}

	[Fact]
	public void LinkedRoomsSlideTogetherAndFollowEachOther()
	{
		// Cells 6 and 7 name each other as links, and cell 8 is an ordinary room placed beside
		// them.
		using (Game g = Game.Board(3, 3, Game.Room(0, Player, 3), Game.Room(2, Goal, 2), Game.Room(6, "<linked>7</linked>", 1), Game.Room(7, "<linked>6</linked>", 1), Game.Room(8, "", 1)))
		{
			g.Drag(6, "up");
			GameManager gm = Game.Manager;
			Assert.Null(gm.boxes[6].room);
			Assert.Null(gm.boxes[7].room);
			// After both rooms move up by 3, each link target is renumbered to the other room's
			// new cell, so 7 becomes 4 and 6 becomes 3.
			Assert.Equal(4, gm.boxes[3].GetComponentInChildren<linked>().getTarget());
			Assert.Equal(3, gm.boxes[4].GetComponentInChildren<linked>().getTarget());
			// Moving a linked pair counts as a single drag.
			Assert.Equal(1, gm.DragCount);
		}
	}
}

public class CharacterTests
{
	const string Player = Game.Player, Goal = Game.Goal;

	[Fact]
	public void AMonsterThatMeetsThePlayerAttacksAndTheStageStartsAgain()
	{
		using (Game g = Game.Board(2, 3, Game.Room(0, Player, 3), Game.Room(2, Goal, 2), Game.Room(4, "<character>2</character>", 2)))
		{
			GameManager before = Game.Manager;
			// The output of the drag and of the wait is joined so that messages printed at either
			// step can be found.
			string played = g.Drag(4, "up") + g.Do("wait 2");
			Assert.Contains("monster attack!!!", played);
			Assert.Contains("Game Over", played);
			// A different GameManager instance shows that the stage was built again.
			Assert.NotSame(before, Game.Manager);
			// The restarted board holds the monster in its starting cell 4 again.
			Assert.Equal("MonsterObject", Game.Character(4));
		}
	}

	[Fact]
	public void TheBlueMonsterCrushesAFireOgreThatBlocksThePlayer()
	{
		using (Game g = Game.Board(2, 3, Game.Room(0, "<character>5</character>", 3), Game.Room(2, Goal, 2), Game.Room(3, Player, 3), Game.Room(4, "<character>4</character>", 2)))
		{
			// This first drag puts the player in cell 3, the place the blue monster's route is
			// checked against.
			g.Drag(3, "right");
			Assert.Equal("PlayerObject", Game.Character(3));
			// The blue monster moves up from cell 4 to cell 1, and no FireOgre object is left
			// anywhere in the scene.
			g.Drag(4, "up");
			Assert.Equal("MonsterBObject", Game.Character(1));
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<FireOgre>());
		}
	}

	[Fact]
	public void TheKeyFoxWalksWithThePlayerAndOpensTheDoorWhenReached()
	{
		// Only the player's room is dragged, yet the fox in cell 5 also ends up one row higher, in
		// cell 1.
		using (Game g = Game.Board(2, 4, Game.Room(3, Goal, 2), Game.Room(4, Player, 1), Game.Room(5, "<character>6</character>", 1)))
		{
			g.Drag(4, "up");
			Assert.Equal("PlayerObject", Game.Character(0));
			Assert.Equal("KeyFox", Game.Character(1));
		}
		// This second board checks the door. The door starts in goal cell 2 and is gone once the
		// fox has been reached.
		using (Game g = Game.Board(2, 3, Game.Room(0, Player, 3), Game.Room(2, Goal, 2), Game.Room(4, "<character>6</character>", 2)))
		{
			Assert.NotNull(Game.Manager.boxes[2].GetComponentInChildren<Door>());
			g.Drag(0, "down");
			g.Do("wait 3");
			Assert.Equal("PlayerObject", Game.Character(4));
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<KeyFox>());
			Assert.Null(Game.Manager.boxes[2].GetComponentInChildren<Door>());
		}
	}

	[Fact]
	public void APortalCarriesACharacterToTheOtherPortal()
	{
		// The player's route passes through the portal in cell 4. After the wait, the player is in
		// cell 5 and the cell the room moved into holds no character.
		using (Game g = Game.Board(2, 3, Game.Room(0, Player, 3), Game.Room(2, Goal, 4), Game.Room(4, "<portal/>", 2), Game.Room(5, "<portal/>", 1)))
		{
			g.Drag(4, "up");
			g.Do("wait 2");
			Assert.Equal("PlayerObject", Game.Character(5));
			Assert.Null(Game.Character(1));
		}
	}
}

public class ProgressTests
{
	/// <summary>
	/// A 1-by-3 map with the player in cell 0 and the goal in cell 2, rebuilt on every read.
	/// </summary>
	static string OneStep { get { return Game.Map(1, 3, Game.Room(0, Game.Player, 3), Game.Room(2, Game.Goal, 2)); } }

	[Fact]
	public void StarsFollowTheDragCountAndTheBestIsKept()
	{
		using (Game g = new Game())
		{
			g.Stage(3, 5, OneStep);
			Make_Star stars = Game.Find<Make_Star>("Make_Star");
			// The three arrays are read side by side. Going by these rows, 17 drags earn 1 star,
			// 16 or 7 earn 2, and 6 earn 3. The kept value is the best result so far, so the final
			// 17 still leaves 3.
			int[] drags = { 17, 16, 7, 6, 17 }, earned = { 1, 2, 2, 3, 1 }, kept = { 1, 2, 2, 3, 3 };
			for (int i = 0; i < drags.Length; i++)
			{
				Game.Manager.DragCount = drags[i];
				stars.MakinStar();
				Assert.Equal(earned[i], stars.numStar);
				// For chapter 3, stage 5, the score is stored at index [2, 4].
				Assert.Equal(kept[i], Game.Main.score[2, 4]);
			}
		}
	}

	[Fact]
	public void AClearedStageOpensTheNextOneAcrossChaptersAndTheLastReturnsToTheMenu()
	{
		using (Game g = new Game())
		{
			g.Stage(1, 9, OneStep);
			// The cleared mark is set above stage 1-9, so clearing 1-9 leaves it at 20.
			Game.Main.setClearStage(20);
			Game.Manager.incrementStage();
			Assert.Equal(2, Game.Main.chapter);
			Assert.Equal(1, Game.Main.stage);
			Assert.Equal(20, Game.Main.ClearStage);
			// Stage 3-3 is the 21st stage (2 × 9 + 3), one past the mark, so clearing it raises
			// the mark to 21.
			g.Stage(3, 3, OneStep);
			Game.Manager.incrementStage();
			Assert.Equal(21, Game.Main.ClearStage);
			g.Stage(6, 9, OneStep);
			Game.Manager.incrementStage();
			// Clearing 6-9 prints the all-clear message and returns to the main menu scene.
			Assert.Contains("stage All Clear", g.Do("wait 0.1"));
			Assert.Equal("1_MainMenu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void TheAdsChanceFailsOverToTheNextStage()
	{
		using (Game g = new Game())
		{
			g.Stage(3, 5, OneStep);
			// This picks the first seed from 0 to 99 whose first System.Random draw below 100 is
			// under 10, then seeds UnityEngine.Random with it.
			int seed = Enumerable.Range(0, 100).First(s => new System.Random(s).Next(0, 100) < 10);
			UnityEngine.Random.InitState(seed);
			Game.Manager.incrementStage();
			string shown = g.Do("wait 0.1");
			Assert.Contains("HandleInterstitialFailedToLoad event received with message: No ad network", shown);
			Assert.Equal("2_GameScene", Application.loadedLevelName);
			// Although no ad can load, the game scene is loaded again with the next stage, 6.
			Assert.Equal(6, Game.Main.stage);
		}
	}

	[Fact]
	public void ChapterSixStageEightPlaysTheEpilogueAndOpensTheLastStageOnlyWithEnoughStars()
	{
		using (Game g = new Game())
		{
			// Clearing 6-8 keeps the stage at 8 and swaps the UI root for the credit root.
			g.Stage(6, 8, OneStep);
			Game.Manager.incrementStage();
			Assert.Equal(8, Game.Main.stage);
			Assert.Null(GameObject.Find("UI Root"));
			Assert.NotNull(GameObject.Find("Credit Root"));
			g.Do("wait 4");
			Assert.Equal("C01", Game.Find<UISprite>("Credit").spriteName);
			g.Do("wait 72");
			Assert.Equal("1_MainMenu", Application.loadedLevelName);
			g.Stage(6, 8, OneStep);
			// Cells i / 9, i % 9 for i from 0 to 49 give 3 stars to all 45 stages of chapters 1 to
			// 5 and to the first 5 of chapter 6.
			for (int i = 0; i < 50; i++) Game.Main.score[i / 9, i % 9] = 3;
			Game.Manager.incrementStage();
			Assert.Equal(9, Game.Main.stage);
			// With enough stars the mark becomes 5 × 9 + 8 = 53, and stage 9 opens instead of the
			// epilogue.
			Assert.Equal(53, Game.Main.ClearStage);
		}
	}
}

public class FileTests
{
	[Theory]
	[InlineData(null, "FileNotFoundException")]
	[InlineData("<Game row=\"1\" column=\"2\"><Map index=\"0\">", "XmlException")]
	[InlineData("<Game row=\"1\" column=\"2\"><Map index=\"0\"><direction>3</direction><goal/></Map><Map index=\"1\"><direction>2</direction><goal/></Map></Game>", "ArgumentException")]
	[InlineData("<Game row=\"1\" column=\"2\"><Map index=\"2\"><direction>3</direction></Map></Game>", "IndexOutOfRangeException")]
	public void ABrokenMapBuildsNoBoard(string map, string error)
	{
		using (Game g = new Game())
		{
			// A null map writes no file for stage 7-1, and the other maps are written for stage
			// 3-5. The rows cover a cut-off document, two maps with a goal, and a map index past a
			// 1-by-2 board.
			Assert.Contains(error, map == null ? g.Stage(7, 1) : g.Stage(3, 5, map));
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<BoxScript>());
		}
	}

	[Fact]
	public void AStoryWithAStrayElementAbortsItsLoading()
	{
		using (Game g = new Game())
		{
			// The story file for 3-5 has a Slide element with no scene attribute, which the loader
			// reports as an error.
			g.Write("SubTitle", 3, 5, "<Game><Start><Slide id=\"1\"/></Start></Game>");
			Assert.Contains("parameter xml haven't name \"scene\"", g.Stage(3, 5, Game.Map(1, 3, Game.Room(0, Game.Player, 3), Game.Room(2, Game.Goal, 2))));
			Assert.Equal("", Game.Find<UILabel>("SubtitleLabel").text);
			// With its story loading stopped, the stage is never started.
			Assert.False(Game.Manager.isStarted);
		}
	}

	[Fact]
	public void ASaveFileHoldingAnotherTypeIsRefused()
	{
		using (Game g = new Game(false))
		{
			Directory.CreateDirectory(g.Save);
			using (FileStream file = File.Create(Path.Combine(g.Save, "game.data")))
				new BinaryFormatter().Serialize(file, new List<int> { 1 });
			// Reading MainManager.Instance loads game.data, and a stored List<int> makes it throw
			// instead of returning a manager.
			SerializationException refused = Assert.Throws<SerializationException>(() => MainManager.Instance);
			Assert.Contains("Unexpected type in save file", refused.Message);
		}
	}
}

public class StageDataTests
{
	[Fact]
	public void EveryStageOfTheListBuildsItsBoardWithoutAnError()
	{
		using (Game g = new Game())
		{
			g.Do("wait 1");
			string[] stages = Directory.GetFiles(Path.Combine(g.Save, "Map")).Select(Path.GetFileNameWithoutExtension).ToArray();
			// 54 maps is 6 chapters of 9 stages.
			Assert.Equal(54, stages.Length);
			foreach (string name in stages)
			{
				// The first character is dropped and the rest is split on S, so a name ending in
				// 3S5 gives chapter 3, stage 5.
				string[] cs = name.Substring(1).Split('S');
				string shown = g.Stage(int.Parse(cs[0]), int.Parse(cs[1]), File.ReadAllText(Path.Combine(g.Save, "Map", name + ".xml"))) + g.Do("tap SubtitleSkip", "wait 1");
				// Tutorial.Start starts the game before the player has started: that one is the game's own, on every stage.
				Assert.Empty(Regex.Split(shown, "(?m)^(?=System\\.)").Where(b => b.StartsWith("System.") && !b.Contains("at Tutorial.Start()")));
				// Each stage must leave boxes on the board and exactly one player.
				Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<BoxScript>());
				Assert.Single(UnityEngine.Object.FindObjectsOfType<PlayerObject>());
			}
		}
	}
}

public class NewKindStageTests
{
	// The stages that bring in a new kind, cleared by a player's moves (each followed by a 3 s wait).
	[Theory]
	[InlineData(1, 3, "two-way room and its door", "tap 252 -126|tap 252 -126|drag 252 -126 -200 0|tap 0 -126")]
	[InlineData(2, 1, "key and locked exit", "drag 252 126 -200 0|drag 0 126 0 -200")]
	[InlineData(2, 3, "monster", "drag -168 0 134 0|drag -168 168 0 -134")]
	[InlineData(3, 1, "sticked and cloud", "tap 0 168|tap 0 168|tap 0 168|tap 0 168|tap 0 168|drag 168 -168 -134 0|drag 0 -168 0 134")]
	[InlineData(4, 1, "one-way both ways", "drag 0 0 -134 0|drag 0 168 0 -134|drag -168 -168 134 0")]
	[InlineData(4, 2, "linked pair", "drag -112 112 179 0|drag -336 112 179 0")]
	[InlineData(5, 1, "blue monster and fire ogre", "drag -112 -112 179 0|tap 112 -112|drag 112 -112 -179 0|tap -112 -112|drag 112 112 0 -179")]
	[InlineData(5, 2, "key fox", "drag -336 -112 179 0|drag -112 -112 179 0|drag 112 -112 -179 0|drag 336 -112 -179 0")]
	[InlineData(6, 1, "portal pair", "drag -168 168 134 0|drag -168 -168 134 0")]
	public void AStageWithANewKindCanBeCleared(int chapter, int stage, string kind, string moves)
	{
		using (Game g = new Game())
		{
			g.Stage(chapter, stage);
			// The subtitle is skipped by its button when that button exists, and otherwise by a
			// tap at a fixed point.
			g.Do(GameObject.Find("SubtitleSkip") != null ? "tap SubtitleSkip" : "tap 0 340", "wait 4");
			// Each move is followed by a 3-second wait, and a final 6-second wait leaves time for
			// the clear message to print.
			string played = string.Concat(moves.Split('|').Select(move => g.Do(move, "wait 3"))) + g.Do("wait 6");
			// The kind is passed as the failure message, so a failing row names what it tested.
			Assert.True(played.Contains("stage Clear"), kind);
		}
	}
}
