/// <summary>
/// Object kinds placed on the stage; 0 means nothing.
/// </summary>
public enum gCharObject
{
    NOPE = 0,
    PLAYER = 1,
    MONSTER_1 = 2,
    KEY = 3,
	OGRE_F = 4,
    MONSTERB = 5,
    KEYFOX = 6
}

public enum gBlcokAttr
{
    NOPE = 0,
    NORMAL = 1
}
/// <summary>
/// The value 0 marks an invalid direction.
/// </summary>
public enum gDirection
{
    error = 0,
    up = 1,
    left = 2,
    right = 3,
    down = 4
}
