/*
 * A wire that shows power with on and off sprites. When it turns on, it fills the stretch between
 * its StartPoint and EndPoint children with pooled CurrentIcon objects that animate along it; when
 * it turns off, it stops those icons and returns them to ObjectPool. setOn and setOff build or
 * tear down icons only on a real state change, so repeated messages from gates on every frame
 * spawn no duplicates. A wire without those children catches the lookup failure and skips the
 * animation.
 */
using System;
using UnityEngine;
using System.Collections;

public class Wire : BasePoweredCompontent {
	
	public Sprite offSprite;
	public Sprite onSprite;
	
	private GameObject startPoint;
	private GameObject endPoint;
	
	private SpriteRenderer objectRenderer;

	private ArrayList currentIcons;

	private float currentIconSpawnInterval = 0.3f;

	public bool scaleUp;
	private Vector3 baseCurrentScale;

	public bool mainMenuWire;

	// Use this for initialization
	void Start () {
		objectRenderer = gameObject.GetComponent<SpriteRenderer>();
		// A missing child makes FindChild return null, and reading .gameObject then throws. The
		// catch leaves the field null, and both icon methods test startPoint.
		try{
			startPoint = transform.FindChild ("StartPoint").gameObject;
			endPoint = transform.FindChild ("EndPoint").gameObject;
		} catch (Exception) {
			//Do nothing
		}
		currentIcons = new ArrayList ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void setOn () {
		if (!isOn) {
			setupCurrentAnimation();
		}
		
		isOn = true;
		changeSprite();
	}
	
	public void setOff () {
		if (isOn) {
			removeCurrentAnimation();
		}
		
		isOn = false;
		changeSprite ();
	}
	
	private void changeSprite () {
		if (isOn) {
			objectRenderer.sprite = onSprite;
		} else {
			objectRenderer.sprite = offSprite;
		}
	}
	
	private void setupCurrentAnimation () {
		if (startPoint != null) {
			Vector3 currentIconStart = startPoint.transform.position;
			Vector3 endPointPosition = endPoint.transform.position;

			float mag = (startPoint.transform.position - endPoint.transform.position).magnitude;

			// Splits the length into a whole number of equal gaps near 0.3. For example, a length
			// of 1.0 gives 1.0 / 0.3 ≈ 3.33, which rounds to 3, so the spacing is 0.333.
			float currentIconDistance = (float)(mag / Math.Round (mag / currentIconSpawnInterval));
			if (scaleUp)
			{
				currentIconDistance = currentIconDistance * ConfigInfo.globalScaleUp;
			}

			// The ratio of the actual spacing to the 0.3 base interval; for example, 0.333 / 0.3 ≈
			// 1.11.
			float currentIconSpeedMultiplier = currentIconDistance / currentIconSpawnInterval;

			bool isUp = false;
			bool isDown = false;
			bool isLeft = false;
			bool isRight = false;
			// An end point above the start counts as an upward run. Otherwise the run is treated
			// as horizontal, leftward or rightward by x.
			if (startPoint.transform.position.y < endPoint.transform.position.y) {
				isUp = true;
			} else {
				isDown = true;
			}
			
			if (isDown) {
				if (startPoint.transform.position.x > endPoint.transform.position.x) {
					isLeft = true;
				} else {
					isRight = true;
				}
			}

			// Icons are laid head to tail from the start until the end is passed, and each icon's
			// end point is the next icon's start. A 1.0 upward run with 0.333 spacing gives icons
			// at about 0, 0.333 and 0.667.
			while ((isUp && currentIconStart.y < endPointPosition.y) || (isDown && isLeft && currentIconStart.x > endPointPosition.x) 
			       || (isDown && isRight && currentIconStart.x < endPointPosition.x)) {
				GameObject currentIcon = ObjectPool.instance.GetObjectForType("CurrentIcon", false);
				currentIcon.transform.position = currentIconStart;
				currentIcon.transform.rotation = transform.rotation;
				currentIcon.SendMessage ("setStartPoint", currentIconStart);
				currentIcon.SendMessage ("setSpeedMultiplier", currentIconSpeedMultiplier);
				
				if (isUp) {
					currentIconStart = currentIconStart + new Vector3(0, currentIconDistance, 0);
					currentIcon.SendMessage ("setDirection", "UP");
					currentIcon.SendMessage ("setEndPoint", currentIconStart);
				}
				else if (isDown && isLeft) {
					currentIconStart = currentIconStart + new Vector3(currentIconDistance * -1, 0, 0);
					currentIcon.SendMessage ("setDirection", "LEFT");
					currentIcon.SendMessage ("setEndPoint", currentIconStart);
				}
				else if (isDown && isRight) {
					currentIconStart = currentIconStart + new Vector3(currentIconDistance, 0, 0);
					currentIcon.SendMessage ("setDirection", "RIGHT");
					currentIcon.SendMessage ("setEndPoint", currentIconStart);
				}
				// Each icon is parented under the wire and tracked in currentIcons so that
				// removeCurrentAnimation can find it.
				currentIcon.transform.parent = gameObject.transform;

				currentIcon.SendMessage ("setWire", this.gameObject);
				if (scaleUp) {
					currentIcon.SendMessage ("scaleUp");					
				}
				// move is sent after the direction, end point, wire and scale are set.
				currentIcon.SendMessage ("move");
				if (mainMenuWire) {
					currentIcon.SendMessage ("setMain");
				}

				currentIcons.Add (currentIcon);
			}
		}
	}
	
	private void removeCurrentAnimation () {
		if (startPoint != null) {
			foreach (GameObject currentIcon in currentIcons) {
				// Each icon is stopped, deactivated and returned to the pool, and the list is then
				// cleared so the next setOn starts empty.
				currentIcon.SendMessage ("stop");
				currentIcon.SetActive (false);
				ObjectPool.instance.PoolObject (currentIcon);
			}
			currentIcons.Clear();
		}
	}

	public Vector3 getStartPoint () {
		return startPoint.transform.position;
	}
}
