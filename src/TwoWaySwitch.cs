/*
 * Routes one input to one of two outputs. isOnFirst and isOnSecond are kept opposite to each
 * other. On every frame changeState sends setOn to the selected output and setOff to the other
 * while the input is on, and setOff to both while it is off. An unlocked click triggers the
 * animator, flips the position, counts a move when MoveCounter exists and plays a sound. The
 * moving flag then ignores further clicks for just over waitTime seconds. setLock blocks clicks;
 * deactivate returns to the first output and unlocks.
 */
using UnityEngine;

public class TwoWaySwitch : MonoBehaviour {
	
	Animator switchAnimator;
	
	bool isOnFirst = true;
	bool isOnSecond;

	bool moving;
	float timeSinceMove;
	float waitTime = 0.4f;

	public GameObject input;
	private BasePoweredCompontent inputState;

	public GameObject outputOne;
	public GameObject outputTwo;

	private GameObject moveCounter;

	private bool isLocked;

	private AudioSource moveSound;
	
	// Use this for initialization
	void Start () {
		switchAnimator = gameObject.GetComponent<Animator>();
		inputState = input.GetComponent<BasePoweredCompontent>();
		moveCounter = GameObject.Find ("MoveCounter");
		moveSound = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {

		if (moving) {
			// timeSinceMove accumulates until it exceeds 0.4 s, and the next frame clears moving,
			// so clicks are ignored for at least about 0.4 s.
			if (timeSinceMove > waitTime) {
				timeSinceMove = 0;
				moving = false;
			}
			else {
				timeSinceMove += Time.deltaTime;
			}
		}

		changeState();
	}
	
	void OnMouseUp() {
		if (!isLocked)
		{
			if (isOnFirst && !moving) {
				switchAnimator.SetTrigger("moveToSecond");
				isOnFirst = false;
				isOnSecond = true;
				moving = true;
				// Without a MoveCounter object in the scene, the click still switches but nothing
				// is scored.
				if (moveCounter != null) {
					GameScores.scores.addSwitchMove();
					moveCounter.SendMessage("incrementMoves");
				}
				playSound ();
			}
			else if (isOnSecond && !moving) {
				switchAnimator.SetTrigger("moveToFirst");
				isOnFirst = true;
				isOnSecond = false;
				moving = true;
				if (moveCounter != null) {
					GameScores.scores.addSwitchMove();
					moveCounter.SendMessage("incrementMoves");
				}
				playSound ();
			}
			// Refreshing the outputs here applies the new position in the same frame rather than
			// on the next Update. It runs even when the click was ignored because the switch was
			// moving.
			changeState ();
		}
	}

	private void changeState () {
		if (inputState == null) {
			inputState = input.GetComponent<BasePoweredCompontent>();
		}

		if (inputState.getState() == true) {
			if (isOnFirst) {
				outputOne.SendMessage("setOn");
				outputTwo.SendMessage("setOff");
			}
			else if (isOnSecond) {
				outputOne.SendMessage("setOff");
				outputTwo.SendMessage("setOn");
			}
		}
		else {
			//Deactivated
			outputOne.SendMessage("setOff");
			outputTwo.SendMessage("setOff");
		}
	}

	void deactivate() {
		// The animator is triggered only when leaving the second position, but the state is reset
		// to first either way.
		if (isOnSecond)
		{
			switchAnimator.SetTrigger("moveToFirst");
		}
		isOnFirst = true;
		isOnSecond = false;
		isLocked = false;
		changeState ();
	}

	private void setLock () {
		isLocked = true;
	}

	/// <summary>
	/// Flips the position with animation but without the lock, moving, scoring or sound checks;
	/// changeSwitchPosition flips it without animation.
	/// </summary>
	private void toggleSwitch() {
		if (isOnFirst) {
			switchAnimator.SetTrigger("moveToSecond");
			isOnFirst = false;
			isOnSecond = true;
		}
		else if (isOnSecond) {
			switchAnimator.SetTrigger("moveToFirst");
			isOnFirst = true;
			isOnSecond = false;
		}
	}

	private void changeSwitchPosition() {
		if (isOnFirst) {
			isOnFirst = false;
			isOnSecond = true;
		} else if (isOnSecond) {
			isOnFirst = true;
			isOnSecond = false;
		}
	}

	private void playSound() {
		if (SoundManager.soundOn) {
			moveSound.Play ();
		}
	}
}
