/*
 * Shows an AdMob interstitial at startup and then passes control to the StartMovie method of the
 * Start_GM component. Start creates the ad and subscribes the handlers below to its lifecycle
 * events. It then requests a load and calls Show. The interstitial field is shared, so the load
 * handler can call Show on the same ad. The failed-to-load and closed handlers call StartMovie
 * directly, and on non-Android platforms Start also schedules StartMovie three seconds ahead.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdmobScript : MonoBehaviour {

	private InterstitialAd interstitial;

    void Start()
    {
        Debug.Log("Admob Start");

        //Titleで
        string ADMOB_START_INTERSTITIAL_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		// The handlers are attached before LoadAd is called, so the load result events raised by
		// that request reach them.
		this.interstitial = new InterstitialAd(ADMOB_START_INTERSTITIAL_ID);

		// インタースティシャルの作成 およびリクエストの生成
		AdRequest request = new AdRequest.Builder().Build();

        // インタースティシャルのロードに成功した時に呼ばれるイベントハンドラです
        this.interstitial.AdLoaded += HandleInterstitialLoaded;
        // インタースティシャルのロードに失敗した時に呼ばれるイベントハンドラです
        this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        // インタースティシャル広告が開かれた時に呼ばれるイベントハンドラです
        this.interstitial.AdOpened += HandleInterstitialOpened;
        // インタースティシャル広告が閉じられる時に呼ばれるイベントハンドラです
        this.interstitial.AdClosing += HandleInterstitialClosing;
        // インタースティシャル広告が閉じられた後に呼ばれるイベントハンドラです
        this.interstitial.AdClosed += HandleInterstitialClosed;
        // ユーザーがアプリを離れた時に呼ばれるイベントハンドラです
        this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;



        // 先ほど作成したリクエストを使用して、インタースティシャルのロードを行う
        this.interstitial.LoadAd(request);
		this.interstitial.Show();

        //AndroidじゃないならSkip
        if (Application.platform != RuntimePlatform.Android) {
            // Start_GM is looked up by object name here and again in two handlers. The scene must
            // contain an object with that exact name carrying a Start_GM component, or the chained
            // calls throw.
            Start_GM startGM = GameObject.Find("Start_GM").gameObject.GetComponent<Start_GM>();
            // Invoke finds the method by its string name and runs it after 3.0 seconds, so the
            // string must match a method on Start_GM.
            startGM.Invoke("StartMovie", 3.0f);
        }



        Debug.Log("Admob END");
    }

    // Update is called once per frame
    void Update () {
	
	}

    //以下、デリゲートメソッドを実装:
    // インタースティシャルのロードに成功した時に呼ばれるイベントハンドラです
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
        // Calls Show again now that loading has completed, so the ad can be displayed once it is
        // ready.
        this.interstitial.Show();
    }


    // インタースティシャルのロードに失敗した時に呼ばれるイベントハンドラです
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
        // A failed load still calls StartMovie, so the title flow goes on even when no ad can be
        // shown.
        Start_GM startGM = GameObject.Find("Start_GM").gameObject.GetComponent<Start_GM>();
        startGM.StartMovie();
    }

    // インタースティシャル広告が開かれた時に呼ばれるイベントハンドラです
    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    // インタースティシャル広告が閉じられる時に呼ばれるイベントハンドラです
    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    // インタースティシャル広告が閉じられた後に呼ばれるイベントハンドラです
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // On platforms without the three-second Invoke, closing the ad is the usual route to
        // StartMovie once the ad has been shown.
        Start_GM startGM = GameObject.Find("Start_GM").gameObject.GetComponent<Start_GM>();
        startGM.StartMovie();
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    // ユーザーがアプリを離れた時に呼ばれるイベントハンドラです
    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }
}
