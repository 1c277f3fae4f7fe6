using UnityEngine;

/// <summary>
/// Collectible. An item never starts a move by itself.
/// </summary>
public class Item : CharacterObject {
	
	// 움직일수 있는 캐릭터인가를 체크하는 구조..
	public override bool isMovableCharacter(BoxObjectCover _target){
		
		return false;
	}
}
