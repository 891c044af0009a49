/*
 * Drives the output to the opposite of the input's state on every frame by sending it setOff or
 * setOn. Both component references are cached in Start and fetched again whenever either reads
 * null.
 */
using UnityEngine;

public class Inverter : MonoBehaviour {
	
	public GameObject input;
	public GameObject output;
	
	private BasePoweredCompontent inputComponent;
	private BasePoweredCompontent outputComponent;
	
	// Use this for initialization
	void Start () {
		inputComponent = input.GetComponent<BasePoweredCompontent>();
		outputComponent = output.GetComponent<BasePoweredCompontent>();
	}
	
	// Update is called once per frame
	void Update () {
		checkState ();
	}
	
	private void checkState () {
		if (inputComponent == null || outputComponent == null) {
			inputComponent = input.GetComponent<BasePoweredCompontent>();
			outputComponent = output.GetComponent<BasePoweredCompontent>();
		}
		
		// An input that is on turns the output off, and an input that is off turns it on.
		if (inputComponent.getState ()) {
			outputComponent.SendMessage("setOff");
		} else {
			outputComponent.SendMessage("setOn");
		}
	}
}
