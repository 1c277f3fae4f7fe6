/*
 * Spins an image clockwise at rotateSpeed degrees per second while stateRotate is set, placed at
 * the position of the BoxObject sharing its parent.
 */
using UnityEngine;

public class ExitInfoImageRotation : IngameObject
{
	public float rotateSpeed=60.0f;
	private bool stateRotate=true;

	public void StartRotattion(){
		stateRotate = true;
	}
	public void stopRotation(){
		stateRotate = false;
	}

	void Start ()
	{
		position = this.gameObject.transform.parent.GetComponentInChildren<BoxObject> ().position;
	}

	void Update ()
	{
		if (stateRotate) {   
			transform.Rotate (0, 0, -(Time.deltaTime * rotateSpeed));
		}
	}
}
