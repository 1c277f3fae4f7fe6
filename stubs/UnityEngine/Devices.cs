// Stand-in for the Unity engine: plain stand-ins for devices (audio, movies, camera, colliders, textures, text).
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// Play prints what it plays, with the volume that would be heard.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		// Plays the clip when its object wakes, as a scene's music does.
		public bool playOnAwake;
		public void Play()
		{
			Debug.Log("[audio] " + gameObject.name + " plays " + (clip == null ? "nothing" : clip.name) + " at volume " + volume * AudioListener.volume);
		}
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Debug.Log("[movie] " + path);
		}
	}

	// The interface camera: screen pixels (origin bottom left) to interface units with 0,0 at the screen's centre.
	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x - Screen.width / 2, p.y - Screen.height / 2, p.z); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture : Object
	{
		public int width = 1, height = 1;
	}

	public class Texture2D : Texture { }
}
