using UnityEngine;
using System.Collections;

/// <summary>
/// The tier-one levels: "Level 1" to "Level 100", played in the scenes "Level1" to "Level100".
/// </summary>
public class LevelIndex {

	private static int numLevels = 100;

	public static ArrayList getTierOneLevelNames () {
		ArrayList names = new ArrayList();
		for (int i = 1; i <= numLevels; i++) {
			names.Add("Level " + i);
		}
		return names;
	}

	public static string getCurrentLevelName () {
		return "Level " + getCurrentLevelNumber();
	}

	public static string getCurrentTierName () {
		return "Tier One";
	}

	public static void goToLevel (int levelNumber) {
		Application.LoadLevel("Level" + levelNumber);
	}

	//The next level, or level select after the last one
	public static void advanceLevel () {
		int next = getCurrentLevelNumber() + 1;
		if (next > numLevels) {
			Application.LoadLevel("LevelSelect");
		} else {
			goToLevel(next);
		}
	}

	// The tutorial scenes are level 1, so winning the tutorial unlocks level 2.
	private static int getCurrentLevelNumber () {
		string scene = Application.loadedLevelName;
		if (scene.Equals("StartTutorial") || scene.Equals("ReplayTutorial")) {
			return 1;
		}
		return int.Parse(scene.Substring("Level".Length));
	}
}
