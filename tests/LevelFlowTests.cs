/*
 * Plays whole level flows through the host: winning a level, the star rating and saved best score,
 * replaying, moving on in classic and endless modes, the pause menu, the level-select grid and its
 * swiping, the splash screen and the level's opening fade. Host.RunFor advances game time in
 * seconds, so the timings asserted here are the lengths of fades, slides and delayed scene loads.
 * Win builds a level, presses its first power button and runs eight seconds; the other tests use
 * that as a finished level.
 */
using UnityEngine;
using Xunit;

public class LevelFlowTests : GameTest {

	private static Level Win () {
		Level level = new Level();
		Host.Frame();
		Host.Click(level.powerButtons[0]);
		Host.RunFor(8);
		return level;
	}

	[Fact]
	public void WinningLocksTheInputsAndShowsTheWinScreen () {
		Level level = new Level();
		Host.Frame();
		Host.Click(level.powerButtons[0]);
		Host.RunFor(1);
		// One second after the first button is pressed the level is won: the end sign is on,
		// further clicks change nothing, and the next button is not yet clickable.
		Assert.True(EndSign.isOn);
		Host.Click(level.powerButtons[0]);
		Assert.True(On(level.powerButtons[0]));
		Assert.False(level.nextButton.GetComponent<BoxCollider2D>().enabled);

		// Seven more seconds let the win screen finish: labels are filled, one move earns three
		// stars, the rating is saved as the string "3" under "Level 1", the screen is opaque, and
		// the next button has slid to x = 1.5 and is enabled.
		Host.RunFor(7);
		Assert.Equal("LEVEL 1", level.levelText.text);
		Assert.Equal("Moves: 1", level.moveText.text);
		Assert.Equal(3, level.starsShown());
		Assert.Equal("3", PlayerPrefs.GetString("Level 1"));
		Assert.Equal(1, Alpha(level.winScreen));
		Assert.Contains("Banner shown.", log.ToString());
		Assert.Equal(1.5f, level.nextButton.transform.position.x, 3);
		Assert.True(level.nextButton.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void RatingFollowsTheMoveThresholdsAndKeepsTheBestScore () {
		PlayerPrefs.SetString("Level 1", "2");
		Level level = new Level();
		LevelManager levelManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
		// With both thresholds at 0, a one-move win is worth only one star. The stored best of 2
		// stays in PlayerPrefs and in currentLevelScores because a lower rating does not replace
		// it.
		levelManager.threeStarMoves = 0;
		levelManager.twoStarMoves = 0;
		Host.Frame();
		Host.Click(level.powerButtons[0]);
		Host.RunFor(8);
		Assert.Equal(1, level.starsShown());
		Assert.Equal("2", PlayerPrefs.GetString("Level 1"));
		Assert.Equal(2, GameScores.currentLevelScores["Level 1"]);
	}

	[Fact]
	public void ReplayPutsTheLevelBackWithoutWinningAgain () {
		Level level = Win();
		// Replay after a win turns the level off and zeroes the moves at once. Two seconds later
		// the win screen is transparent and the replay button is back at x = -6.5.
		Host.Click(level.replayButton);
		Assert.False(On(level.powerButtons[0]) || EndSign.isOn);
		Assert.Equal(0, MoveCounter.numMoves);
		Host.RunFor(2);
		Assert.False(EndSign.isOn);
		Assert.Equal(0, Alpha(level.winScreen));
		Assert.Contains("Banner hidden.", log.ToString());
		Assert.Equal(-6.5f, level.replayButton.transform.position.x, 3);

		// Winning after a replay through the second power button brings the replay button back
		// enabled.
		Host.Click(level.powerButtons[1]);
		Host.RunFor(8);
		Assert.True(level.replayButton.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void NextLoadsTheNextLevelOrARandomOneInEndless () {
		// In classic mode, Next loads Level2 one second after the click.
		Host.Click(Win().nextButton);
		Host.RunFor(1);
		Assert.Equal("Level2", Application.loadedLevelName);

		// In endless mode the level text reads ENDLESS MODE. Next reloads Level1 at once, and a
		// second later a random scene from Level1 to Level100 is loaded, with startFade set, one
		// endless level counted and an endless score of 3 saved.
		PlayerPrefs.SetString("LevelType", "Endless");
		Level level = Win();
		Assert.True(LevelManager.endlessMode);
		Assert.Equal("ENDLESS MODE", level.levelText.text);
		Host.Click(level.nextButton);
		Assert.Equal("Level1", Application.loadedLevelName);
		Host.RunFor(1);
		Assert.Matches("^Level([1-9][0-9]?|100)$", Application.loadedLevelName);
		Assert.True(AlternateLevelRandomizer.startFade);
		Assert.Equal(1, GameScores.scores.endlessLevelsComplete);
		Assert.Equal("3", PlayerPrefs.GetString("Endless Score"));
	}

	[Fact]
	public void LevelIndexFollowsTheLoadedScene () {
		// Index names carry a space ("Level 100") while scene names do not ("Level2").
		// StartTutorial counts as level 1, and advancing from Level100 goes to LevelSelect.
		Assert.Equal("Level 100", LevelIndex.getTierOneLevelNames()[99]);
		Application.LoadLevel("StartTutorial");
		Assert.Equal("Level 1", LevelIndex.getCurrentLevelName());
		LevelIndex.advanceLevel();
		Assert.Equal("Level2", Application.loadedLevelName);
		Application.LoadLevel("Level100");
		LevelIndex.advanceLevel();
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds a pause menu parked at x = -8, with tier and level labels, four choices each flagged
	/// for one action by its index, and a MenuButton that opens it; one frame lets the labels fill.
	/// </summary>
	private static GameObject PauseMenu () {
		GameObject menu = Make("Menu", -8);
		Menu script = menu.AddComponent<Menu>();
		script.levelManager = GameObject.Find("LevelManager");
		script.tierText = Make("TierName", -8, 4, menu);
		script.tierText.AddComponent<TextMesh>();
		script.levelText = Make("LevelName", -8, 3, menu);
		script.levelText.AddComponent<TextMesh>();
		Make<MenuButton>("MenuButton").menu = menu;
		string[] names = { "Resume", "Restart", "LevelSelect", "MainMenu" };
		for (int i = 0; i < 4; i++) {
			MenuSelection selection = Make<MenuSelection>(names[i], -8, 2 - i, menu);
			selection.menu = menu;
			selection.isResume = i == 0;
			selection.isRestart = i == 1;
			selection.isLevelSelect = i == 2;
			selection.isMainMenu = i == 3;
			Make("Label", -8, 2 - i, selection.gameObject).AddComponent<TextMesh>();
		}
		Host.Frame();
		return menu;
	}

	/// <summary>
	/// One second after the menu button is clicked, the menu must have slid to x = 0.
	/// </summary>
	private static void Open (GameObject menu) {
		Host.Click(GameObject.Find("MenuButton"));
		Host.RunFor(1);
		Assert.Equal(0, menu.transform.position.x);
	}

	[Fact]
	public void PauseMenuResumesRestartsAndLeavesTheLevel () {
		Level level = new Level();
		GameObject menu = PauseMenu();
		Assert.Equal("TIER ONE", GameObject.Find("TierName").GetComponent<TextMesh>().text);
		Assert.Equal("LEVEL 1", GameObject.Find("LevelName").GetComponent<TextMesh>().text);
		Host.Click(level.powerButtons[0]);
		Open(menu);
		// Restart zeroes the moves and turns the level off at once, and the menu slides back to -8
		// within a second.
		Host.Click(GameObject.Find("Restart"));
		Assert.Equal(0, MoveCounter.numMoves);
		Assert.False(On(level.powerButtons[0]));
		Host.RunFor(1);
		Assert.Equal(-8, menu.transform.position.x);
		Open(menu);
		Host.Click(GameObject.Find("Resume"));
		Host.RunFor(1);
		Assert.Equal(-8, menu.transform.position.x);
		Open(menu);
		// Leaving for the main menu is delayed: at 0.5 s the scene is still Level1, and by 1.1 s
		// it is MainMenu.
		Host.Click(GameObject.Find("MainMenu"));
		Host.RunFor(0.5f);
		Assert.Equal("Level1", Application.loadedLevelName);
		Host.RunFor(0.6f);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		new Level();
		menu = PauseMenu();
		Open(menu);
		Host.Click(GameObject.Find("LevelSelect"));
		Host.RunFor(1.1f);
		Assert.Equal("LevelSelect", Application.loadedLevelName);

		// In endless mode the level-select choice is relabelled NEW LEVEL and loads a random level
		// instead.
		PlayerPrefs.SetString("LevelType", "Endless");
		new Level();
		menu = PauseMenu();
		Assert.Equal("NEW LEVEL", GameObject.Find("LevelSelect").transform.FindChild("Label").GetComponent<TextMesh>().text);
		Open(menu);
		Host.Click(GameObject.Find("LevelSelect"));
		Host.RunFor(1.1f);
		Assert.Matches("^Level([1-9][0-9]?|100)$", Application.loadedLevelName);
		Assert.True(AlternateLevelRandomizer.startFade);
	}

	/// <summary>
	/// Shared sprite for lit stars, compared by reference to tell lit stars from unlit ones.
	/// </summary>
	private static Sprite onIcon = new Sprite();

	/// <summary>
	/// Builds the level-select scene: a button prefab with a label and three star icons, pooled
	/// beside StraightBar; a holder whose creator lays out the buttons; and the swipe control with
	/// four page dots. Two frames let the buttons be created.
	/// </summary>
	private static GameObject LevelSelect () {
		Application.LoadLevel("LevelSelect");
		Level.Make("Main Camera", 0, 0, -10).AddComponent<Camera>();
		Fader();
		Make("GameScores").AddComponent<GameScores>();
		GameObject prefab = Host.AddAsset(Make("LevelSelectButton"));
		prefab.AddComponent<SpriteRenderer>();
		prefab.AddComponent<BoxCollider2D>();
		LevelSelectButton button = prefab.AddComponent<LevelSelectButton>();
		button.levelLabel = Make("Label", 0, 0, prefab);
		button.levelLabel.AddComponent<TextMesh>();
		GameObject[] stars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			LevelSelectRatingIcon star = Make<LevelSelectRatingIcon>("Star" + (i + 1), 0, 0, prefab);
			star.onIcon = onIcon;
			stars[i] = star.gameObject;
		}
		button.ratingIcon1 = stars[0];
		button.ratingIcon2 = stars[1];
		button.ratingIcon3 = stars[2];
		Make("ObjectPool").AddComponent<ObjectPool>().objectPrefabs = new GameObject[] { prefab, Host.AddAsset(Make("StraightBar")) };
		GameObject holder = Make("LevelButtonHolder", -1.79f, 2.3f);
		holder.AddComponent<LevelButtonCreator>();
		CameraControl swipe = Make("CameraControl").AddComponent<CameraControl>();
		swipe.levelButtonHolder = holder;
		swipe.paginationControl = Make("Pagination");
		PaginationControl pagination = swipe.paginationControl.AddComponent<PaginationControl>();
		pagination.paginationIcons = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			pagination.paginationIcons[i] = Make("Page" + i);
			pagination.paginationIcons[i].AddComponent<Animator>();
		}
		Host.Frames(2);
		return holder;
	}

	private static GameObject Button (int levelNumber) {
		// Relies on FindObjectsOfType returning the buttons in level order.
		return ((Component)Object.FindObjectsOfType(typeof(LevelSelectButton))[levelNumber - 1]).gameObject;
	}

	[Fact]
	public void LevelSelectLocksLevelsUntilTheOneBeforeHasAScore () {
		LevelSelect();
		// With no scores only level 1 is open, and it loads StartTutorial.
		Host.Click(Button(1));
		Host.RunFor(1);
		Assert.Equal("StartTutorial", Application.loadedLevelName);

		// After two stars on Level 1 there are 100 buttons. Button 6 starts the second row, 1.15
		// lower, and button 26 starts the second page, 4.6 to the right. Level 1 shows two lit
		// stars, level 2 is open, and level 3 is locked at half alpha.
		GameScores.scores.addLevelScore("Level 1", 2);
		LevelSelect();
		Assert.Equal(100, Object.FindObjectsOfType(typeof(LevelSelectButton)).Length);
		Assert.Equal("26", Button(26).transform.FindChild("Label").GetComponent<TextMesh>().text);
		Assert.Equal(-1.79f + 4.6f, Button(26).transform.position.x, 3);
		Assert.Equal(2.3f - 1.15f, Button(6).transform.position.y, 3);
		Sprite[] stars = new Sprite[3];
		for (int i = 0; i < 3; i++) {
			stars[i] = Button(1).transform.FindChild("Star" + (i + 1)).GetComponent<SpriteRenderer>().sprite;
		}
		Assert.Equal(new Sprite[] { onIcon, onIcon, null }, stars);
		Assert.True(Button(2).GetComponent<BoxCollider2D>().enabled);
		Assert.False(Button(3).GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(0.5f, Alpha(Button(3)));

		// Clicking level 2 loads Level2 between 0.5 and 0.8 seconds later.
		Host.Click(Button(2));
		Host.RunFor(0.5f);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Host.RunFor(0.3f);
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void SwipingTurnsThePagesWithThePaginationFollowing () {
		GameObject holder = LevelSelect();
		GameObject[] pages = GameObject.Find("Pagination").GetComponent<PaginationControl>().paginationIcons;
		// A drag from x = 1 to x = -1 turns to the next page: a second later the holder sits one
		// page (4.6) to the left and only the second dot is on.
		Host.Mouse(new Vector3(1, 0, 0), true);
		Host.Frame();
		Host.Mouse(new Vector3(-1, 0, 0), true);
		Host.Frame();
		Host.Mouse(new Vector3(-1, 0, 0), false);
		Host.RunFor(1);
		Assert.Equal(-1.79f - 4.6f, holder.transform.position.x, 3);
		Assert.True(pages[1].GetComponent<Animator>().GetBool("isOn"));
		Assert.False(pages[0].GetComponent<Animator>().GetBool("isOn"));
		Assert.False(CameraControl.isSwiping);

		// A drag back by one unit leaves the holder on the second page.
		Host.Mouse(new Vector3(-1, 0, 0), true);
		Host.Frame();
		Host.Mouse(new Vector3(0, 0, 0), true);
		Host.Frame();
		Host.Mouse(new Vector3(0, 0, 0), false);
		Host.RunFor(1);
		Assert.Equal(-1.79f - 4.6f, holder.transform.position.x, 3);
		Assert.True(pages[1].GetComponent<Animator>().GetBool("isOn"));

		// A press while the holder still snaps to the next page lets the snap go on.
		Host.Mouse(new Vector3(1, 0, 0), true);
		Host.Frame();
		Host.Mouse(new Vector3(-1, 0, 0), true);
		Host.Frame();
		Host.Mouse(new Vector3(-1, 0, 0), false);
		Host.Frames(5);
		float snapping = holder.transform.position.x;
		// After one more pressed frame the holder has moved past where it was, and it settles on
		// the third page at -1.79 - 9.2.
		Host.Mouse(new Vector3(-1, 0, 0), true);
		Host.Frame();
		Assert.True(holder.transform.position.x < snapping);
		Host.Mouse(new Vector3(-1, 0, 0), false);
		Host.RunFor(1);
		Assert.Equal(-1.79f - 9.2f, holder.transform.position.x, 3);
		Assert.True(pages[2].GetComponent<Animator>().GetBool("isOn"));
	}

	[Fact]
	public void SplashFadesInAndOutThenLoadsTheMainMenu () {
		// The fader starts almost opaque and clears within a second. It is partly faded back in
		// 3.5 seconds later, and the main menu loads within another second.
		GameObject splash = Fader();
		splash.AddComponent<SplashScreenController>();
		Host.Frame();
		Assert.InRange(Alpha(splash), 0.9f, 0.99f);
		Host.RunFor(1);
		Assert.Equal(0, Alpha(splash));
		Host.RunFor(2.5f);
		Assert.InRange(Alpha(splash), 0.1f, 0.9f);
		Host.RunFor(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		// SplashScreen on its own loads the main menu between 0.9 and 1.1 seconds after it starts.
		Application.LoadLevel("Splash");
		Make("Splash").AddComponent<SplashScreen>();
		Host.RunFor(0.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Host.RunFor(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelFadesInAtOnceOrWaitsForTheRandomizerInEndless () {
		// In classic mode the level fader clears within a second. In endless mode it stays opaque
		// while startFade is false; after loadRandomLevel a new fader clears, and startFade is
		// reset to false.
		Application.LoadLevel("Level5");
		GameObject fader = Fader();
		fader.AddComponent<StartFade>();
		Host.RunFor(1);
		Assert.Equal(0, Alpha(fader));

		PlayerPrefs.SetString("LevelType", "Endless");
		AlternateLevelRandomizer.startFade = false;
		Application.LoadLevel("Level5");
		fader = Fader();
		fader.AddComponent<StartFade>();
		Host.RunFor(1);
		Assert.Equal(1, Alpha(fader));

		AlternateLevelRandomizer.loadRandomLevel();
		fader = Fader();
		fader.AddComponent<StartFade>();
		Host.RunFor(1);
		Assert.Equal(0, Alpha(fader));
		Assert.False(AlternateLevelRandomizer.startFade);
	}
}
