using UnityEngine;

public class SplashScreen : MonoBehaviour 
{
	private float elapsedTime = 0;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Waits just over one second of frame time before loading the main menu.
		if(elapsedTime > 1f)
		{
			Application.LoadLevel("MainMenu");
		}
		else
		{
			elapsedTime += Time.deltaTime;
		}
	}
}
