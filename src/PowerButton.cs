/*
 * A clickable power source that shows its inherited isOn state with sprites and pushes it to every
 * object in outputArray as setOn or setOff. Start and setStartState push the state without
 * counting a move. Each unlocked click toggles the state, sends incrementMoves to MoveCounter when
 * that object exists, records a button push and plays the click sound. setLock, received as a
 * message, blocks clicks; deactivate restores initialState, unlocks and pushes the outputs again.
 */
using UnityEngine;

public class PowerButton : BasePoweredCompontent {
	
	public Sprite offSprite;
	public Sprite pushedSprite;
	public Sprite onSprite;
	
	private AudioSource clickSound;
	
	public GameObject[] outputArray;
	
	private bool isLocked;
	
	private SpriteRenderer objectRenderer;
	
	private GameObject moveCounter;
	
	private bool initialState;
	
	// Use this for initialization
	void Start () {
		objectRenderer = gameObject.GetComponent<SpriteRenderer>();
		moveCounter = GameObject.Find ("MoveCounter");
		clickSound = gameObject.GetComponent<AudioSource>();
		changeSprite();
		
		// init is true here, so the first broadcast does not increment the move counter.
		// initialState is captured after it.
		changeOutputs(true);
		initialState = isOn;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void setStartState (bool state) {
		if (state == false) {

			objectRenderer.sprite = offSprite;
			isOn = false;
		} else {
			objectRenderer.sprite = onSprite;
			isOn = true;
		}
		initialState = isOn;
		changeOutputs(true);
	}

	private void changeState () {
		if (!isLocked) {
			
			if( isOn == true ) {
				
				objectRenderer.sprite = offSprite;
				isOn = false;
			} else {
				objectRenderer.sprite = onSprite;
				isOn = true;
			}
			changeOutputs(false);
		}
	}
	
	void OnMouseUp () {
		// changeState checks the lock itself; the second check keeps locked clicks from scoring or
		// making a sound.
		changeState();
		if (!isLocked)
		{
			GameScores.addButtonPush();
			playSound ();
		}
	}
	
	private void changeSprite () {
		if (isOn) {
			objectRenderer.sprite = onSprite;
		} else {
			objectRenderer.sprite = offSprite;
		}
	}
	
	private void changeOutputs (bool init) {
		foreach (GameObject output in outputArray) {
			if (isOn) {
				output.SendMessage("setOn");
			} else {
				output.SendMessage("setOff");
			}
		}
		
		if (!init && moveCounter != null)
		{
			moveCounter.SendMessage("incrementMoves");
		}
	}
	
	void deactivate () {
		isOn = initialState;
		changeSprite ();
		isLocked = false;
		// This passes false, so a reset sends incrementMoves when a MoveCounter exists.
		changeOutputs (false);
	}
	
	private void playSound() {
		if (SoundManager.soundOn) {
			clickSound.Play();
		}
	}
	private void setLock() {
		isLocked = true;
	}
}
