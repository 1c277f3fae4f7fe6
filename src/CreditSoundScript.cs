using UnityEngine;

public class CreditSoundScript : MonoBehaviour {
	public AudioClip mainMenuSound;
	public AudioClip creditSound;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void mainMenuSoundPlay () {
		audio.clip = mainMenuSound;
		audio.Play ();
	}

	public void creditSoundPlay () {
		audio.clip = creditSound;
		audio.Play ();
	}
}
