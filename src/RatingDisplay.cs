/*
 * Turns the move count into a one-to-three star rating, records it in GameScores, then reveals the
 * stars one by one. displayRating picks the count and restarts the timer; Update shows each icon
 * once its delay passes, stopping at the chosen count and sending ratingDone to the WinScreen
 * object.
 */
using UnityEngine;

public class RatingDisplay : MonoBehaviour {

	//Components
	public GameObject icon1;
	public GameObject icon2;
	public GameObject icon3;
	LevelManager lvlManager; //LevelManager containing moves counter

	//Star display delay
	float timeElapsed;
	float displayDelay = 2.5f;
	float betweenDisplays = 0.7f;
	bool display;
	int numToDisplay;
	int displayNumber = 1;

	GameObject winScreen;

	// Use this for initialization
	void Start () {
		lvlManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
		winScreen = GameObject.Find("WinScreen");
	}

	// Update is called once per frame
	void Update () {
		if (display) {
			if (displayNumber == 1) {
				if (timeElapsed >= displayDelay) {
					icon1.SendMessage("setDisplay", true);
					displayNumber ++;
					if (numToDisplay == 1) {
						display = false;
						winScreen.SendMessage("ratingDone");
					}
				}
			}
			else if (displayNumber == 2) {
				// Delays accumulate on the same timer, so with the defaults the second star
				// appears at 3.2 s and the third at 3.9 s.
				if (timeElapsed >= displayDelay + betweenDisplays) {
					icon2.SendMessage("setDisplay", true);
					displayNumber ++;
					if (numToDisplay == 2) {
						display = false;
						winScreen.SendMessage("ratingDone");
					}
				}
			}
			else if (displayNumber == 3) {
				if (timeElapsed >= displayDelay + betweenDisplays*2) {
					icon3.SendMessage("setDisplay", true);
					display = false;
					winScreen.SendMessage("ratingDone");
				}
			}
			timeElapsed += Time.deltaTime;
		}
	}

	//Displays the rating on the scoreboard
	void displayRating() {

		setReferences();

		//Used to keep track of time so we can delay displaying the stars
		timeElapsed = 0;
		display = true;
		displayNumber = 1;

		// Thresholds are tested from three stars down: with threeStarMoves 10 and twoStarMoves 15,
		// 12 moves fails the first test and gets two stars, and anything above 15 gets one.
		if (MoveCounter.numMoves <= lvlManager.threeStarMoves) {
			Debug.Log("THREE STARS");
			numToDisplay = 3;
		}
		else if (MoveCounter.numMoves <= lvlManager.twoStarMoves) {
			Debug.Log("TWO STARS");
			numToDisplay = 2;
		}
		else {
			Debug.Log("ONE STAR");
			numToDisplay = 1;
		}
		GameScores.scores.addLevelScore(LevelIndex.getCurrentLevelName(), numToDisplay);
		// Endless runs also add a temporary endless score, on top of the per-level score saved
		// above.
		if (PlayerPrefs.HasKey("LevelType") && PlayerPrefs.GetString("LevelType").Equals("Endless"))
			GameScores.scores.addTempEndlessScore(numToDisplay);
	}

	//Helper function of set references
	void setReferences() {
		if (lvlManager == null) {
			lvlManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
		}
	}
}
