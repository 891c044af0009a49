using UnityEngine;

/// <summary>
/// Base of every powered part. isOn is the power state the other parts read through getState; parts
/// with no behaviour of their own are switched by setOn and setOff.
/// </summary>
public class BasePoweredCompontent : MonoBehaviour {

	public bool isOn;

	public bool getState () {
		return isOn;
	}

	public void setOn () {
		isOn = true;
	}

	public void setOff () {
		isOn = false;
	}
}
