/*
 * Lights the end sign once every input component reports on, then hands off to the end screen.
 * checkState debounces, so the inputs must stay on for 12 consecutive frames before isOn becomes
 * true. While on, Update fades the labels in over timeBeforeEndScreen seconds and then sends
 * displayEnd to endScreen on each further frame. isOn and isRestarting are static and shared by
 * every instance; setting isRestarting skips one check and clears the frame count. lockSign and
 * unlockSign freeze or resume all of Update.
 */
using UnityEngine;

public class EndSign : MonoBehaviour {

	public static bool isOn = false;
	public static bool isRestarting;

	public GameObject endScreen;

	public GameObject[] inputs;
	public GameObject[] labels;

	private TextMesh labelMesh;
	private Color initialColor;

	private float timeSinceDisplay;
	private float timeBeforeEndScreen = 1.2f;

	private int framesOn = 0;
	private bool isEndless;
	private int totalFrames;

	private bool locked = false;

	// Use this for initialization
	void Start () {
		labelMesh = labels[0].GetComponent<TextMesh>();

		initialColor = labelMesh.color;
		if (PlayerPrefs.HasKey("LevelType") && PlayerPrefs.GetString("LevelType").Equals("Endless")) {
			isEndless = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!locked) {
			totalFrames++;
			if (isRestarting) {
				framesOn = 0;
				isRestarting = false;
			}
			else {
				checkState ();
			}

			if (isOn) {
				if (timeSinceDisplay >= timeBeforeEndScreen) {
					startWinConditions();
				}
				else {
					timeSinceDisplay += Time.deltaTime;
					Color newColor = initialColor;
					// Alpha climbs from 0.25 and reaches 1.0 at 0.7 s (1.2 - 0.5), then keeps
					// rising past 1 until 1.2 s. For example, at 0.35 s: 0.25 + 0.5 * 0.75 =
					// 0.625.
					newColor.a = 0.25f + ((timeSinceDisplay / (timeBeforeEndScreen - 0.5f)) * 0.75f);
					foreach (GameObject label in labels) {
						TextMesh labelMesh = label.GetComponent<TextMesh>();
						labelMesh.color = newColor;
					}
				}
			}
			else {
				timeSinceDisplay = 0f;
			}
		}
	}

	private void checkState () {
		isOn = true;
		foreach ( GameObject input in inputs ) {
			BasePoweredCompontent powerInfo = input.GetComponent<BasePoweredCompontent>();
			if (!powerInfo.getState()) {
				isOn = false;
				framesOn = 0;
			}
		}

		// Debounce: the first 12 frames with every input on still report off while framesOn counts
		// up to 12. The 13th such frame keeps isOn true. Any off input resets the count to 0.
		if ( isOn && framesOn < 12) {
			isOn = false;
			framesOn++;
		}
		
		changeState ();
	}
	
	private void changeState () {
		if (!isOn)
		{
			Color newColor = initialColor;
			newColor.a = 0.25f;
			foreach (GameObject label in labels) {
				TextMesh labelMesh = label.GetComponent<TextMesh>();
				labelMesh.color = newColor;
			}
		}
		else {
			// This runs on every unlocked frame while the sign is on, not just once.
			LevelManager.lockInputs();
		}
	}
	
	private void startWinConditions () {
		endScreen.SendMessage("displayEnd");
	}

	private void lockSign () {
		locked = true;
	}

	private void unlockSign() {
		locked = false;
	}
}
