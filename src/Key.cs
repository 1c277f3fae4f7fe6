/*
 * A key item that loops its animation at 10 fps, is sized to 90% of a box, and keeps Item's rule
 * of never moving.
 */
using UnityEngine;

public class Key : Item {
	
	protected void Start () {
		base.Start ();
		this.TPScript.duration = 1f;
		
		this.animationName [0] = "bujeok";

		chSprite.framesPerSecond = 10;
		chSprite.loop = true;
		chSprite.namePrefix = animationName[0];
		
		width = (int) (__roomSize * 0.9f); 
		height = (int) (__roomSize * 0.9f); 
	}
	
	// Update is called once per frame
	private void Update () {
		base.Update ();

	}
}
