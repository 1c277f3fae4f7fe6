/*
 * Moves the credit object under LookOB's parent.
 */
using UnityEngine;

public class Create_Credit : MonoBehaviour {

	public GameObject Credit;
	public GameObject LookOB;
	public GameObject UnLookOb;
	
    
	
	public void Make_Credit () {
		Credit.transform.parent = LookOB.transform.parent;
	}
}
