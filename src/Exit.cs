/*
 * Spins an exit marker clockwise at rotateSpeed degrees per second at 80% of a cell; stageClear
 * makes it speed up and shrink to nothing.
 */
using UnityEngine;

public class Exit : IngameObject {
	public bool stageClearStart = false;


	public float rotateSpeed=60.0f;
	private bool stateRotate=true;

	private float rotateSpeedStep = 1.0f;
	private float shrinkStep = 0.1f;


	public void StartRotattion(){
		stateRotate = true;
	}
	public void stopRotation(){
		stateRotate = false;
	}

	void Start(){
		base.Start ();
		
		this.position = new Vector3(0.0f, 0.0f, 0.0f);
		this.width = gm.information.BoxSize*0.8f;
		this.height = gm.information.BoxSize*0.8f;

	}

	void Update(){
		if (stateRotate) {   
			transform.Rotate (0, 0, -(Time.deltaTime * rotateSpeed));
		}
		// Steps grow per frame, not per second. The first frame shrinks the marker by 0.105 and
		// adds 1.2 to the speed.
		if (stageClearStart) {
			rotateSpeedStep *= 1.2f;
			shrinkStep *= 1.05f;
			width 	-= shrinkStep;
			height	-= shrinkStep;
			rotateSpeed+= rotateSpeedStep;

			if (width <= 0.0f) {
				width 	= 0.0f;
				height 	= 0.0f;
			}
		}
	}

	public void stageClear(){
		stageClearStart = true;
	}
}
