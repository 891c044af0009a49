/*
 * XOR gate: on each frame it is on when exactly one input is on. It sets its own isOn and sends
 * setOn or setOff to the output. Input references are fetched again whenever either reads null.
 */
using UnityEngine;

public class XORGate : BasePoweredCompontent {
	
	public GameObject inputOne;
	public GameObject inputTwo;
	public GameObject output;
	
	private BasePoweredCompontent stateOne;
	private BasePoweredCompontent stateTwo;
	
	// Use this for initialization
	void Start () {
		initialize ();
	}
	
	private void initialize () {
		stateOne = inputOne.GetComponent<BasePoweredCompontent>();
		stateTwo = inputTwo.GetComponent<BasePoweredCompontent>();
	}
	
	// Update is called once per frame
	void Update () {
		checkState ();
	}
	
	private void checkState () {
		if (stateOne == null || stateTwo == null) {
			initialize ();
		}
		// True exactly when the two input states differ: on and off gives on, while on and on or
		// off and off gives off.
		if ((stateOne.getState () && !stateTwo.getState ()) || (!stateOne.getState () && stateTwo.getState ())) {
			isOn = true;
			output.SendMessage("setOn");
		} else {
			isOn = false;
			output.SendMessage("setOff");
		}
	}
}
