/*
 * Shows illustrated subtitle slides before and after a stage, read from an XML file picked by the
 * current chapter and stage. Start caches the label and two full-screen textures, then delays
 * onSceneLoaded, which parses the file's Start and End lists and shows the first start scene.
 * slideNextScene moves one shared sceneIndex through the start list while startflag is true, then
 * through the end list. Running off a list, or calling skipScene, calls the matching end handler.
 * That handler hides the overlay, runs its registered callbacks, and tells GameManager to start
 * the game or advance the stage.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Xml;

public class SubtitleManager : MonoBehaviour
{
	private bool DebugMode = false;

	/// <summary>
	/// Read once in Start: 0 shows korSubtitle, 1 shows engSubtitle, and any other value shows the
	/// text "error".
	/// </summary>
	private int languagetag;
    
    private bool mSceneloaded;
    
	private UILabel subtitle;
	
	private UITexture backgroundf;
	
	private UITexture backgroundb;
	
	/// <summary>
	/// Holds the length of the first start scene's illustname; at 6, ShowStartScene plays the
	/// chapter sound and onStartSceneEndEvent skips it.
	/// </summary>
	private int countTutorial = 0;
    
	/// <summary>
	/// One slide: an id taken from the element's first attribute, an image name, a color code (0
	/// black, 1 white, 2 red) and both subtitle texts.
	/// </summary>
	public class Scene
	{
        public int id;
        public string illustname;
        public int color;
        public string korSubtitle;
        public string engSubtitle;

        public enum textcolor { BLACK=0, WHITE=1, RED=2 };
		
		
	}
	
    XmlDocument SubtitleResource = new XmlDocument();
    
    ArrayList startScenes = new ArrayList();

    ArrayList endScenes = new ArrayList();

    /// <summary>
    /// Cursor into whichever list is active; after each shown scene it points at the next one.
    /// </summary>
    int sceneIndex = 0;

    /// <summary>
    /// True during the start slides; onStartSceneEndEvent, skipScene and slideNextScene clear it,
    /// so later slides read endScenes.
    /// </summary>
    bool startflag = true;

    ArrayList startSceneEndEvent = new ArrayList();

    ArrayList endSceneEndEvent = new ArrayList();

    ArrayList changeSceneEvent = new ArrayList();

    string beforeSubTitle = "";

    GameObject subtitleRoot;

    // Use this for initialization
    void Start()
    {
		languagetag = MainManager.Instance.language;
		
        if (DebugMode) Debug.Log("Load ilust");

        /******************************************************************************************************
         * Load Subtitle Xml
         ******************************************************************************************************/
        SubtitleResource = new XmlDocument();
		// The parent must have children with these exact names, or Find returns null and the
		// chained GetComponent call throws.
		subtitle = transform.parent.Find("SubtitleLabelbg").GetComponentInChildren<UILabel>();
		backgroundf = transform.parent.Find("SubtitleBackground-f").GetComponent<UITexture>();
		backgroundf.width = 1280;
		backgroundf.height = 720;

		backgroundb = transform.parent.Find("SubtitleBackground-b").GetComponent<UITexture>();
		backgroundb.width = 1280;
		backgroundb.height = 720;
        // The grandparent is the whole overlay that showScene() and hideScene() switch on and off.
        subtitleRoot = transform.parent.parent.gameObject;
        Invoke("onSceneLoaded", 0.05f);
    }


    void onSceneLoaded()
    {
        CancelInvoke("onSceneLoaded");

        try
        {
            // For example, chapter 2 and stage 3 give <persistentDataPath>/SubTitle/C2S3.xml.
            using (XmlTextReader reader = new XmlTextReader(Application.persistentDataPath+"/SubTitle/C"+MainManager.Instance.chapter+"S"+MainManager.Instance.stage+".xml")) {
                // A null resolver stops the reader from fetching external DTDs or entities that
                // the file refers to.
                reader.XmlResolver = null;
                SubtitleResource.Load(reader);
            }
        }
        catch (Exception e)
        {
            onStartSceneEndEvent();
            return;
        }
		backgroundb.GetComponent<UIWidget> ().alpha = 0f;
		backgroundf.GetComponent<UIWidget> ().alpha = 1f;

        // Expects a root element named Game; Start and End are both optional, and a missing one
        // leaves its list empty.
        XmlNode game = SubtitleResource.SelectSingleNode("Game");
        
        XmlNode sceneStart  = game.SelectSingleNode("Start");
        XmlNode sceneEnd    = game.SelectSingleNode("End");

		if (sceneStart != null)
        {
            XmlNodeList sceneStarts = sceneStart.ChildNodes;
            // Every child must be a Scene element, or parseSceneFromXml throws.
            foreach (XmlNode sceneXml in sceneStarts)
            {
                startScenes.Add(parseSceneFromXml(sceneXml));
            }
        }

        if (sceneEnd != null)
        {
            foreach (XmlNode sceneXml in sceneEnd)
            {
                endScenes.Add(parseSceneFromXml(sceneXml));
            }
        }		
						
		backgroundb.gameObject.SetActive (false);

		mSceneloaded = true;
        
        if (DebugMode) {
        	foreach (Scene scene in startScenes) { 
        		Debug.Log(scene.id); 
                Debug.Log(scene.illustname);
                Debug.Log(scene.korSubtitle);
                Debug.Log(scene.engSubtitle);
        	}
        
        	foreach (Scene scene in endScenes) { 
        		Debug.Log(scene.id); 
                Debug.Log(scene.illustname);
                Debug.Log(scene.korSubtitle);
                Debug.Log(scene.engSubtitle);
        	}
        }
		ShowStartScene ();
	}

    /// <summary>
    /// Reads the id from the first attribute whatever its name, so a non-numeric value throws
    /// FormatException; unknown children are ignored.
    /// </summary>
    public Scene parseSceneFromXml(XmlNode sceneXml)
    {

        if (!sceneXml.Name.Equals("Scene"))
        {
            throw new Exception("parameter xml haven't name \"scene\" try parse and correct your code");
        }

        Scene scene = new Scene();

        scene.id = int.Parse(sceneXml.Attributes.Item(0).Value);
        foreach (XmlNode child in sceneXml.ChildNodes)
        {
            if (child.Name.Equals("image"))
            {
                scene.illustname = child.FirstChild.Value;
                
            }
            else if (child.Name.Equals("text"))
            {
                // The language also comes from the first attribute; values other than kor or eng
                // are ignored.
                if (child.Attributes.Item(0).Value.Equals("kor"))
                {
                    scene.korSubtitle = child.InnerText;
                    
                }
                else if (child.Attributes.Item(0).Value.Equals("eng"))
                {
                    scene.engSubtitle = child.InnerText;
                        
                }

            }
            else if (child.Name.Equals("color"))
            {
				// Color names are case-sensitive; an unknown or missing color keeps the default 0,
				// which is black.
				string colorName = child.InnerText;
                if (colorName.Equals("Black")){
                		scene.color = 0;
                }
				else if (colorName.Equals("White")) {
                		scene.color = 1;
                }
                else if (colorName.Equals("Red")) {
                	scene.color = 2;
                }
            }
        }
        return scene;
    }

    public void ShowStartScene()
    {
        sceneIndex = 0;
        if (startScenes.Count <= sceneIndex) {
            onStartSceneEndEvent();
            return;
        }
        // Turns the overlay on before the first slide is filled in.
        showScene();

        try
        {
            showScene((Scene)startScenes[sceneIndex]);
            
			Scene scene = (Scene) startScenes [sceneIndex];
			// Example: a six-character illustname plays the chapter sound here, so
			// onStartSceneEndEvent does not play it again.
			countTutorial = scene.illustname.Length;

			if(countTutorial == 6)
			{
				AudioCtlr actlr =GameObject.Find ("Sound").GetComponent<AudioCtlr>();
				actlr.chapterSoundPlay();
			}

        }
        catch (ArgumentOutOfRangeException e)
        {
            onStartSceneEndEvent();
        }

        // Leaves the cursor at 1, so the first slideNextScene shows the second start scene.
        sceneIndex++;
       
    }

	/// <summary>
	/// Relies on startflag already being false, so later slideNextScene calls walk endScenes.
	/// </summary>
	public void ShowEndScene()
	{

		Debug.Log("end audio change need!@@@@@@@@@@@@@@@ 2222222222222222 ");
		AudioCtlr actlr =GameObject.Find ("Sound").GetComponent<AudioCtlr>();

		
		
		actlr.illustSoundPlay();

		sceneIndex = 0;
		if (endScenes.Count <= sceneIndex) {
			onEndSceneEndEvent ();
			return;
		}
		showScene();
		try {
			showScene((Scene) endScenes [sceneIndex]);
		} catch (ArgumentOutOfRangeException e) {
			onEndSceneEndEvent();
		}
		sceneIndex++;
	}

    public void slideNextScene()
    {
        Debug.Log(sceneIndex);

        Scene scene;

        if (startflag)
        {
            // Once the start list is used up, ends the start phase and resets the cursor, so the
            // next call shows endScenes[0].
            if (startScenes.Count <= sceneIndex) {
                onStartSceneEndEvent();

                sceneIndex = 0;
                startflag = false;
                return;
            }
            scene = (Scene)startScenes[sceneIndex];
        }
        else
        {
            if (endScenes.Count <= sceneIndex) {
                onEndSceneEndEvent();
                return;
            }
            scene = (Scene)endScenes[sceneIndex];
        }

        showScene();
        showScene(scene);

        sceneIndex++;
    }


    void showScene(Scene scene)
    {
		// The image loads in a coroutine, while the text and colors below change at once.
		StartCoroutine (AssetStremingTexture.readFile ("/SubTitle/Image", scene.illustname+".jpg",backgroundf,new EventDelegate()));

		string sstext = "error";
		Color ssColor = Color.black;
		if (languagetag == 1) {
						sstext = scene.engSubtitle;

				} else if (languagetag == 0) {
						sstext = scene.korSubtitle;
				}

		subtitle.text = sstext;
		subtitle.color = ssColor;

		// Any color code other than 0, 1 or 2 keeps black text and the previous effect color.
		if (scene.color == 0) 
						{
								subtitle.color = Color.black;
								subtitle.effectColor = Color.white;
						}
		else if (scene.color == 1) 
			{
					subtitle.color = Color.white;
					subtitle.effectColor = Color.black;
			}

		if (scene.color == 2) 
				{
						subtitle.color = Color.red;
						subtitle.effectColor = Color.yellow;
				}

		UITexture stbg = subtitle.parent.GetComponent<UITexture> ();
		// Pads the label's parent texture by 20 in each dimension; for example, a 300x40 label
		// gives a 320x60 box.
		stbg.width = subtitle.width+20;
		stbg.height = subtitle.height+20;



    }

	void hideScene()
	{
			subtitle.alpha = 0;
			backgroundf.alpha = 0;
			subtitleRoot.gameObject.SetActive (false);
	}
	void showScene()
	{
			subtitleRoot.gameObject.SetActive (true);
			subtitle.alpha = 1;
			backgroundf.alpha = 1;
	}

	public void onStartSceneEndEvent()
	{
		Debug.Log("start audio change need!@@@@@@@@@@@@@@@!!!!!!!!!!!!!!!!!!!!! ");
		

		// Plays the chapter sound unless ShowStartScene already played it for a six-character
		// illustname.
		if (countTutorial != 6) {
			AudioCtlr actlr =GameObject.Find ("Sound").GetComponent<AudioCtlr>();
			actlr.chapterSoundPlay();
		}
		
		hideScene();

		// Starts gameplay before running the callbacks.
		GameManager gm = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		gm.GameStarted();
		
		Debug.Log ("startend");
		startflag = false;

		foreach (EventDelegate eventdelegate in startSceneEndEvent) {
		    eventdelegate.Execute ();
		}
	}
    public void onEndSceneEndEvent()
    {
		Debug.Log("end audio change need!@@@@@@@@@@@@@@@ 111111111111111 ");
		

		hideScene();
		Debug.Log("endScene End");

        foreach (EventDelegate eventdelegate in endSceneEndEvent)
        {
            	eventdelegate.Execute ();
        }

        Debug.Log("stageClear");

		GameManager gm = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		// Runs after the end callbacks.
		gm.incrementStage ();

    }
    /// <summary>
    /// Clears the list first, so at most one start callback is kept.
    /// </summary>
    void setOnStartSceneEndCallbackEvent(EventDelegate callback)
    {
        // once call override
        startSceneEndEvent.Clear();
        startSceneEndEvent.Add(callback);
    }

    void addOnEndSceneEndCallbackEvent(EventHandler callback)
    {
        endSceneEndEvent.Add(callback);
    }

    void setOnChangeCallbackEvent(EventDelegate callback)
    {
        // once call override
        changeSceneEvent.Clear();
        changeSceneEvent.Add(callback);
    }

    // Update is called once per frame
    void Update()
    {
    }
    
    public void skipScene()
    {
        // During the start slides, ends them and readies the cursor for the end list; otherwise
        // finishes the end sequence at once.
        if(startflag)
        	{
				startflag = false;
				sceneIndex = 0;
				onStartSceneEndEvent();
        	}
        else
        	onEndSceneEndEvent();
        

    }
}
