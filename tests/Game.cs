using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One game from a fresh save folder: the start's scenes, its frame loop and its commands, with what the game prints kept.
public class Game : IDisposable
{
	public readonly string Save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	int seen;

	public Game(bool boot = true)
	{
		Environment.SetEnvironmentVariable("GAME_SAVE_DIR", Save);
		Forget();
		Console.SetOut(output);
		if (!boot) return;
		Engine.Reset();
		Scenes.Register();
		Engine.LoadLevel(0);
		Engine.Frame();
	}

	// The game's own singletons live as long as the process, as they would on a phone between launches.
	public static void Forget()
	{
		typeof(MainManager).GetField("mThis", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Exit_ctrl_ingame.ExitState = false;
	}

	// Runs the commands as a player types them and returns what the game printed since the last time.
	public string Do(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
		string printed = output.ToString().Substring(seen);
		seen += printed.Length;
		return printed;
	}

	public static MainManager Main { get { return MainManager.Instance; } }
	public static GameManager Manager { get { return GameObject.Find("GameManager").GetComponent<GameManager>(); } }
	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public const string Player = "<character>1</character>", Goal = "<goal/>";

	// A game on a board of the save folder (chapter 3, stage 5: no story, no tutorial), its player standing ready.
	public static Game Board(int rows, int columns, params string[] rooms)
	{
		Game g = new Game();
		g.Stage(3, 5, Map(rows, columns, rooms));
		g.Ready();
		return g;
	}

	public static string Map(int rows, int columns, params string[] rooms)
	{
		return "<Game row=\"" + rows + "\" column=\"" + columns + "\">" + string.Concat(rooms) + "<star>1</star></Game>";
	}

	// A room: its directions, then what it holds, e.g. Room(0, "<character>1</character>", 3).
	public static string Room(int index, string holds, params int[] directions)
	{
		return "<Map index=\"" + index + "\">" + string.Concat(directions.Select(d => "<direction>" + d + "</direction>")) + holds + "</Map>";
	}

	public void Write(string folder, int chapter, int stage, string xml)
	{
		Directory.CreateDirectory(Path.Combine(Save, folder));
		File.WriteAllText(Path.Combine(Save, folder, "C" + chapter + "S" + stage + ".xml"), xml);
	}

	// Plays a stage of the save folder from its start, as the menu's stage button does; a map given is written there first.
	public string Stage(int chapter, int stage, string map = null)
	{
		if (map != null) Write("Map", chapter, stage, map);
		else Do("wait 1");
		Main.setChapter(chapter);
		Main.setStage(stage);
		Application.LoadLevel("2_GameScene");
		return Do("wait 0.2");
	}

	// Leaves the story and the tutorial and waits until the player stands ready.
	public void Ready()
	{
		if (GameObject.Find("SubtitleSkip") != null) Do("tap SubtitleSkip");
		Do("wait 0.5", "tap -620 -340", "wait 3");
	}

	public static Vector3 Cell(int index) { return Manager.boxes[index].transform.position; }

	public string Drag(int cell, string direction)
	{
		Vector3 p = Cell(cell);
		string d = direction == "up" ? "0 200" : direction == "down" ? "0 -200" : direction == "left" ? "-200 0" : "200 0";
		return Do("drag " + p.x + " " + p.y + " " + d, "wait 2.5");
	}

	public string Tap(int cell)
	{
		Vector3 p = Cell(cell);
		return Do("tap " + p.x + " " + p.y, "wait 2.5");
	}

	public static string Character(int cell)
	{
		CharacterObject c = Manager.boxes[cell].character;
		return c == null ? null : c.GetType().Name;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Engine.Reset();
		try { Directory.Delete(Save, true); } catch (IOException) { }
	}
}
