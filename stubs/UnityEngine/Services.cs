// Stand-in for the Unity engine: time, screen, input, application, files (WWW), logging and randomness.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return Engine.time; } }
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720, unlike Unity, which reports the real window or screen.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public enum KeyCode { None, Escape, Return, Space }

	public static class Input
	{
		/// <summary>
		/// Only button 0 can read as pressed here, while Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return Engine.keyDown == key; }
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

	public static class Application
	{
		// The save folder comes from the GAME_SAVE_DIR environment variable, or "save" in the working folder.
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
				dir = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "save" : dir);
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
		/// <summary>
		/// Always LinuxPlayer here, unlike Unity, which reports the platform the game is running
		/// on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get { return Engine.LoadedLevelName; } }
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
		public static void Quit() { Engine.HasQuit = true; }
	}

	// Reads file:// URLs from disk at once; images come back as a blank placeholder texture.
	public class WWW
	{
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public Texture2D texture { get; private set; }

		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? "/" + url.Substring(7).TrimStart('/') : url;
			texture = new Texture2D { name = Path.GetFileName(path) };
			if (File.Exists(path)) text = File.ReadAllText(path);
			else error = "File not found: " + path;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class MissingReferenceException : Exception { }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) { random = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}
