/*
 * Sets this object's BoxCollider2D to a smaller square on tall, narrow screens and a larger one
 * otherwise, once at Start.
 */
using UnityEngine;

public class ScaleToScreen : MonoBehaviour {

    private BoxCollider2D boxColliderObject;

    // Use this for initialization
    void Start () {
        boxColliderObject = gameObject.GetComponent<BoxCollider2D>();

        float width = Screen.width;
        float height = Screen.height;

        // A 1080x2340 screen gives 0.46, so the collider becomes 4.5; a 1080x1920 screen gives
        // 0.5625, so it becomes 5.
        if((width / height) < 0.55f)
        {
            boxColliderObject.size = new Vector2(4.5f, 4.5f);
        }
        else
        {
            boxColliderObject.size = new Vector2(5f, 5f);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
