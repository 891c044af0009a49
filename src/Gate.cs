using UnityEngine;

/// <summary>
/// Plain powered component with no behaviour of its own; its state comes entirely from
/// BasePoweredCompontent.
/// </summary>
public class Gate : BasePoweredCompontent {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
