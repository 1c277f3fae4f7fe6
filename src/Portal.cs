/*
 * Plays a non-looping portal frame animation at 7 frames per second on an object 80% of a cell
 * wide.
 */
using UnityEngine;

public class Portal : IngameObject
{
    public UISpriteAnimation sprite;

	public BoxObjectCover boxObjectCoverScript_portal {
		get {
			return this.transform.parent.GetComponent<BoxObjectCover>();
		}
	}

    // Use this for initialization
    void Start()
    {
		base.Start ();

		width = gm.information.BoxSize*0.8f;
		height = gm.information.BoxSize*0.8f;


        sprite = GetComponent<UISpriteAnimation>();
        sprite.framesPerSecond = 7;
        sprite.namePrefix = "portal";
        sprite.Reset();
        sprite.loop = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Restarts the frames from the beginning; loop ends up false, so the animation runs once.
    /// </summary>
    public void startPortalSpriteChange()
    {
        sprite.loop = true;
        sprite.Reset();
        sprite.loop = false;
    }

	public void move()
	{
		
	}
}
