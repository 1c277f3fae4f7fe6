/*
 * Startup for the title scene. Awake reads MapInfo.xml from streaming assets, stores the stage
 * count, and copies each listed map and subtitle file to local storage. StartMovie plays the
 * opening video, then changeLogo switches the music and logo and marks the movie as done.
 * StartGame loads the main menu at chapter 1, stage 1, but does nothing until both the map copies
 * and the movie have finished.
 */
using UnityEngine;
using System;
using System.Xml;

public class Start_GM : MonoBehaviour {
	private string apkPath;
	private string persistentDataPath;
	
	private MainManager mManager;
	
	
	public AudioClip secondAudio;
	
	private bool dataSetLoaded;
	private int mapsToCopy;
	private bool movieEnd;
	void Awake()
	{
		MainManager manager = MainManager.Instance;
		apkPath = Application.streamingAssetsPath;
		persistentDataPath = Application.persistentDataPath;
		
		StartCoroutine(
			AssetStreamingFileIO.readFile(string.Empty, "MapInfo.xml", new StringCallback((string __text) => {
				XmlDocument xmlInfoDoc = new XmlDocument();
				
				xmlInfoDoc.LoadXml( __text );
				
				// The first child text of each Game/FileDirectory node is a map name without the
				// ".xml" extension.
				XmlNodeList roomName = xmlInfoDoc.SelectNodes("Game/FileDirectory");
				MainManager.Instance.setAllStage( roomName.Count );
				// readMap's callbacks count this number down to zero.
				mapsToCopy = roomName.Count;
				
				foreach(XmlNode node in roomName)
				{
					readMap(node.FirstChild.Value+".xml");
				}	
			})
			)
			);	
	}

	public void StartMovie()
	{
		// Unity pauses during full-screen playback, so changeLogo runs after the movie ends or is
		// cancelled by input.
		Handheld.PlayFullScreenMovie ("opening.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		changeLogo ();
	}
	
	public void StartGame () 
	{
		if(dataSetLoaded && movieEnd)
		{
			MainManager.Instance.setStage(1);
			MainManager.Instance.setChapter(1);
			Debug.Log ("Start_GM : MainManager.Instance.stage : " +MainManager.Instance.stage);
			Application.LoadLevel("1_MainMenu");	
		}
	}
	

	public void changeLogo()
	{
		Debug.Log ("sound change need!!!!!!!!!!!!!!!!!!!!!!");
		audio.volume = 0.6f;
		audio.clip = secondAudio;
		audio.Play ();
		GameObject.Find ("Container").gameObject.GetComponent<UISprite> ().spriteName = "Logo1";
		movieEnd = true;
	}

	void Update () {

	}
	
	private void readMap(string fileName)
	{
		string mapDir = "/Map";
		StartCoroutine(
			AssetStreamingFileIO.readFile(mapDir, fileName, new StringCallback((string __text) => {
				TextFileIO.SaveFile(__text, mapDir, fileName);
				// Set once the last map copy finishes. A missing subtitle file is never reported, so
				// the subtitle copies are not waited for.
				dataSetLoaded = --mapsToCopy == 0;
			})
			)
			);

		// Each subtitle file shares its map's file name, under /SubTitle.
		string subtitledir = "/SubTitle";
		StartCoroutine(
			AssetStreamingFileIO.readFile(subtitledir, fileName, new StringCallback((string __text) => {
				TextFileIO.SaveFile(__text, subtitledir, fileName);
			})
			)
			);
	}

	
	
}
