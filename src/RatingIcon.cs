using UnityEngine;

public class RatingIcon : MonoBehaviour {

	Animator iconAnimator;

	// Use this for initialization
	void Start () {
		iconAnimator = gameObject.GetComponent<Animator>();
	}

	//Sets this icon to display
	void setDisplay(bool state) {
		iconAnimator.SetBool("on", state);
	}
}
