// Stand-in for hoMove, a third-party waypoint mover for Unity: it moves its object along its waypoints at speed
// units a second while moving and not paused, and sends StopRun(i) to its object on reaching waypoint i.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed = 5f;
	public bool isMoving;
	bool paused;
	int next;

	void Update ()
	{
		if (!isMoving || paused || waypoints.Length == 0)
			return;
		Vector3 to = waypoints[next].position - transform.position;
		float step = speed * Time.deltaTime;
		if (to.magnitude > step)
		{
			transform.position += to * (step / to.magnitude);
			return;
		}
		transform.position = waypoints[next].position;
		int reached = next;
		next = (next + 1) % waypoints.Length;
		SendMessage ("StopRun", reached, SendMessageOptions.DontRequireReceiver);
	}

	public void Pause () => paused = true;

	public void Resume () => paused = false;

	public void Stop () => isMoving = false;

	public void ChangeSpeed (float value) => speed = value;
}
