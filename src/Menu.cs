/*
 * An in-level menu that slides in from its start position to x = 0 and back. Start fills the tier
 * and level labels from LevelIndex in upper case, pins z to -4, records the start position and
 * scales moveSpeed by ConfigInfo.globalScaleUp. The activateMenu and deactivateMenu messages flip
 * menuActive. Update then slides toward x = 0 or back to the start until menuInPosition matches.
 * restartLevel forwards restart to levelManager.
 */
using System;
using UnityEngine;

public class Menu : MonoBehaviour {
	
	Vector3 startPosition;

	public GameObject levelManager;
	
	Animator menuAnimator;
	
	public GameObject tierText;
	public GameObject levelText;
	
	public float moveSpeed = 12f;
	
	bool menuInPosition;
	bool menuActive;
	
	// Use this for initialization
	void Start () {
		menuAnimator = gameObject.GetComponent<Animator>();
		
		TextMesh tierTextMesh = tierText.GetComponent<TextMesh>();
		TextMesh levelTextMesh = levelText.GetComponent<TextMesh>();
		tierTextMesh.text = LevelIndex.getCurrentTierName().ToUpper();
		levelTextMesh.text = LevelIndex.getCurrentLevelName().ToUpper();

		gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -4f);

		startPosition = gameObject.transform.position;
		moveSpeed = moveSpeed * ConfigInfo.globalScaleUp;
		
	}
	
	// Update is called once per frame
	void Update () {
		if (menuActive && !menuInPosition) {
			moveToPosition();
		}
		else if (!menuActive && menuInPosition) {
			moveToStart ();
		}
	}
	
	
	void moveToPosition () {
		Vector3 targetPosition = new Vector3(0, startPosition.y, startPosition.z);
		
		// Only x differs between the two points, so this is a unit x vector. Arrival is tested as
		// x >= 0, so the slide ends only when approaching from negative x.
		Vector3 positionOffset = (targetPosition - startPosition).normalized;
		
		// Translate uses the object's local space by default, so the object's rotation affects the
		// actual direction.
		transform.Translate(positionOffset * moveSpeed * Time.deltaTime);
		
		if (transform.position.x >= 0) {
			transform.position = new Vector3(0, transform.position.y, transform.position.z);
			menuInPosition = true;
		}
	}
	
	
	void moveToStart () {
		// The return direction is recomputed from the current position on each frame. Arrival
		// snaps x back to startPosition.x and clears menuInPosition.
		Vector3 positionOffset = (startPosition - transform.position).normalized;
		
		transform.Translate(positionOffset * moveSpeed * Time.deltaTime);
		
		if (transform.position.x <= startPosition.x) {
			transform.position = new Vector3(startPosition.x, transform.position.y, transform.position.z);
			menuInPosition = false;
		}
	}
	
	void activateMenu () {
		menuActive = true;
	}
	
	void deactivateMenu () {
		menuActive = false;
	}

	void restartLevel() {
		//Send message to levelmanager
		levelManager.SendMessage ("restart");
	}
}
