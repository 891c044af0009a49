using UnityEngine;

/// <summary>
/// A single script for all settings popup buttons; flags are checked in order and the first one set
/// wins.
/// </summary>
public class SettingsButton : MonoBehaviour 
{
	//MainMenu button has only rendering info and menu reference
	public GameObject settingsMenu;
	public GameObject resetConfirmation;
	public GameObject resetResult;
	public GameObject stats;
	public Sprite upSprite;
	public Sprite downSprite;
	
	public bool isBack;
	public bool isActivate;
	public bool isResetProgress;
	public bool isResetOkay;
	public bool isResetCancel;
	public bool isStatusOkay;

	public GameObject rendererObject;

	private SpriteRenderer renderer;

	// Use this for initialization
	void Start () 
	{
		renderer = rendererObject.GetComponent<SpriteRenderer>();
	}
	
	/// Update is called once per frame
	void Update () 
	{
	}

	//Checks if the game object was clicked
	void OnMouseUp ()
	{
		renderer.sprite = upSprite;
		changeState();
	}

	void OnMouseDown()
	{
		renderer.sprite = downSprite;
	}

	void changeState()
	{
		//Handle on/off of menues and popups
		if(isBack)
		{
			settingsMenu.SetActive(false);
		}
		else if(isActivate)
		{
			settingsMenu.SetActive(true);
		}
		else if(isResetProgress)
		{
			resetConfirmation.SetActive(true);
		}
		else if(isResetOkay)
		{
			// Progress is reset, then stats, and then the labels are refreshed so the screen shows
			// the cleared values before the result popup.
			GameScores.scores.resetProgress();
			//Clear the state of the counters - level scores, total scores, endless info, stats
			GameScores.scores.resetStats();
			stats.SendMessage("setupAllStats");
			resetConfirmation.SetActive(false);
			resetResult.SetActive(true);
		}
		else if(isResetCancel)
		{
			resetConfirmation.SetActive(false);
		}
		else if(isStatusOkay)
		{
			resetResult.SetActive(false);
		}
	}
}
