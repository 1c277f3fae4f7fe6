/*
 * Switches the option sub-views by reparenting the toggles and credit object between LookOB, where
 * they are shown, and UnlookOB, where they are hidden. It also plays the credits movie and resets
 * saved progress.
 */
using UnityEngine;

public class OptionButtonCtrl : MonoBehaviour {

	public GameObject Toggle;
	public GameObject KoreanToggle;
	public GameObject EnglishToggle;
	public GameObject Credit;
	
	public Transform LookOB;
	public Transform UnlookOB;

	public Transform MainLookOB;
	public Transform MainUnlookOB;

	public TweenAlpha menuAlphaTween;
	public TweenAlpha mainAlphaTween;

	CreditScript creditScript;

	public void Make_Credit()
	{
		Credit.transform.parent = LookOB;
		// creditScript is set only here, so Remove_Credit needs Make_Credit to have run first; the
		// object is found by the name "Text".
		creditScript = GameObject.Find("Text").GetComponent<CreditScript>();
		creditScript.CreditStart();
		Toggle.transform.parent = UnlookOB;
		KoreanToggle.transform.parent = UnlookOB;
		EnglishToggle.transform.parent = UnlookOB;
		Handheld.PlayFullScreenMovie ("credits.mp4",Color.black, FullScreenMovieControlMode.CancelOnInput);
	}

	public void Remove_Credit()
	{
		Credit.transform.parent = UnlookOB;
		creditScript.CreditExit();
	}
	
	public void OptionButton()
	{
		// Ignores the press while the menu fade is running.
		if(menuAlphaTween.enabled) return;

		Toggle.transform.parent = LookOB;
		Credit.transform.parent = UnlookOB;
		KoreanToggle.transform.parent = UnlookOB;
		EnglishToggle.transform.parent = UnlookOB;
	}

	public void RemoveGameData()
	{
		MainManager.Instance.setClearStage(0);
		MainManager.Instance.setLastPlayedStage(0);
		MainManager.Instance.setChapter(1);
		
		// Saves the reset values to "game.data", then reloads the menu so it starts from them.
		BinaryFileIO.binarySaveFile(MainManager.Instance , "game.data");
		
		Application.LoadLevel("1_MainMenu");
	}

	public void EnglishButton()
	{
		KoreanToggle.transform.parent = LookOB;
		EnglishToggle.transform.parent = LookOB;
		Credit.transform.parent = UnlookOB;
		Toggle.transform.parent = UnlookOB;
	}
	

}
