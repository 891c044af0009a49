/*
 * A help-menu button whose label reflects whether its tutorial has been seen. On its first Update
 * it labels itself: with a gate name if GameScores lists tutorialObject's name as viewed,
 * otherwise as -LOCKED- with its collider disabled. Releasing the mouse sets isChange, which the
 * next Update acts on. A tutorial button then loads the ReplayTutorial scene. Any other button
 * instantiates the tutorial prefab, parents it under itself, and starts it through its
 * TutorialContent child. Labelling waits for the first Update, and initValues runs lazily when
 * labelMesh is still null.
 */
using UnityEngine;

public class HelpMenuButton : MonoBehaviour {
	
	public Sprite upSprite;
	public Sprite downSprite;

	private SpriteRenderer renderer;

	private bool isFrameOne = true;

	private GameObject label;
	private GameObject shadow;

	private TextMesh labelMesh;
	private TextMesh shadowMesh;

	public bool isTutorial;

	public bool isAnd;
	public bool isOr;
	public bool isXor;
	public bool isInverter;
	public bool isMultiple;
	public bool isSwitch;

	private bool isChange;

	public GameObject tutorialObject;

	private BoxCollider2D buttonCollider;

	
	// Use this for initialization
	void Start () {
		renderer = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if (isFrameOne) {
			isFrameOne=false;
			setButtonText();
		}

		if (isChange) {
			if (isTutorial) {
				Application.LoadLevel("ReplayTutorial");
			}
			else {
				Debug.Log ("CHANGE PLACES!");
				// The prefab is loaded from Resources under GameElements/Tutorials by
				// tutorialObject's name, so a prefab with that exact name must exist there. It is
				// created at the origin and moved right after.
				GameObject newTutorial = (GameObject)Instantiate(Resources.Load("GameElements/Tutorials/" + tutorialObject.name), new Vector3(0f, 0f, 0f), transform.rotation);
				Debug.Log (newTutorial.name);
				newTutorial.transform.position = new Vector3(6f, 0.6f, -6f);
				newTutorial.transform.localScale = new Vector3(1.25f, 1.25f, 1f);
				newTutorial.transform.parent = transform;
				newTutorial.SetActive(true);
				GameObject tutContainer = newTutorial.transform.FindChild("TutorialContent").gameObject;
				// setHelpMenu is sent before play, and both go to the TutorialContent child rather
				// than to the prefab root.
				tutContainer.SendMessage("setHelpMenu");
				tutContainer.SendMessage("play");
				isChange = false;
			}
		}
	}

	void initValues() {
		label = transform.FindChild ("Label").gameObject;
		shadow = label.transform.FindChild ("Shadow").gameObject;
		labelMesh = label.GetComponent<TextMesh>();
		shadowMesh = shadow.GetComponent<TextMesh>();
		buttonCollider = gameObject.GetComponent<BoxCollider2D>();
	}

	void OnMouseUp () {
		renderer.sprite = upSprite;
		isChange = true;
	}
	
	void OnMouseDown () {
		renderer.sprite = downSprite;
	}

	void setButtonText () {
		if (labelMesh == null) {
			initValues ();
		}
	
		bool viewed = false;
		if (isTutorial) {
			// A tutorial button never checks the viewed list and keeps whatever label text it
			// already has.
			viewed = false;
		} else {
			// Only the presence of the key counts as viewed; the stored value is not read.
			if (GameScores.scores.tutorialsViewed.ContainsKey (tutorialObject.name)) {
				viewed = true;
			}

			// Flags are tested in the order And, Or, Xor, Switch, Inverter, Multiple, and the
			// first true one wins. If none is set, the text stays as it was but the collider is
			// still enabled.
			if (viewed) {
				if (isAnd) {
					labelMesh.text = "AND GATE";
					shadowMesh.text = "AND GATE";
				} else if (isOr) {
					labelMesh.text = "OR GATE";
					shadowMesh.text = "OR GATE";
				} else if (isXor) {
					labelMesh.text = "XOR GATE";
					shadowMesh.text = "XOR GATE";
				} else if (isSwitch) {
					labelMesh.text = "SWITCH";
					shadowMesh.text = "SWITCH";
				} else if (isInverter) {
					labelMesh.text = "INVERTER";
					shadowMesh.text = "INVERTER";
				} else if (isMultiple) {
					// The longer text uses size 0.032, while the locked label uses 0.04.
					labelMesh.characterSize = 0.032f;
					shadowMesh.characterSize = 0.032f;
					labelMesh.text = "MULTIPLE INPUTS";
					shadowMesh.text = "MULTIPLE INPUTS";
				}
				buttonCollider.enabled = true;
			} else {
				labelMesh.characterSize = 0.04f;
				shadowMesh.characterSize = 0.04f;
				labelMesh.text = "-LOCKED-";
				shadowMesh.text = "-LOCKED-";
				buttonCollider.enabled = false;
			}
		
		}
	}
}
