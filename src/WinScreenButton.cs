using UnityEngine;

public class WinScreenButton : MonoBehaviour {

	//Need reference to LevelManager
	public GameObject levelManager;
	public GameObject winScreen;
	public GameObject fader;

	//Determining if replay or next button
	public bool isReplay;
	public bool isNext;

	//Push down timer
	float timeSincePress;
	float timeToWait;
	bool pressed = false;

	//Initial position
	Vector3 initialPosition;

	//collider
	BoxCollider2D collider;

	// Use this for initialization
	void Start () {
		if (fader == null) {
			fader = GameObject.Find("LevelFader");
		}
		if (levelManager == null) {
			levelManager = GameObject.Find("LevelManager");
		}

		initialPosition = this.transform.position;
		collider = this.gameObject.GetComponent<BoxCollider2D>();
		// Stays disabled until the end screen reports buttonStopped.
		collider.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The level changes only after the fader's fadeTime has passed, so the fade covers the
		// load.
		if (isNext && pressed) {
			if (timeSincePress >= timeToWait) {
				timeSincePress = 0;
				pressed = false;

				if (!LevelManager.endlessMode) {
					LevelIndex.advanceLevel();
				}
				else {
					GameScores.scores.randomizeEndRoutine();
					AlternateLevelRandomizer.loadRandomLevel();
				}
			}
			timeSincePress += Time.deltaTime;
		}
	}

	//Depression detection
	void OnMouseUp() {
		if (isReplay) {
			levelManager.SendMessage("restart");
			winScreen.SendMessage("stopEnd");
		}
		else if (isNext) {
			fader.SendMessage("startFade");
			winScreen.SendMessage("stopAd");

			timeSincePress = 0;
			pressed = true;
			timeToWait = fader.GetComponent<FaderControl>().fadeTime;
			System.GC.Collect();
		}
		// Restores the raised position and disables presses until the next slide-in finishes.
		this.transform.position = initialPosition;
		collider.enabled = false;
	}

	void OnMouseDown() {
		// Sinks the button by 0.03 units while it is held.
		Vector3 downPosition = initialPosition + new Vector3(0, -.03f, 0);
		this.transform.position = downPosition;
	}

	//Lets us know we can re-enable the collider because we've stopped moving
	void buttonStopped() {
		// The rest position is taken from where the slide ended, so the press offset is measured
		// from there.
		initialPosition = this.transform.position;
		collider.enabled = true;
	}
}
