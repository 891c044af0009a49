/*
 * Sends startFadeOut at start and startFade once more than three seconds have passed, then loads
 * MainMenu after 3.7 seconds.
 */
using UnityEngine;

public class SplashScreenController : MonoBehaviour 
{
	private float elapsedTime = 0;
	private bool fadeStarted = false;

	// Use this for initialization
	void Start () 
	{
		this.gameObject.SendMessage("startFadeOut");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(elapsedTime > 3f && !fadeStarted)
		{
			this.gameObject.SendMessage("startFade");
			this.fadeStarted = true;
		}
		else if(elapsedTime > 3.7f && fadeStarted)
		{
			Application.LoadLevel("MainMenu");
		}
		else
		{
			// Time only builds up in this branch.
			elapsedTime += Time.deltaTime;
		}
	}
}
