/*
 * Board layout values for the scene: box width, box height, the box size that pieces scale from,
 * and the grid's column and row counts.
 */
using UnityEngine;

public class GMInformation : MonoBehaviour {
	
	public float BoxWidth;
	public float BoxHeight;
	
	public float BoxSize;

	public int column;
	public int row;
    
	public int getColumn() {
		return column;
	}
	
	public int getRow() {
		return row;
	}

}
