using UnityEngine;

/// <summary>
/// The level's star thresholds and its resets: restart puts the inputs and the move count back to
/// the start, and lockInputs stops the inputs once the level is won.
/// </summary>
public class LevelManager : MonoBehaviour {

	//Most moves that still earn three or two stars
	public int threeStarMoves;
	public int twoStarMoves;

	//True in a level played from endless mode
	public static bool endlessMode;

	void Awake () {
		endlessMode = PlayerPrefs.HasKey("LevelType") && PlayerPrefs.GetString("LevelType").Equals("Endless");
	}

	void restart () {
		sendToInputs("deactivate");
		// Deactivating the inputs counts moves, so the counter is cleared after them.
		GameObject.Find("MoveCounter").SendMessage("restart");
		// The sign skips its next check and is no longer on, so the level is not won again at once.
		EndSign.isRestarting = true;
		EndSign.isOn = false;
	}

	public static void lockInputs () {
		sendToInputs("setLock");
	}

	//Every power button and two-way switch of the level
	private static void sendToInputs (string message) {
		foreach (Component input in FindObjectsOfType(typeof(PowerButton))) {
			input.SendMessage(message);
		}
		foreach (Component input in FindObjectsOfType(typeof(TwoWaySwitch))) {
			input.SendMessage(message);
		}
	}
}
