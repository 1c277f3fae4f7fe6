/*
 * Ink click effect that picks a random size and steps through ink sprites on a per-frame counter
 * while its alpha tween runs.
 */
using UnityEngine;

public class MouseEffectScript : IngameObject {

	public int timer;
	public TweenAlpha tpscript;
	
	// Use this for initialization
	void Start () {
		base.Start ();
		System.Random random = new System.Random ();
		// The divisor is a random number from 5 up to 9. At a screen height of 720 this gives a
		// width of about 80 to 144, and height matches it.
		width = Screen.height / ( ((float)random.NextDouble()*4.0f) + 5.0f);

		height = width;
	}
	
	// Update is called once per frame
	void Update () {
		timer ++;
		tpscript.enabled = true;

		// The timer counts frames, not seconds, so the sprite swaps happen at frames 1, 5, 10 and
		// 20.
		if (timer == 1) {
			setSprite("ink_effect_1");
		} else if (timer == 5) {
			setSprite("ink_effect_2");
		} else if (timer == 10) {
			setSprite("ink_effect_3");
		} else if (timer == 20) {
			setSprite("ink_effect_4");
		} else if (timer == 30) {
			setSprite("ink_effect_4");
		}
	}

	public void destroy() {
		Destroy (this.gameObject);
	}
}
