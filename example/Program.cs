// The start: it does the engine's part. It builds the game's three scenes (Scenes.cs), runs the
// frame loop and turns the lines a player types into waits, touches and the back key.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const string Usage = "usage: wait S | tap NAME | tap X Y | drag NAME DX DY | drag X Y DX DY | key escape | show";

	public static void Main()
	{
		Scenes.Register();
		Engine.LoadLevel(0);
		Engine.Frame();
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Run(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		float s, dx, dy;
		Vector2 at;
		switch (w[0])
		{
		case "wait":
			if (w.Length == 2 && Num(w[1], out s)) { Engine.Wait(s); return; }
			break;
		case "tap":
			if (w.Length >= 2) { if (Place(w, 1, w.Length, out at)) Touch(at, null); return; }
			break;
		case "drag":
			if (w.Length >= 4 && Num(w[w.Length - 2], out dx) && Num(w[w.Length - 1], out dy))
			{
				if (Place(w, 1, w.Length - 2, out at)) Touch(at, new Vector2(dx, dy));
				return;
			}
			break;
		case "key":
			if (w.Length == 2 && w[1] == "escape") { Engine.PressKey(KeyCode.Escape); Engine.Frame(); return; }
			break;
		case "show":
			if (w.Length == 1) { Show(); return; }
			break;
		}
		Console.WriteLine(Usage);
	}

	// Words [from, to) are either X Y or an object's name (which may hold spaces).
	static bool Place(string[] w, int from, int to, out Vector2 at)
	{
		float x, y;
		if (to - from == 2 && Num(w[from], out x) && Num(w[from + 1], out y)) { at = new Vector2(x, y); return true; }
		string name = string.Join(" ", w, from, to - from);
		GameObject go = GameObject.Find(name);
		at = go != null ? (Vector2)go.transform.position : Vector2.zero;
		if (go == null) Console.WriteLine("nothing named " + name);
		return go != null;
	}

	static void Touch(Vector2 at, Vector2? move)
	{
		UICamera.Press(at);
		Engine.Frame();
		if (move.HasValue)
		{
			UICamera.Drag(move.Value);
			Engine.Frame();
		}
		UICamera.Release();
		Engine.Frame();
	}

	// A sprite without a sprite name, a label without text or a texture without an image draws nothing, so it is left out.
	static void Show()
	{
		Console.WriteLine("-- " + Application.loadedLevelName + " at " + Fmt(MathF.Round(Time.time, 2)) + " s --");
		foreach (GameObject go in Engine.Objects)
		{
			UIWidget wd = go.GetComponent<UIWidget>();
			if (wd == null || !wd.isVisible) continue;
			string what;
			if (wd is UISprite) what = Named("sprite", ((UISprite)wd).spriteName);
			else if (wd is UILabel) what = Named("label", ((UILabel)wd).text == "" ? null : "\"" + ((UILabel)wd).text + "\"");
			else if (wd is UITexture) what = Named("texture", ((UITexture)wd).mainTexture == null ? null : ((UITexture)wd).mainTexture.name);
			else what = "widget";
			if (what == null) continue;
			Vector3 p = go.transform.position;
			float rot = go.transform.eulerAngles.z % 360f;
			if (rot < 0) rot += 360f;
			Console.WriteLine(go.name + "  at " + Fmt(MathF.Round(p.x)) + " " + Fmt(MathF.Round(p.y)) + "  size " + wd.width + "x" + wd.height
				+ "  rot " + Fmt(MathF.Round(rot) % 360f) + "  " + what + "  alpha " + Fmt(MathF.Round(wd.finalAlpha, 2)));
		}
	}

	static string Named(string kind, string value) { return string.IsNullOrEmpty(value) ? null : kind + " " + value; }
	static string Fmt(float f) { return (f == 0 ? 0f : f).ToString(CultureInfo.InvariantCulture); }
	static bool Num(string s, out float f) { return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f); }
}
