/*
 * Wires the attached UI button's click to the menu manager's startStage, passing this component
 * itself.
 */
using UnityEngine;

public class Button : MonoBehaviour {

	public int Index;
	
	public MenuManager menumanager;
	Button _this;
	
	public void Start()
	{
		UIButton bt = this.gameObject.GetComponent<UIButton>();
	     _this = this;
		 menumanager = GameObject.Find("MainMenu_Manager").GetComponent<MenuManager>();
		 bt.onClick.Add (new EventDelegate(()=> {
			menumanager.startStage(_this); 
		}));
	}
}
