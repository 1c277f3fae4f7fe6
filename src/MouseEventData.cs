/*
 * Keeps the previously clicked box and a counter that addTime flips between 0 and 1.
 */
using UnityEngine;

public class MouseEventData {

	private BoxObject mBeforeClick;
	private int mTime;

	public MouseEventData(BoxObject _boxScript) {
		mBeforeClick = _boxScript;
	}

	public int time {
		get {
			return mTime;
		}
	}

	public BoxObject beforeClick {
		get {
			return mBeforeClick;
		}
	}

	/// <summary>
	/// Alternates 0, 1, 0, 1 on successive calls.
	/// </summary>
	public void addTime() {
		mTime += 1;
		mTime = mTime % 2;
	}
	
	
}
