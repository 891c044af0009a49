/*
 * Handles one pause-menu button whose action is picked by its flags. Pressing swaps in the down
 * sprite. Releasing closes the menu through messages. For level select or main menu, it also
 * starts the fader and a timer, and Update loads the next scene once one second has passed.
 */
using UnityEngine;

public class MenuSelection : MonoBehaviour 
{
	public GameObject menu;
	public bool isResume = false;
	public bool isRestart = false;
	public bool isLevelSelect = false;
	public bool isMainMenu = false;
	public Sprite upSprite;
	public Sprite downSprite;
	private SpriteRenderer renderer;
	private bool isChanging = false;
	private GameObject levelFader;
	private float timeSinceChange = 0;

	// Use this for initialization
	void Start () 
	{
		renderer = this.gameObject.GetComponent<SpriteRenderer>();
		renderer.sprite = upSprite;
		levelFader = GameObject.Find("LevelFader");

		//Set text based on mode
		if(LevelManager.endlessMode && isLevelSelect)
		{
			// In endless mode the level-select button is relabelled, because it loads a random
			// level instead of the LevelSelect scene.
			GameObject retryLabel = this.transform.FindChild("Label").gameObject;
			TextMesh label = retryLabel.GetComponent<TextMesh>();
			label.text = "NEW LEVEL";
			label.characterSize = 0.035f;
		}
	}
	
	/// Update is called once per frame
	void Update () 
	{
		if(isChanging)
		{
			if(timeSinceChange >= 1f)
			{
				if(isLevelSelect)
				{
					if(LevelManager.endlessMode)
					{
						AlternateLevelRandomizer.loadRandomLevel();
					}
					else
					{
						Application.LoadLevel("LevelSelect");
					}
				}
				else if(isMainMenu)
				{
					Application.LoadLevel("MainMenu");
				}
			}
			else
			{
				timeSinceChange += Time.deltaTime;
			}
		}
	}

	//Checks if the game object was clicked
	void OnMouseUp ()
	{
		// The flags are checked in order, so only the first true one acts; restart sends
		// restartLevel before deactivateMenu.
		if(isResume)
		{
			menu.SendMessage("deactivateMenu");
		}
		else if(isRestart)
		{
			menu.SendMessage("restartLevel");
			menu.SendMessage("deactivateMenu");
		}
		else if(isLevelSelect)
		{
			menu.SendMessage("deactivateMenu");
			isChanging = true;
			timeSinceChange = 0f;
			levelFader.SendMessage("startFade");
		}
		else if(isMainMenu)
		{
			menu.SendMessage("deactivateMenu");
			isChanging = true;
			timeSinceChange = 0f;
			levelFader.SendMessage("startFade");
		}
		// The up sprite comes back whichever branch ran.
		renderer.sprite = upSprite;
	}

	void OnMouseDown()
	{
		renderer.sprite = downSprite;
	}
}
