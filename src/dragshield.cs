/*
 * Lets the first finger on the screen drag a Rigidbody2D, keeping the gap between finger and
 * object the same as when the touch began.
 */
using UnityEngine;
using UnityEngine.UI;

public class dragshield : MonoBehaviour
{
    private float deltaX;
    private float deltaY;
    private Rigidbody2D rb;


	// Use this for initialization
	void Start ()
    {
        rb = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(Input.touchCount > 0)
        {
            // Only the first touch is read. Any other fingers are ignored.
            Touch touch = Input.GetTouch(0);

            Vector2 touchPos = Camera.main.ScreenToWorldPoint(touch.position);
            switch(touch.phase)
            {
                case TouchPhase.Began:
                    // Stores the gap between finger and object. For example, a finger at x = 1 on
                    // an object at x = 0.5 gives deltaX = 0.5.
                    deltaX = touchPos.x - transform.position.x;
                    deltaY = touchPos.y - transform.position.y;
                    break;

                case TouchPhase.Moved:
                    // Subtracting the stored gap keeps the object from jumping so its centre sits
                    // under the finger.
                    rb.MovePosition(new Vector2(touchPos.x - deltaX, touchPos.y - deltaY));
                    break;
                case TouchPhase.Ended:
                    // Stops any leftover movement when the finger lifts.
                    rb.velocity = Vector2.zero;
                    break;
            }
        }
	}
}
