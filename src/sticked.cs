using UnityEngine;

/// <summary>
/// Marker component. Rooms that have it in their cover use the fixed H sprites.
/// </summary>
public class sticked : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log ("stick");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
