using UnityEngine;

/// <summary>
/// One icon of the current along a powered wire. Wire lays the icons end to end; each runs from its
/// start to its end and jumps back to its start, so together they flow along the wire.
/// </summary>
public class CurrentIcon : MonoBehaviour {

	private Vector3 startPoint;
	private Vector3 endPoint;
	private float speedMultiplier;
	private Vector3 direction;
	private bool moving;

	// Update is called once per frame
	void Update () {
		if (moving) {
			Vector3 step = direction * speedMultiplier * Time.deltaTime;
			if (step.magnitude >= (endPoint - transform.position).magnitude) {
				transform.position = startPoint;
			} else {
				transform.Translate(step);
			}
		}
	}

	void setStartPoint (Vector3 point) {
		startPoint = point;
	}

	void setEndPoint (Vector3 point) {
		endPoint = point;
	}

	//Units per second
	void setSpeedMultiplier (float speed) {
		speedMultiplier = speed;
	}

	void setDirection (string dir) {
		if (dir.Equals("UP")) {
			direction = new Vector3(0, 1, 0);
		} else if (dir.Equals("LEFT")) {
			direction = new Vector3(-1, 0, 0);
		} else {
			direction = new Vector3(1, 0, 0);
		}
	}

	// The icon needs neither its wire nor the main menu flag to move; it takes both messages.
	void setWire (GameObject wire) {
	}

	void setMain () {
	}

	void scaleUp () {
		transform.localScale = transform.localScale * ConfigInfo.globalScaleUp;
	}

	void move () {
		moving = true;
	}

	void stop () {
		moving = false;
	}
}
