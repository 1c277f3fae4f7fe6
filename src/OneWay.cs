/*
 * Reads this cell's one-way direction from DataManager and shows an updown or leftright sprite at
 * 90% of the cover's size.
 */
using System.Collections;
using UnityEngine;

public class OneWay : BoxObject
{
	private int onewayDirection;

	public int getOneWayDirection(){
		return onewayDirection;
	}

    void Start()
    {
        base.Start();
        DataManager __data = gm.dataManager;
        ArrayList directData = __data.maponewaydirectiondata[index];
        if (directData != null)
        {
            onewayDirection = (int)directData[0];
            Debug.Log("onewayDirection : " + onewayDirection);
        }
        string __spriteName = "updown";
		string _spriteName = "leftright";
        UISprite mySprite = this.gameObject.GetComponent<UISprite>();
        // Only 1 and 2 change the sprite; with no data the direction stays 0 and the sprite is
        // left as it is.
        if (onewayDirection == 1)
        {
            mySprite.spriteName = __spriteName;
        }
		if (onewayDirection == 2)
		{
			mySprite.spriteName = _spriteName;
		}
		width = this.transform.parent.GetComponent<BoxObjectCover> ().width*0.9f;
		height = this.transform.parent.GetComponent<BoxObjectCover> ().height*0.9f;
    }

    void Update()
    {
    }
}
