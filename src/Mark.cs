/*
 * Keeps the chapter mark and title sprites in step with MainManager's current chapter by building
 * sprite names from a prefix plus the chapter number, refreshing every 15 frames.
 */
using UnityEngine;

public class Mark : MonoBehaviour {

	private UISprite markSprite;
	private UISprite titleSprite;

	public int chapter;

	private string markSpriteName;
	private string titleSpriteName;

	private int count = 0;

	// Use this for initialization
	void Start () {
		// Children are matched by object name; if no child is named "mark" or "title", that field
		// stays null.
		UISprite[] sprites = gameObject.GetComponentsInChildren<UISprite>();

		for(int i=0; i<sprites.Length;i++){
			if(sprites[i].gameObject.name.Equals("mark")){
				markSprite = sprites[i];
			}else if(sprites[i].gameObject.name.Equals("title")){
				titleSprite = sprites[i];
			}
		}

		titleSpriteName = "char_chapter";
		markSpriteName = "chapter";
	}//Start()
	
	// Update is called once per frame
	void Update () {
		// count runs 1 to 14 and then wraps to 0, so the refresh runs every 15th frame; for
		// chapter 2 the names become "chapter2" and "char_chapter2".
		if((count = (count+1) % 15) == 0 ){
			chapter = MainManager.Instance.chapter;
			markSprite.spriteName = markSpriteName + chapter;
			titleSprite.spriteName = titleSpriteName + chapter;
		}//if(count == 0)
	}//Update()
}//class
