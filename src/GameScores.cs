using UnityEngine;
using System.Collections;

/// <summary>
/// Progress and stats, kept across scenes. Every change is saved to PlayerPrefs at once and Load
/// reads it all back.
/// </summary>
public class GameScores : MonoBehaviour {

	public static GameScores scores;

	//"Level N" to its best star rating
	public static Hashtable currentLevelScores = new Hashtable();
	public static int currentButtons;
	public static int totalEndlessScore;

	public int currentSwitches;
	public int endlessLevelsComplete;
	//Names of the tutorials seen in a level
	public Hashtable tutorialsViewed = new Hashtable();

	//Stars of the endless level just won, counted when the next one is chosen
	private int tempEndlessScore;

	void Awake () {
		// The first instance is kept; copies brought in by later scene loads destroy themselves.
		if (scores != null && scores != this) {
			Destroy(this.gameObject);
			return;
		}
		scores = this;
		DontDestroyOnLoad(this.gameObject);
		Load();
	}

	public static void addButtonPush () {
		currentButtons++;
		save("Button Pushes", currentButtons);
	}

	public void addSwitchMove () {
		currentSwitches++;
		save("Switch Moves", currentSwitches);
	}

	//Keeps the best rating of the level
	public void addLevelScore (string levelName, int stars) {
		if (!currentLevelScores.ContainsKey(levelName) || (int)currentLevelScores[levelName] < stars) {
			currentLevelScores[levelName] = stars;
			save(levelName, stars);
		}
	}

	public void addTempEndlessScore (int stars) {
		tempEndlessScore += stars;
	}

	//Counts the endless level just won and its stars
	public void randomizeEndRoutine () {
		endlessLevelsComplete++;
		totalEndlessScore += tempEndlessScore;
		tempEndlessScore = 0;
		save("Endless Levels", endlessLevelsComplete);
		save("Endless Score", totalEndlessScore);
	}

	public void addTutorialViewed (string tutorialName) {
		tutorialsViewed[tutorialName] = true;
		string names = "";
		foreach (string name in tutorialsViewed.Keys) {
			names += name + ",";
		}
		PlayerPrefs.SetString("Tutorials Viewed", names);
	}

	//Clears the level scores and endless progress
	public void resetProgress () {
		foreach (string levelName in currentLevelScores.Keys) {
			PlayerPrefs.DeleteKey(levelName);
		}
		currentLevelScores.Clear();
		endlessLevelsComplete = 0;
		totalEndlessScore = 0;
		tempEndlessScore = 0;
		save("Endless Levels", 0);
		save("Endless Score", 0);
	}

	//Clears the button pushes and switch moves
	public void resetStats () {
		currentButtons = 0;
		currentSwitches = 0;
		save("Button Pushes", 0);
		save("Switch Moves", 0);
	}

	public void Load () {
		currentLevelScores = new Hashtable();
		foreach (string levelName in LevelIndex.getTierOneLevelNames()) {
			if (PlayerPrefs.HasKey(levelName)) {
				currentLevelScores[levelName] = load(levelName);
			}
		}
		currentButtons = load("Button Pushes");
		currentSwitches = load("Switch Moves");
		endlessLevelsComplete = load("Endless Levels");
		totalEndlessScore = load("Endless Score");
		tutorialsViewed = new Hashtable();
		foreach (string tutorialName in PlayerPrefs.GetString("Tutorials Viewed").Split(',')) {
			if (tutorialName.Length > 0) {
				tutorialsViewed[tutorialName] = true;
			}
		}
	}

	private static void save (string key, int value) {
		PlayerPrefs.SetString(key, value.ToString());
	}

	private static int load (string key) {
		return PlayerPrefs.HasKey(key) ? int.Parse(PlayerPrefs.GetString(key)) : 0;
	}
}
