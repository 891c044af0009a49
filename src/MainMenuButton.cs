/*
 * A main-menu button whose public flags choose what it does. Pressing swaps the sprite on
 * menuBackground's renderer; releasing restores it, sets change, and starts the fader for buttons
 * that load a scene. Update waits until the fader no longer reports a fade-in. Then it either asks
 * AllMenuController to slide with moveTo or loads a scene, and clears change. The Endless button
 * also refreshes its locked or unlocked look on every frame through checkEndless.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour {
	
	public bool isClassic;
	public bool isEndless;

	public bool isStats;
	public bool isBack; //Move to main

	public bool isClassicContinue; //Move to level select

	public bool isEndlessContinue;

	public bool isCredits;
	public bool isHelp;

	public bool isMainMenu;

	public Sprite upSprite;
	public Sprite downSprite;

	public GameObject menuBackground;
	public GameObject allMenuController;
	public GameObject classicModeAnimation;

	public GameObject faderControl;

	private FaderControl fadeObject;

	private bool change;

	private SpriteRenderer renderer;

	private bool endlessOverride;

	// Use this for initialization
	void Start () {
		renderer = menuBackground.GetComponent<SpriteRenderer>();
		fadeObject = faderControl.GetComponent<FaderControl>();
	}
	
	// Update is called once per frame
	void Update () {
		if (isEndless) {
			checkEndless();
		}
		
		if (change && !fadeObject.getIsFadeIn()) {
			// Flags are checked in this order, and only the first true one acts.
			if (isClassic) {
				allMenuController.SendMessage ("moveTo", "Classic");
				classicModeAnimation.SendMessage("startAnimation");
			} else if (isEndless) {
				allMenuController.SendMessage ("moveTo", "Endless");
			} else if (isStats) {
				allMenuController.SendMessage ("moveTo", "Stats");
			} else if (isBack) {
				allMenuController.SendMessage ("moveTo", "Main");
				classicModeAnimation.SendMessage ("stopAnimation");
			} else if (isCredits) {
				allMenuController.SendMessage ("moveTo", "Credits");
			} else if (isClassicContinue && !fadeObject.getIsFadeIn()) {
				PlayerPrefs.SetString ("LevelType", "Classic");
				Application.LoadLevel ("LevelSelect");
			} else if (isEndlessContinue && !fadeObject.getIsFadeIn()) {
				// The random level is requested before LevelType is set to Endless; EndSign reads
				// that key in its Start to detect endless play.
				AlternateLevelRandomizer.loadRandomLevel();
				PlayerPrefs.SetString ("LevelType", "Endless");
			} else if (isMainMenu && !fadeObject.getIsFadeIn()) {
				Application.LoadLevel ("MainMenu");
			} else if (isHelp && !fadeObject.getIsFadeIn()) {
				Application.LoadLevel ("HelpMenu");
			}
			change = false;
		}
	}
	
	void OnMouseUp () {
		renderer.sprite = upSprite;
		change = true;
		// Only the scene-loading buttons start a fade; the menu slides run without one.
		if (isClassicContinue || isEndlessContinue || isMainMenu || isHelp) {
			faderControl.SendMessage("startFade");
		}
	}
	
	void OnMouseDown () {
		renderer.sprite = downSprite;
	}

	/// <summary>
	/// The button is unlocked when currentLevelScores holds a "Level 100" key or endlessOverride is
	/// set. Unlocked means collider on, full alpha and the lock description hidden; locked means
	/// collider off, alpha 0.6 and the description shown. The child lookups repeat on every frame
	/// because this is called from Update.
	/// </summary>
	void checkEndless() {
		BoxCollider2D bc = gameObject.GetComponent<BoxCollider2D>();
		GameObject line1 = transform.FindChild ("Line1").gameObject;
		GameObject endlessDesc = transform.FindChild ("LockDescription").gameObject;
		TextMesh line1Mesh = line1.GetComponent<TextMesh>();

		Color col = renderer.color;
		Color col2 = line1Mesh.color;

		if ((GameScores.currentLevelScores.ContainsKey ("Level 100")) || endlessOverride) {
			bc.enabled = true;
			line1Mesh.color = new Color(col2.r, col2.g, col2.b, 1.0f);
			renderer.color = new Color(col.r, col.g, col.b, 1.0f);
			endlessDesc.SetActive(false);
		}
		else {
			bc.enabled = false;
			endlessDesc.SetActive(true);
			line1Mesh.color = new Color(col2.r, col2.g, col2.b, 0.6f);
			renderer.color = new Color(col.r, col.g, col.b, 0.6f);
		}
	}
}
