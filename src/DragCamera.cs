/*
 * Pans this transform with a one-finger touch drag, moving it by the touch delta times speed.
 * After any move, the local position is pulled back inside x between -200 and 200 and y between
 * -160 and 160, snapping to 199 or 159 on the crossed side.
 */
using UnityEngine;

public class DragCamera : MonoBehaviour
{
	public int minX;
	public int maxX;
	public int minY;
	public int maxY;
	public float speed = 0.01f;


	// Use this for initialization
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
			// The x and y ranges are joined with ||, so a drag is applied whenever either axis is
			// inside its range.
			if (transform.localPosition.x > -200 && transform.localPosition.x < 200 || transform.localPosition.y > -350 && transform.localPosition.y < 350) {
				if (Input.touchCount > 0) {


					if (Input.GetTouch (0).phase == TouchPhase.Moved) {
						Vector2 delta = Input.GetTouch (0).deltaPosition;
						transform.Translate (delta.x * speed, delta.y * speed, 0);	
					}
				}
			}
			
			if (transform.localPosition.x > 200) {	
				transform.localPosition = new Vector2 (199f, transform.localPosition.y);	
			}
			
			if (transform.localPosition.x < -200) {	
				transform.localPosition = new Vector2 (-199f, transform.localPosition.y);	
			}
			
			if (transform.localPosition.y < -160) {
				transform.localPosition = new Vector2 (transform.localPosition.x, -159f);
			}
			
			if (transform.localPosition.y > 160) {
				transform.localPosition = new Vector2 (transform.localPosition.x, 159f);
			}
	}
}
