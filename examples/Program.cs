/*
 * Builds Level 1 in code and plays it through the stub Host: Main clears the shared scene and
 * PlayerPrefs, the Level constructor makes each object and sets the fields a scene file would, and
 * Host's frames run their Awake, Start and Update. Level keeps the buttons, texts and stars so
 * Main can click them and read the win afterwards.
 */
using UnityEngine;

/// <summary>
/// Does the engine's part for one small level: builds it as the level's scene would, clicks a power
/// button, plays until the win screen's buttons have slid in, then clicks Next.
/// </summary>
public class Program {

	public static void Main () {
		// Runs before Level is built, since Reset removes every object in the scene and clears
		// PlayerPrefs, so the score read later comes only from this run.
		Host.Reset();
		Level level = new Level();
		// Lets Awake and Start run and the level settle for 0.1 s of game time (5 × 0.02) before
		// any input.
		Host.Frames(5);
		// PowerButton1 sits at (-1, -2.5); Click presses there for one frame and releases on the
		// next, and the raycast finds its collider.
		Host.Click(level.powerButtons[0]);
		// Stops once the Next button's collider is enabled, or after 1000 frames (20 s at 0.02 s a
		// frame), so the run ends even if the level is never won.
		for (int i = 0; i < 1000 && !level.nextButton.GetComponent<BoxCollider2D>().enabled; i++) {
			Host.Frame();
		}
		Debug.Log("Win screen: " + level.levelText.text + ", " + level.moveText.text);
		Debug.Log("Stars shown: " + level.starsShown());
		// GameScores saves a level's stars as a string under the level's name, here "Level 1".
		Debug.Log("Saved score of Level 1: " + PlayerPrefs.GetString("Level 1") + " stars");
		Host.Click(level.nextButton);
		Host.RunFor(1);
		Debug.Log("Scene loaded: " + Application.loadedLevelName);
	}
}

/// <summary>
/// Level 1 as its scene lays it out: two power buttons feed an OR gate through wires, and the gate's
/// wire lights the end sign. Three moves or fewer earn three stars, five or fewer two.
/// </summary>
public class Level {

	public GameObject[] powerButtons = new GameObject[2];
	public GameObject gateWire;
	public GameObject winScreen;
	public GameObject replayButton;
	public GameObject nextButton;
	public TextMesh levelText;
	public TextMesh moveText;
	public GameObject[] stars = new GameObject[3];

	public Level () {
		// The scene name is set before any object exists; LevelIndex reads the level number from
		// the loaded scene's name, so "Level1" makes the current level "Level 1".
		Application.LoadLevel("Level1");
		// Without a camera, Host's mouse handling returns at once and no click reaches any object.
		Make("Main Camera", 0, 0, -10).AddComponent<Camera>();
		GameObject fader = Make("LevelFader", 0, 0, -5);
		fader.AddComponent<SpriteRenderer>();
		fader.AddComponent<FaderControl>();
		fader.AddComponent<StartFade>();
		Make("GameScores", 0, 0, 0).AddComponent<GameScores>();
		// The icon is taken out of the scene so frames never run it; the pool copies it by its
		// name "CurrentIcon".
		GameObject currentIcon = Host.AddAsset(Make("CurrentIcon", 0, 0, 0));
		currentIcon.AddComponent<SpriteRenderer>();
		currentIcon.AddComponent<CurrentIcon>();
		Make("ObjectPool", 0, 0, 0).AddComponent<ObjectPool>().objectPrefabs = new GameObject[] { currentIcon };
		LevelManager levelManager = Make("LevelManager", 0, 0, 0).AddComponent<LevelManager>();
		levelManager.threeStarMoves = 3;
		levelManager.twoStarMoves = 5;
		// LevelManager's restart finds this object by the name "MoveCounter".
		GameObject moveCounter = Make("MoveCounter", 0, 4, 0);
		moveCounter.AddComponent<BoxCollider2D>();
		moveCounter.AddComponent<MoveCounter>().moveDisplay = Make("Label", moveCounter, 0, 4, 0);
		moveCounter.GetComponent<MoveCounter>().moveDisplay.AddComponent<TextMesh>();

		// Wire1 runs from (-1, -2) up to (-1, 0) and Wire2 likewise at x = 1; each becomes its
		// button's only output and one gate input.
		GameObject[] wires = { MakeWire("Wire1", -1, -2, -1, 0), MakeWire("Wire2", 1, -2, 1, 0) };
		for (int i = 0; i < 2; i++) {
			powerButtons[i] = Make("PowerButton" + (i + 1), 2 * i - 1, -2.5f, 0);
			powerButtons[i].AddComponent<SpriteRenderer>();
			powerButtons[i].AddComponent<AudioSource>();
			powerButtons[i].AddComponent<BoxCollider2D>();
			powerButtons[i].AddComponent<PowerButton>().outputArray = new GameObject[] { wires[i] };
		}
		gateWire = MakeWire("Wire3", 0, 0.5f, 0, 2);
		ORGate gate = Make("ORGate", 0, 0, 0).AddComponent<ORGate>();
		gate.inputOne = wires[0];
		gate.inputTwo = wires[1];
		gate.output = gateWire;

		winScreen = Make("WinScreen", 0, 0, -3);
		winScreen.AddComponent<SpriteRenderer>();
		winScreen.AddComponent<Animator>();
		winScreen.AddComponent<FaderControl>();
		EndScreen endScreen = winScreen.AddComponent<EndScreen>();
		endScreen.moveDisplay = Make("MoveDisplay", winScreen, 0, 1, -3);
		moveText = endScreen.moveDisplay.AddComponent<TextMesh>();
		endScreen.levelText = Make("LevelText", winScreen, 0, 2, -3).AddComponent<TextMesh>();
		levelText = endScreen.levelText;
		endScreen.ratingDisplay = Make("RatingDisplay", winScreen, 0, 0, -3);
		RatingDisplay ratingDisplay = endScreen.ratingDisplay.AddComponent<RatingDisplay>();
		for (int i = 0; i < 3; i++) {
			stars[i] = Make("RatingIcon" + (i + 1), endScreen.ratingDisplay, i - 1, 0, -3);
			stars[i].AddComponent<Animator>();
			stars[i].AddComponent<RatingIcon>();
		}
		ratingDisplay.icon1 = stars[0];
		ratingDisplay.icon2 = stars[1];
		ratingDisplay.icon3 = stars[2];
		GameObject screenElements = Make("ScreenElements", winScreen, 0, 0, -3);
		replayButton = MakeWinScreenButton("ReplayButton", screenElements, -1.5f);
		replayButton.GetComponent<WinScreenButton>().isReplay = true;
		nextButton = MakeWinScreenButton("NextButton", screenElements, 1.5f);
		nextButton.GetComponent<WinScreenButton>().isNext = true;
		endScreen.restartButton = replayButton;
		endScreen.nextButton = nextButton;

		EndSign endSign = Make("EndSign", 0, 3, 0).AddComponent<EndSign>();
		endSign.inputs = new GameObject[] { gateWire };
		endSign.labels = new GameObject[] { Make("Label", endSign.gameObject, 0, 3, 0) };
		endSign.labels[0].AddComponent<TextMesh>();
		endSign.endScreen = winScreen;
	}

	public int starsShown () {
		int shown = 0;
		foreach (GameObject star in stars) {
			shown += star.GetComponent<Animator>().GetBool("on") ? 1 : 0;
		}
		return shown;
	}

	public static GameObject Make (string name, float x, float y, float z) {
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		return made;
	}

	/// <summary>
	/// The position is set before the parent, so x, y and z are world coordinates, not offsets from
	/// the parent.
	/// </summary>
	public static GameObject Make (string name, GameObject parent, float x, float y, float z) {
		GameObject made = Make(name, x, y, z);
		made.transform.parent = parent.transform;
		return made;
	}

	//A wire with its StartPoint and EndPoint children, off until powered
	public static GameObject MakeWire (string name, float startX, float startY, float endX, float endY) {
		GameObject wire = Make(name, (startX + endX) / 2, (startY + endY) / 2, 0);
		wire.AddComponent<SpriteRenderer>();
		wire.AddComponent<Wire>();
		Make("StartPoint", wire, startX, startY, 0);
		Make("EndPoint", wire, endX, endY, 0);
		return wire;
	}

	/// <summary>
	/// Uses the winScreen field, so it must run after winScreen is made.
	/// </summary>
	private GameObject MakeWinScreenButton (string name, GameObject parent, float x) {
		GameObject button = Make(name, parent, x, -2, -3);
		button.AddComponent<BoxCollider2D>();
		button.AddComponent<WinScreenButton>().winScreen = winScreen;
		return button;
	}
}
