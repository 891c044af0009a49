/*
 * Slides the object this is attached to between fixed menu positions and shows or hides the menu
 * panels to match. moveTo activates the destination panel, stores a target position built from
 * startPosition, and raises the move flag. Update then steps the transform toward that target
 * every frame. On arrival it deactivates the panels that are no longer in view.
 */
using System;
using UnityEngine;

public class AllMenuController : MonoBehaviour {
	
	private Vector3 startPosition;
	private Vector3 targetPosition;
	
	private bool move;

	public GameObject classicMenu;
	public GameObject endlessMenu;
	public GameObject statsMenu;
	public GameObject creditsMenu;
	public GameObject mainMenu;

	string toLocation;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (move) {
			// The step is 18 world units per second scaled by frame time, so at 60 fps each frame
			// moves 0.3 units toward the target.
			Vector3 posChange = (targetPosition - transform.position).normalized * Time.deltaTime * 18;
			// If this step would overshoot, the transform snaps onto the target instead, so it
			// never oscillates past it.
			if (posChange.magnitude > (transform.position - targetPosition).magnitude) {
				transform.position = targetPosition;
				move = false;
				// Arriving at Main hides all four side panels. Arriving anywhere else hides only
				// the main panel, since the destination panel was already activated in moveTo.
				if (toLocation.Equals ("Main")) {
					classicMenu.SetActive(false);
					endlessMenu.SetActive(false);
					statsMenu.SetActive(false);
					creditsMenu.SetActive(false);
				} else {
					mainMenu.SetActive (false);
				}
			} else {
				transform.Translate(posChange);
			}
		}
	}

	/// <summary>
	/// A location string that matches no branch still overwrites toLocation but leaves move and
	/// targetPosition unchanged.
	/// </summary>
	public void moveTo (string location) {
		toLocation = location;
		if (location.Equals ("Classic")) {
			classicMenu.SetActive(true);
			// Classic and Endless sit left and right on x at -8.5 and 8.5; Stats and Credits sit
			// below and above on y.
			targetPosition = new Vector3(-8.5f, startPosition.y, startPosition.z);
			move = true;
		} else if (location.Equals ("Main")) {
			mainMenu.SetActive (true);
			targetPosition = new Vector3 (0, startPosition.y, startPosition.z);
			move = true;
		} else if (location.Equals ("Endless")) {
			endlessMenu.SetActive(true);
			targetPosition = new Vector3(8.5f, startPosition.y, startPosition.z);
			move = true;
		} else if (location.Equals ("Stats")) {
			statsMenu.SetActive(true);
			targetPosition = new Vector3 (startPosition.x, -9.5f, startPosition.z);
			move = true;
		} else if (location.Equals ("Credits")) {
			creditsMenu.SetActive(true);
			targetPosition = new Vector3 (startPosition.x, 10.5f, startPosition.z);
			move = true;
		}
	}
}
