using UnityEngine;

public class RestartButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Same reset as OptionButtonCtrl.RemoveGameData, but it does not reload the scene.
	/// </summary>
	public void RemoveGameData(){
		MainManager.Instance.setClearStage(0);
		MainManager.Instance.setLastPlayedStage(0);
		MainManager.Instance.setChapter(1);
		
		BinaryFileIO.binarySaveFile(MainManager.Instance , "game.data");
	}
}
