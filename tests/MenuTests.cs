/*
 * Checks the menu scenes through the host: the main menu's sliding panels and scene loads, the
 * endless lock, the menu animations, the music loop, the sound and music toggles, the stats screen
 * and its resets, the help menu, the grid and its overlay, and saving and loading of GameScores.
 * Each scene is built by hand after Application.LoadLevel clears the objects not kept across
 * loads, then given the objects and fields its scripts read. Times passed to Host.RunFor are
 * seconds of game time, and the positions asserted are where the slides end.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	/// <summary>
	/// Builds the main menu: a container of five panels, a classic animation with no wires, and
	/// nine buttons. Each button is flagged for one action by its index and wired to the container,
	/// the animation and the fader. Endless gets Line1 and LockDescription children.
	/// </summary>
	private static GameObject MainMenu () {
		Application.LoadLevel("MainMenu");
		Level.Make("Main Camera", 0, 0, -10).AddComponent<Camera>();
		GameObject fader = Fader();
		Make("GameScores").AddComponent<GameScores>();
		AllMenuController container = Make("AllMenus").AddComponent<AllMenuController>();
		container.classicMenu = Make("ClassicMenu");
		container.endlessMenu = Make("EndlessMenu");
		container.statsMenu = Make("StatsMenu");
		container.creditsMenu = Make("CreditsMenu");
		container.mainMenu = Make("MainMenu");
		GameObject animation = Make("ClassicAnimation");
		animation.AddComponent<ClassicModeAnimation>().wires = new GameObject[0];
		string[] names = { "Classic", "Endless", "Stats", "Back", "ClassicContinue", "EndlessContinue", "Credits", "Help", "MainMenuButton" };
		for (int i = 0; i < names.Length; i++) {
			MainMenuButton button = Make<MainMenuButton>(names[i], 0, 4 - i);
			button.menuBackground = button.gameObject;
			button.allMenuController = container.gameObject;
			button.classicModeAnimation = animation;
			button.faderControl = fader;
			button.isClassic = i == 0;
			button.isEndless = i == 1;
			button.isStats = i == 2;
			button.isBack = i == 3;
			button.isClassicContinue = i == 4;
			button.isEndlessContinue = i == 5;
			button.isCredits = i == 6;
			button.isHelp = i == 7;
			button.isMainMenu = i == 8;
		}
		Make("Line1", 0, 3, GameObject.Find("Endless")).AddComponent<TextMesh>();
		Make("LockDescription", 0, 3, GameObject.Find("Endless"));
		Host.Frame();
		return container.gameObject;
	}

	[Fact]
	public void MainMenuButtonsSlideTheMenusAndLoadTheirScenes () {
		GameObject container = MainMenu();
		// Classic slides the container to x = -8.5 and hides the main panel. Back returns it to 0
		// and hides the classic panel. Stats slides it down to y = -9.5.
		Host.Click(GameObject.Find("Classic"));
		Host.RunFor(1);
		Assert.Equal(-8.5f, container.transform.position.x);
		Assert.False(container.GetComponent<AllMenuController>().mainMenu.activeSelf);
		Host.Click(GameObject.Find("Back"));
		Host.RunFor(1);
		Assert.Equal(0, container.transform.position.x);
		Assert.False(container.GetComponent<AllMenuController>().classicMenu.activeSelf);
		Host.Click(GameObject.Find("Stats"));
		Host.RunFor(1);
		Assert.Equal(-9.5f, container.transform.position.y);
		// Help loads HelpMenu only after a delay, not at the click.
		Host.Click(GameObject.Find("Help"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Host.RunFor(1);
		Assert.Equal("HelpMenu", Application.loadedLevelName);

		MainMenu();
		// ClassicContinue saves LevelType Classic and opens LevelSelect; EndlessContinue saves
		// Endless and opens a random level.
		Host.Click(GameObject.Find("ClassicContinue"));
		Host.RunFor(1);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.Equal("Classic", PlayerPrefs.GetString("LevelType"));

		MainMenu();
		Host.Click(GameObject.Find("EndlessContinue"));
		Host.RunFor(1);
		Assert.Matches("^Level([1-9][0-9]?|100)$", Application.loadedLevelName);
		Assert.Equal("Endless", PlayerPrefs.GetString("LevelType"));
	}

	[Fact]
	public void EndlessStaysLockedUntilLevel100HasAScore () {
		// Without a score for Level 100, Endless cannot be clicked, sits at 0.6 alpha and shows
		// its lock note. A score there hides the note by the next frame, and Endless then slides
		// the container to x = 8.5, the opposite way to Classic.
		GameObject container = MainMenu();
		GameObject endless = GameObject.Find("Endless");
		Assert.False(endless.GetComponent<BoxCollider2D>().enabled);
		Assert.True(endless.transform.FindChild("LockDescription").gameObject.activeSelf);
		Assert.Equal(0.6f, Alpha(endless));
		GameScores.scores.addLevelScore("Level 100", 1);
		Host.Frame();
		Assert.False(endless.transform.FindChild("LockDescription").gameObject.activeSelf);
		Host.Click(endless);
		Host.RunFor(1);
		Assert.Equal(8.5f, container.transform.position.x);
	}

	[Fact]
	public void MenuAnimationsPowerAndRelabelTheirParts () {
		MainMenuAccents accents = Make("Accents").AddComponent<MainMenuAccents>();
		accents.wire1 = Make<Gate>("Accent1").gameObject;
		accents.wire2 = Make<Gate>("Accent2").gameObject;
		ClassicModeAnimation classic = Make("Classic").AddComponent<ClassicModeAnimation>();
		Gate[] wires = { Make<Gate>("Wire1"), Make<Gate>("Wire2") };
		classic.wires = new GameObject[] { wires[0].gameObject, wires[1].gameObject };
		EndlessModeAnimation endless = Make("Endless").AddComponent<EndlessModeAnimation>();
		endless.gates = new GameObject[] { Make("Gate1"), Make("Gate2") };
		TextMesh[] labels = { Make("Label", 0, 0, endless.gates[0]).AddComponent<TextMesh>(), Make("Label", 0, 0, endless.gates[1]).AddComponent<TextMesh>() };
		labels[0].text = labels[1].text = "OR";
		Host.Frame();
		// After one frame both accent wires are powered.
		Assert.True(accents.wire1.GetComponent<Gate>().isOn && accents.wire2.GetComponent<Gate>().isOn);

		// Within 0.4 s the endless animation relabels exactly one of the two OR gates to XOR or
		// AND.
		Host.RunFor(0.4f);
		Assert.Single(labels, label => label.text != "OR");
		Assert.Contains(labels[0].text + labels[1].text, new string[] { "ORXOR", "ORAND", "XOROR", "ANDOR" });

		// Once started, the classic animation steps every 1.5 s after a first 1.6 s: first wire,
		// then second wire, then none, then the first again. After stopAnimation both wires stay
		// off.
		classic.SendMessage("startAnimation");
		Host.RunFor(1.6f);
		Assert.True(wires[0].isOn && !wires[1].isOn);
		Host.RunFor(1.5f);
		Assert.True(!wires[0].isOn && wires[1].isOn);
		Host.RunFor(1.5f);
		Assert.True(!wires[0].isOn && !wires[1].isOn);
		Host.RunFor(1.5f);
		Assert.True(wires[0].isOn);
		classic.SendMessage("stopAnimation");
		Host.RunFor(2);
		Assert.True(!wires[0].isOn && !wires[1].isOn);
	}

	/// <summary>
	/// A music loop whose source is given volume 0.8 before the MusicLoop script starts.
	/// </summary>
	private static AudioSource Music () {
		GameObject music = Make("MusicLoop");
		AudioSource source = music.AddComponent<AudioSource>();
		source.volume = 0.8f;
		music.AddComponent<MusicLoop>();
		return source;
	}

	[Fact]
	public void MusicFadesInAndOnlyOneLoopSurvivesSceneLoads () {
		AudioSource music = Music();
		// After one frame the loop plays at a low volume. Three seconds later it has risen to 0.5,
		// not to the 0.8 it was given.
		Host.Frame();
		Assert.True(music.isPlaying);
		Assert.InRange(music.volume, 0.001f, 0.1f);
		Host.RunFor(3);
		Assert.Equal(0.5f, music.volume);

		// The first loop survives the scene load. A second loop made afterwards is destroyed by
		// the next frame, so the first is the one found by name.
		Application.LoadLevel("MainMenu");
		AudioSource copy = Music();
		Host.Frame();
		Assert.True(copy == null && music != null);
		Assert.Same(music.gameObject, GameObject.Find("MusicLoop"));
	}

	/// <summary>
	/// Builds a sound manager with a sound button and a music button, each given its own off sprite
	/// so the test can recognise it by reference.
	/// </summary>
	private static SoundControlButton[] Settings () {
		GameObject manager = Make("SoundManager");
		manager.AddComponent<SoundManager>();
		SoundControlButton[] buttons = { Make<SoundControlButton>("SoundButton", 0, -4), Make<SoundControlButton>("MusicButton", 2, -4) };
		foreach (SoundControlButton button in buttons) {
			button.soundMananger = manager;
			button.offSprite = new Sprite();
		}
		buttons[0].isSound = true;
		buttons[1].isMusic = true;
		Host.Frame();
		return buttons;
	}

	[Fact]
	public void SoundAndMusicButtonsToggleAreRememberedAndSilence () {
		Level level = new Level();
		AudioSource music = Music();
		SoundControlButton[] buttons = Settings();
		// With sound off, clicking a power button plays no audio. The music button mutes and then
		// unmutes the loop, and its third click leaves music off, with "False" saved under "Music
		// On".
		Host.Click(buttons[0].gameObject);
		Host.Click(level.powerButtons[0]);
		Assert.False(SoundManager.soundOn || level.powerButtons[0].GetComponent<AudioSource>().isPlaying);
		Host.Click(buttons[1].gameObject);
		Assert.True(music.mute);
		Host.Click(buttons[1].gameObject);
		Assert.False(music.mute);
		Host.Click(buttons[1].gameObject);
		Assert.Equal("False", PlayerPrefs.GetString("Music On"));

		// After a scene load, new buttons show their off sprites at once, the kept music stays
		// muted, and sound stays off until its button is clicked.
		Application.LoadLevel("MainMenu");
		Level.Make("Main Camera", 0, 0, -10).AddComponent<Camera>();
		buttons = Settings();
		Assert.Same(buttons[0].offSprite, buttons[0].GetComponent<SpriteRenderer>().sprite);
		Assert.Same(buttons[1].offSprite, buttons[1].GetComponent<SpriteRenderer>().sprite);
		Assert.True(music.mute);
		Assert.False(SoundManager.soundOn);
		Host.Click(buttons[0].gameObject);
		Assert.True(SoundManager.soundOn);
	}

	[Fact]
	public void ResettingProgressAndStatsClearsThemAndRefreshesTheStatsScreen () {
		Level.Make("Main Camera", 0, 0, -10).AddComponent<Camera>();
		Make("GameScores").AddComponent<GameScores>();
		Host.Frame();
		// Scores of 3 and 2, two pushes, one switch move and an endless score of 3 ended by
		// randomizeEndRoutine give the stats read next.
		GameScores.scores.addLevelScore("Level 1", 3);
		GameScores.scores.addLevelScore("Level 2", 2);
		GameScores.addButtonPush();
		GameScores.addButtonPush();
		GameScores.scores.addSwitchMove();
		GameScores.scores.addTempEndlessScore(3);
		GameScores.scores.randomizeEndRoutine();
		StatsMenu stats = Make("Stats").AddComponent<StatsMenu>();
		TextMesh[] labels = new TextMesh[6];
		for (int i = 0; i < 6; i++) {
			labels[i] = Make("Stat" + i).AddComponent<TextMesh>();
		}
		stats.buttonPushLabel = labels[0].gameObject;
		stats.switchLabel = labels[1].gameObject;
		stats.classicLevelsLabel = labels[2].gameObject;
		stats.classicScoreLabel = labels[3].gameObject;
		stats.endlessLevelLabel = labels[4].gameObject;
		stats.endlessScoreLabel = labels[5].gameObject;
		GameObject settings = Make("Settings");
		GameObject confirmation = Make("Confirmation");
		GameObject result = Make("Result");
		settings.SetActive(false);
		string[] names = { "Back", "Activate", "ResetProgress", "ResetOkay", "ResetCancel", "StatusOkay" };
		for (int i = 0; i < names.Length; i++) {
			SettingsButton button = Make<SettingsButton>(names[i], 0, 3 - i);
			button.settingsMenu = settings;
			button.resetConfirmation = confirmation;
			button.resetResult = result;
			button.stats = stats.gameObject;
			button.rendererObject = button.gameObject;
			button.isBack = i == 0;
			button.isActivate = i == 1;
			button.isResetProgress = i == 2;
			button.isResetOkay = i == 3;
			button.isResetCancel = i == 4;
			button.isStatusOkay = i == 5;
		}
		confirmation.SetActive(false);
		result.SetActive(false);
		Host.Frame();
		// The labels read pushes, switches, classic levels "2 / 100", classic score "5 / 300" (3 +
		// 2 out of 3 × 100), endless levels and endless score.
		Assert.Equal("2 1 2 / 100 5 / 300 1 3", string.Join(" ", labels.Select(label => label.text)));

		// Activate opens settings, and ResetProgress asks for confirmation. Cancel closes it with
		// the stats unchanged, while Okay closes it, shows the result and zeroes every stat.
		// StatusOkay closes the result and Back closes settings.
		Host.Click(GameObject.Find("Activate"));
		Assert.True(settings.activeSelf);
		Host.Click(GameObject.Find("ResetProgress"));
		Assert.True(confirmation.activeSelf);
		Host.Click(GameObject.Find("ResetCancel"));
		Assert.False(confirmation.activeSelf);
		Assert.Equal("2", labels[0].text);
		Host.Click(GameObject.Find("ResetProgress"));
		Host.Click(GameObject.Find("ResetOkay"));
		Assert.False(confirmation.activeSelf);
		Assert.True(result.activeSelf);
		Assert.Equal("0 0 0 / 100 0 / 300 0 0", string.Join(" ", labels.Select(label => label.text)));
		Host.Click(GameObject.Find("StatusOkay"));
		Assert.False(result.activeSelf);
		Host.Click(GameObject.Find("Back"));
		Assert.False(settings.activeSelf);
	}

	/// <summary>
	/// A help button with a Label child holding text, and a Shadow with its own text under that
	/// label.
	/// </summary>
	private static HelpMenuButton HelpEntry (string name, float y, GameObject tutorial) {
		HelpMenuButton entry = Make<HelpMenuButton>(name, 0, y);
		entry.tutorialObject = tutorial;
		Make("Shadow", 0, y, Make("Label", 0, y, entry.gameObject)).AddComponent<TextMesh>();
		entry.transform.FindChild("Label").gameObject.AddComponent<TextMesh>();
		return entry;
	}

	/// <summary>
	/// A tutorial object whose TutorialContent child carries the Animator and the Tutorial script.
	/// </summary>
	private static GameObject TutorialPrefab (string name) {
		GameObject tutorial = Make(name);
		GameObject content = Make("TutorialContent", 0, 0, tutorial);
		content.AddComponent<Animator>();
		content.AddComponent<Tutorial>();
		return tutorial;
	}

	[Fact]
	public void HelpEntriesUnlockOnceTheirTutorialWasViewedInALevel () {
		Make("GameScores").AddComponent<GameScores>();
		// Inside a level scene a tutorial starts playing by itself within one frame.
		Application.LoadLevel("Level3");
		GameObject inLevel = TutorialPrefab("AndTutorial");
		Host.Frame();
		Assert.True(inLevel.transform.FindChild("TutorialContent").GetComponent<Animator>().GetBool("play"));

		Application.LoadLevel("HelpMenu");
		Level.Make("Main Camera", 0, 0, -10).AddComponent<Camera>();
		GameObject andTutorial = TutorialPrefab("AndTutorial");
		// The And tutorial is registered as a resource under its path, while the Xor one is
		// registered only as an asset.
		Host.AddResource("GameElements/Tutorials/AndTutorial", andTutorial);
		HelpMenuButton and = HelpEntry("And", 1, andTutorial);
		and.isAnd = true;
		HelpMenuButton xor = HelpEntry("Xor", 0, Host.AddAsset(TutorialPrefab("XorTutorial")));
		xor.isXor = true;
		HelpEntry("Tutorial", -1, null).isTutorial = true;
		Host.Frames(2);
		// AND shows its name because its tutorial was viewed in the level above. XOR, never
		// viewed, reads -LOCKED- and cannot be clicked.
		Assert.Equal("AND GATE", and.transform.FindChild("Label").GetComponent<TextMesh>().text);
		Assert.Equal("-LOCKED-", xor.transform.FindChild("Label").GetComponent<TextMesh>().text);
		Assert.False(xor.GetComponent<BoxCollider2D>().enabled);

		// Clicking AND places a clone of the tutorial under the button and plays the clone,
		// leaving the original unplayed. The Tutorial entry loads ReplayTutorial.
		Host.Click(and.gameObject);
		GameObject played = and.transform.FindChild("AndTutorial(Clone)").gameObject;
		Assert.True(played.transform.FindChild("TutorialContent").GetComponent<Animator>().GetBool("play"));
		Assert.False(andTutorial.transform.FindChild("TutorialContent").GetComponent<Animator>().GetBool("play"));
		Host.Click(GameObject.Find("Tutorial"));
		Assert.Equal("ReplayTutorial", Application.loadedLevelName);
	}

	[Fact]
	public void GridLinesComeFromTheResourceAndTheOverlayFollowsThePointer () {
		Level.Make("Main Camera", 0, 0, -10).AddComponent<Camera>();
		Host.AddResource("GridLine", Make("GridLine"));
		GridCreator grid = Make("Grid").AddComponent<GridCreator>();
		grid.horizontalStart = Make("HorizontalStart", 0, -6);
		grid.verticalStart = Make("VerticalStart", -4, 0);
		GridOverlay overlay = Make<GridOverlay>("Overlay", 2, 2);
		overlay.overlayTexture = Make("Texture");
		overlay.overlayTexture.SetActive(false);
		Host.Frame();
		// The grid makes 20 lines from the GridLine resource; the twelfth lies at y = 6 and the
		// last at x = 4.
		Assert.Equal(20, grid.transform.children.Count);
		Assert.Equal(6, grid.transform.children[11].position.y);
		Assert.Equal(4, grid.transform.children[19].position.x);

		// With the pointer over the overlay at (2, 2) its texture shows, and with the pointer at
		// the origin it is hidden again.
		Host.Mouse(new Vector3(2, 2, 0), false);
		Host.Frame();
		Assert.True(overlay.overlayTexture.activeSelf);
		Host.Mouse(new Vector3(0, 0, 0), false);
		Host.Frame();
		Assert.False(overlay.overlayTexture.activeSelf);
	}

	[Fact]
	public void ProgressAndStatsAreSavedAndLoadedBack () {
		Make("GameScores").AddComponent<GameScores>();
		Host.Frame();
		GameScores.scores.addLevelScore("Level 4", 2);
		// A later, lower score for Level 4 does not replace the 2 given first.
		GameScores.scores.addLevelScore("Level 4", 1);
		GameScores.addButtonPush();
		GameScores.scores.addSwitchMove();
		GameScores.scores.addTempEndlessScore(2);
		GameScores.scores.randomizeEndRoutine();
		GameScores.scores.addTutorialViewed("OrTutorial");
		// The scores object is destroyed and the statics are cleared, so the checks below hold
		// only if a new GameScores loads the saved values back within a frame.
		Object.Destroy(GameScores.scores.gameObject);
		Host.Frame();
		GameScores.currentLevelScores = new Hashtable();
		GameScores.currentButtons = GameScores.totalEndlessScore = 0;

		Make("GameScores").AddComponent<GameScores>();
		Host.Frame();
		Assert.Equal(2, GameScores.currentLevelScores["Level 4"]);
		Assert.Equal(1, GameScores.currentButtons);
		Assert.Equal(1, GameScores.scores.currentSwitches);
		Assert.Equal(1, GameScores.scores.endlessLevelsComplete);
		Assert.Equal(2, GameScores.totalEndlessScore);
		Assert.True(GameScores.scores.tutorialsViewed.ContainsKey("OrTutorial"));

		// Resetting progress and stats and then loading empties the level scores and zeroes every
		// counter, yet the viewed tutorials are kept.
		GameScores.scores.resetProgress();
		GameScores.scores.resetStats();
		GameScores.scores.Load();
		Assert.Empty(GameScores.currentLevelScores);
		Assert.Equal(0, GameScores.currentButtons + GameScores.scores.currentSwitches + GameScores.scores.endlessLevelsComplete + GameScores.totalEndlessScore);
		Assert.True(GameScores.scores.tutorialsViewed.ContainsKey("OrTutorial"));
	}
}
