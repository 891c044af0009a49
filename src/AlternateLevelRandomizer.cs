using UnityEngine;

/// <summary>
/// Endless mode's next level: a random tier-one level. startFade tells the new level's StartFade
/// that it may fade in.
/// </summary>
public class AlternateLevelRandomizer {

	public static bool startFade;

	public static void loadRandomLevel () {
		LevelIndex.goToLevel(Random.Range(1, LevelIndex.getTierOneLevelNames().Count + 1));
		startFade = true;
	}
}
