/*
 * On each left mouse press, spawns the effect prefab under effectRoot at the click's world
 * position.
 */
using UnityEngine;

public class MouseEffectGenerator : MonoBehaviour {

	public GameObject effectObject;

	public Transform effectRoot;

	public Camera camera;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 mousePosition = camera.ScreenToWorldPoint(Input.mousePosition);
			
			// The effect is parented and its local scale reset to 1 before it is positioned, so it
			// takes on the root's scale.
			GameObject myEffect = Instantiate(effectObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			myEffect.transform.parent = effectRoot;
			myEffect.transform.localScale = new Vector3(1,1,1);
			
			MouseEffectScript thisScript = myEffect.GetComponent<MouseEffectScript>();
			thisScript.transform.position = mousePosition;
		}
	}
}
