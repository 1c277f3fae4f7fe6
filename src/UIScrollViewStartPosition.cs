using UnityEngine;

public class UIScrollViewStartPosition : MonoBehaviour {

    public int startPositionX;

	// Use this for initialization
	void Start () {

        SpringPanel panel = gameObject.GetComponent<SpringPanel>();

        // Each chapter page is 889 units wide; for chapter 2 the target x is -1778.
        panel.target.x = - ((MainManager.Instance.chapter) * 889);
        panel.enabled = true;
    }
	
	// Update is called once per frame
	void Update () {
	}
}
