/*
 * Chooses how a scene opens. When LevelType is Endless and the scene name contains Level, it
 * starts black and waits for AlternateLevelRandomizer.startFade. Any other scene sends
 * startFadeOut at once.
 */
using UnityEngine;

public class StartFade : MonoBehaviour 
{
	private bool randomLevel = false;
	// Use this for initialization
	void Start () 
	{
		if(PlayerPrefs.HasKey("LevelType") && PlayerPrefs.GetString("LevelType").Equals("Endless") && Application.loadedLevelName.Contains("Level"))
		{
			randomLevel = true;
			this.gameObject.SendMessage("setInitialBlack");
		}
		else
		{
			this.gameObject.SendMessage("startFadeOut");	
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(randomLevel && AlternateLevelRandomizer.startFade)
		{
			Debug.Log("Start Fade");
			this.gameObject.SendMessage("startFadeOut");
			// Clearing the shared flag, along with randomLevel, stops the fade from starting
			// again.
			AlternateLevelRandomizer.startFade = false;
			randomLevel = false;
		}
	}
}
