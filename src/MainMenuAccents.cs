using UnityEngine;

/// <summary>
/// Powers the two decorative menu wires once, on the first frame, after the wires have run Start.
/// </summary>
public class MainMenuAccents : MonoBehaviour {
	public GameObject wire1;
	public GameObject wire2;

	private bool isStart = true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (isStart) {
			wire1.SendMessage("setOn");
			wire2.SendMessage ("setOn");
			isStart = false;

		}
	}
}
