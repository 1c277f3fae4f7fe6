/*
 * Holds a chapter index number as a public field.
 */
using UnityEngine;

public class ChapterIndex : MonoBehaviour {
	public int Chapter_Index;
}
