using UnityEngine;

/// <summary>
/// The tutorial on a tutorial's "TutorialContent" child. Played in a level it plays itself at start
/// and records the tutorial as viewed, which unlocks its help menu entry; the help menu plays it on
/// request.
/// </summary>
public class Tutorial : MonoBehaviour {

	private bool isHelpMenu;

	// Use this for initialization
	void Start () {
		if (!isHelpMenu) {
			play();
			// The tutorial is known by the name of its root, the prefab the help menu loads.
			GameScores.scores.addTutorialViewed(transform.parent.gameObject.name);
		}
	}

	void setHelpMenu () {
		isHelpMenu = true;
	}

	//Shows the tutorial through its animation
	void play () {
		GetComponent<Animator>().SetBool("play", true);
	}
}
