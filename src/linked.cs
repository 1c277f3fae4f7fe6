/*
 * Holds the board index of the partner box that BoxScript reads.
 */
using UnityEngine;

public class linked : MonoBehaviour {
	public int Target;
	public void setTarget(int index){
		Target = index;
	}
	public int getTarget(){
		return Target;
	}
}
