/*
 * Marker base type for ogres. It adds no members; other pieces test against it with is.
 */
using UnityEngine;

public class Ogre : CharacterObject {
}
