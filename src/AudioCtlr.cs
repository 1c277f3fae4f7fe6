/*
 * Plays background audio one second after it is triggered, at start, per chapter or for the
 * illustration. Each trigger first picks a clip and volume, then starts the delayed play.
 */
using UnityEngine;
using System.Collections;

public class AudioCtlr : MonoBehaviour {

	public AudioClip soundGamePlay1;
	public AudioClip soundGamePlay2;
	public AudioClip illust;
	// Use this for initialization
	void Start () {
		StartCoroutine (DelayAudioPlay ());
	}

	public void chapterSoundPlay () {
		int chapter = MainManager.Instance.chapter;
		// Chapters 1, 3 and 5 use the first clip at 0.6 volume, and 2, 4 and 6 the second clip at
		// 0.3. Any other chapter keeps the current clip and volume.
		switch (chapter)
		{
		case 1 : case 3: case 5:
			audio.clip = soundGamePlay1;
			audio.volume =0.6f;
			break;
		case 2: case 4: case 6:
			audio.clip = soundGamePlay2;
			audio.volume =0.3f;
			break;
		}
		StartCoroutine (DelayAudioPlay ());
	}

	public void illustSoundPlay () {
		audio.clip = illust;
		audio.volume = 0.3f;
		StartCoroutine (DelayAudioPlay ());
	}

	IEnumerator DelayAudioPlay() {
		yield return new WaitForSeconds (1.0f);
		audio.Play ();
	}
}
