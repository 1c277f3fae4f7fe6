/*
 * Full-screen game-over overlay. Start fixes its size at 1152 by 648 and puts its panel at depth
 * 0. GameOverEventAnimation raises the panel to depth 20, plays the non-looping failed-mark sprite
 * and the sound, and arms Update, which calls gm.gameOver once the sprite stops playing.
 */
using UnityEngine;

public class GameOverEvent : CharacterObject {

	private UIPanel depthSetting;
    private bool animationEnd = false;
	
	private void Start () {
		base.Start ();
		this.animationName [0] = "failedmark_";

		width = 1152;
    height = 648;
    Debug.Log("game over test 111111111111");
    Debug.Log("Screen.width : " + Screen.width);
    Debug.Log("Screen.height : " + Screen.height);
    
    Debug.Log("width : " + width);
    Debug.Log("height : " + height);

    depthSetting = this.GetComponent<UIPanel>();
    depthSetting.depth =0;
	}
	
	// Update is called once per frame
	private void Update () {
    // animationEnd is cleared before gm.gameOver, so it is called once when the animation stops.
    if(chSprite.isPlaying == false && animationEnd == true){
      Debug.Log("game over test 33333333333333333");
      Debug.Log("Screen.width : " + Screen.width);
      Debug.Log("Screen.height : " + Screen.height);
    
      Debug.Log("width : " + width);
      Debug.Log("height : " + height);

      animationEnd = false;
      gm.gameOver();
    }
	}

  /// <summary>
  /// Uses the panel found in Start, so it must not run before Start has completed.
  /// </summary>
  public void GameOverEventAnimation(){
    Debug.Log("game over test 22222222222222222");
    depthSetting.depth =20;
    chSprite.framesPerSecond = 20;
    chSprite.loop = false;
    chSprite.namePrefix = this.animationName[0];
    // Set last, so Update only reacts after the sprite has been switched to the failed mark.
    animationEnd = true;
    base.audio.Play();
  }
}
