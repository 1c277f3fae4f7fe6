/*
 * Gives the sprite a random name from Cloud1 to Cloud3, since Next(1,4) excludes 4.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{
    void Start()
    {
		System.Random ran = new System.Random ();
		string _spriteName = "Cloud";
		int dra = ran.Next (1,4);
		Debug.Log ("cloud num : " + dra);
        UISprite mySprite = this.gameObject.GetComponent<UISprite>();
        mySprite.spriteName = _spriteName + dra;
    }
    void Update()
    {
    }
}
