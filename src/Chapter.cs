/*
 * Chapter select button that shows its numbered sprite and forwards clicks to the menu manager
 * unless the chapter is locked.
 */
using UnityEngine;

public class Chapter : MonoBehaviour {

	public int Index;
	UIButton bt;
	Chapter _this;
	public MenuManager menumanager;
	bool locked = false;
	UISprite sprite;
	int chapter;
	string spriteName = "chapter";

	public void Start()
	{
		bt = this.gameObject.GetComponent<UIButton>();
		 int ClearStage = MainManager.Instance.ClearStage;
		 // Assumes nine stages per chapter. ClearStage 20 gives chapter 2, so Index 3 stays open
		 // and Index 4 gets the "w" sprite and is locked.
		 chapter = ClearStage/9;
		 locked = false;
		 
		 menumanager = GameObject.Find("MainMenu_Manager").GetComponent<MenuManager>();
		_this = this;
		sprite = this.GetComponentInChildren<UISprite>();
		 bt.onClick.Add (new EventDelegate(()=> {
			if(!locked)
				menumanager.Select_Chpater(_this); 
		}));
		
	}
	
	/// <summary>
	/// Runs every frame, and nothing here sets locked back to false.
	/// </summary>
	void Update() {
		sprite.spriteName = spriteName+Index;
		if( (chapter + 1) < Index ) {
			sprite.spriteName = "w"+spriteName +Index;
			locked =true;
		}
	}
}
