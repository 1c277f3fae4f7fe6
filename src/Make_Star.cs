/*
 * Decides and shows the result stars for a finished stage. MakinStar starts the result background
 * animation and a two-clip sound, then compares gm.DragCount with the stage's base star value to
 * pick 1 to 3 stars, raising but never lowering the stored score in MainManager. Update waits
 * until that background animation has stopped, then, once only, spawns three Star objects at the
 * marked positions and fades in the three buttons. MakinStar has to run before the animation ends,
 * because numStar is copied into each Star when it is spawned.
 */
using UnityEngine;
using System.Collections;

public class Make_Star : MonoBehaviour {

	private GameManager gm;

	public GameObject ResultPanel; 
	
	public GameObject StarPos01;
	public GameObject StarPos02;
	public GameObject StarPos03;

	public TweenAlpha TweenButton1;
	public TweenAlpha TweenButton2;
	public TweenAlpha TweenButton3;

	public GameObject Star;
	GameObject go;

	private UISpriteAnimation uis;
	private bool spriteBackGround = false;

	public int numStar = 0;

	/// <summary>
	/// Field initializer, so the singleton is read when this component is created.
	/// </summary>
	MainManager Main = MainManager.Instance;

	public AudioClip soundLine;
	public AudioClip soundCircle;

	void Awake()
	{
		gm = GameObject.Find ("GameManager").GetComponent<GameManager>();
	}

	// Use this for initialization
	void Start () {
		go = GameObject.FindWithTag("background");
		uis = go.GetComponent<UISpriteAnimation>();
		
		UISprite tmp = go.GetComponent<UISprite>();
		
		// Clears the background sprite and fixes it at unit scale and 1280 by 720 before the
		// result animation is put on it.
		tmp.spriteName = string.Empty;
		
		tmp.transform.localScale = new Vector3(1,1,1);
		
		tmp.SetDimensions(1280,720);
	}

	// Update is called once per frame
	void Update () {
		// spriteBackGround makes the star spawning and button fades happen on one frame only.
		if (uis.namePrefix == "reult" && uis.isPlaying == false && spriteBackGround == false) 
		{
			spriteBackGround = true;
			oneStar();
			twoStar();
			threeStar();

			TweenButton1.from = 0f;
			TweenButton1.to = 1.0f;
			TweenButton1.ResetToBeginning();
			TweenButton1.enabled = true;
			
			
			
			TweenButton2.from = 0f;
			TweenButton2.to = 1.0f;
			TweenButton2.ResetToBeginning();
			TweenButton2.enabled = true;
			
			
			
			TweenButton3.from = 0f;
			TweenButton3.to = 1.0f;
			TweenButton3.ResetToBeginning();
			TweenButton3.enabled = true;

		}
	}
	
	private void startBackgroundImage()
	{
		uis.Reset();
		uis.namePrefix = "reult";
		uis.framesPerSecond = 25;
		uis.loop = true;
		uis.loop = false;
	}

	IEnumerator SoundFunction()
	{
		audio.clip = soundLine;
		audio.volume = 0.8f;
		audio.pitch = 1.0f;
		audio.Play ();
		// Waits for the first clip's length before swapping clips, so both play back to back on
		// the same AudioSource.
		yield return new WaitForSeconds( audio.clip.length );
		audio.clip = soundCircle;
		audio.volume = 0.3f;
		audio.pitch = 1.06f;
		audio.Play ();
	}
	
	public void MakinStar()
	{
		startBackgroundImage();
		StartCoroutine( SoundFunction() );

		int defaultStar = gm.dataManager._star;
		Debug.Log("defaultStar : " + defaultStar);
		Debug.Log("gm.DragCount : " + gm.DragCount);
		// Thresholds are relative to defaultStar: with defaultStar 20, a DragCount of 25 gives 3
		// stars, 35 gives 2, and 36 gives 1.
		if (defaultStar + 5 >= gm.DragCount) {
			// Chapter and stage start at 1, hence the minus one; the stored score is only raised,
			// so a replay cannot lower an earlier rating.
			if ( Main.score[Main.chapter-1, Main.stage-1] < 3 )
			{
				Main.score[Main.chapter-1, Main.stage-1] = 3;	
			}
			Debug.Log("별 세개");
			numStar = 3;
		}
		else if (defaultStar + 15>= gm.DragCount) {
			if ( Main.score[Main.chapter-1, Main.stage-1] < 2 )
			{
				Main.score[Main.chapter-1, Main.stage-1] = 2;	
			}
			Debug.Log("별 두개");
			numStar = 2;
		} else {
			// In the one-star case the score is written only when it is still 0, which keeps any
			// better earlier result.
			if ( Main.score[Main.chapter-1, Main.stage-1] == 0 )
			{
				Debug.Log("chatper " + Main.chapter );
				Debug.Log("stage " + Main.stage );

				Main.score[Main.chapter-1, Main.stage-1] = 1;
				Debug.Log( Main.score[Main.chapter-1, Main.stage-1] );
			}
			numStar = 1;
		}
	
	}

	public void oneStar()
	{

		// Each star gets its own position (1, 2 or 3) and the awarded total, so each Star can
		// compare the two itself.
		GameObject t_go = (GameObject)Instantiate (Star);
		t_go.transform.parent = ResultPanel.transform;
		t_go.transform.position = StarPos01.transform.position;
		t_go.transform.localScale = new Vector3 (1, 1, 1);
		Star t_scStar = t_go.GetComponent<Star> ();
		t_scStar.numStar = 1;
		t_scStar.numTotalStar = numStar;

	}

	public void twoStar()
	{
		
		GameObject t_go = (GameObject)Instantiate (Star);
		t_go.transform.parent = ResultPanel.transform;
		t_go.transform.position = StarPos02.transform.position;
		t_go.transform.localScale = new Vector3 (1, 1, 1);
		Star t_scStar = t_go.GetComponent<Star> ();
		t_scStar.numStar = 2;
		t_scStar.numTotalStar = numStar;
		
	}

	public void threeStar()
	{
		
		GameObject t_go = (GameObject)Instantiate (Star);
		t_go.transform.parent = ResultPanel.transform;
		t_go.transform.position = StarPos03.transform.position;
		t_go.transform.localScale = new Vector3 (1, 1, 1);
		Star t_scStar = t_go.GetComponent<Star> ();
		t_scStar.numStar = 3;
		t_scStar.numTotalStar = numStar;
		
	}

}
