using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A level select button; a release only turns into a level load if no swipe is in progress.
/// </summary>
public class LevelSelectButton : MonoBehaviour 
{
	public Sprite upSprite;
	public Sprite downSprite;
	//Reference to the numerical level label
	public GameObject levelLabel;
	//Reference to text within label
	private TextMesh levelText;
	//Level number of this object
	private int levelNumber;
	//To be set in creator script - should have z of -1
	private Vector3 position;
	//References to the 3 rating icons below the level number
	public GameObject ratingIcon1;
	public GameObject ratingIcon2;
	public GameObject ratingIcon3;
	//Reference to level fader
	private FaderControl fader;

	//Values to track when transition timer has finished and allow level to be changed
	private bool changeLevel = false;

	//Didable swipe detection on mouseup by giving us some time to check the input once the user has begin a swipe
	private bool isClicked = false;
	private int framesChecked = 0;
	//Works with fade class
	private float timeSinceClick = 0;

	//Reference to renderer for up/down sprites
	private SpriteRenderer renderer;

	//List of objects that will be changed (fade text) when we cannot press a level
	private List<SpriteRenderer> spriteRenderers;

	// Use this for initialization
	void Start () 
	{
		renderer = this.gameObject.GetComponent<SpriteRenderer>();
		renderer.sprite = upSprite;
		fader = GameObject.Find("LevelFader").GetComponent<FaderControl>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(changeLevel)
		{
			// Waits for the full fader time before loading so the fade is done.
			if(timeSinceClick >= fader.fadeTime)
			{
				changeLevel = false;
				timeSinceClick = 0;
				// Level 1 goes to the tutorial until it has a score; every other level goes
				// through LevelIndex.
				if(levelNumber != 1)
				{
					LevelIndex.goToLevel(levelNumber);
				}
				else
				{
					if(GameScores.currentLevelScores.ContainsKey("Level 1"))
					{
						Application.LoadLevel("Level1");
					}
					else
					{
						Application.LoadLevel("StartTutorial");
					}
				}
			}
			else
			{
				timeSinceClick += Time.deltaTime;
			}
		}
		//Check whether or not we should be switching levels since a click has occured
		//Specifically check that swipe is false, but check a few frames after to wait out all input
		if(isClicked)
		{
			// Waits up to about two frames for CameraControl to report no swipe; if it is still
			// swiping, the click is dropped.
			if(!CameraControl.isSwiping)
			{
				changeLevel = true;
				fader.startFade();
				isClicked = false;
			}
			else
			{
				framesChecked++;
				if(framesChecked > 1)
				{
					this.isClicked = false;
					this.framesChecked = 0;
				}
			}
		}
	}

	//Setup level button prefab
	public void setupButton(Vector3 pos, int levelNum)
	{
		this.levelNumber = levelNum;
		this.position = pos;
		initialize();
	}
	
	//Level setup function
	void initialize()
	{
		levelText = levelLabel.GetComponent<TextMesh>();
		levelText.text = levelNumber.ToString();

		//Adjust text size for larger numbers
		if(levelNumber >= 100)
		{
			levelText.characterSize = 0.03f;
		}
		else if(levelNumber < 10)
		{
			levelText.characterSize = 0.038f;
		}
		else
		{
			levelText.characterSize = 0.035f;
		}

		this.gameObject.transform.position = position;
		setRatingDisplay();
	}
	void setRatingDisplay()
	{
		//Only show stars if the player has played the level
		if(GameScores.currentLevelScores.ContainsKey("Level " + levelNumber))
		{
			// Scores are stored boxed in a Hashtable, so a cast is needed; each star turns on once
			// the rating reaches 1, 2 or 3.
			int rating = (int)GameScores.currentLevelScores["Level " + levelNumber];
			if(rating >= 1)
			{
				ratingIcon1.SendMessage("setOn");
			}
			if(rating >= 2)
			{
				ratingIcon2.SendMessage("setOn");
			}
			if(rating >= 3)
			{
				ratingIcon3.SendMessage("setOn");
			}
		}
	}

	//Determine if an OnMouseUp event is coming from this gameObject from a raycast from the mouse position on mouseup
	//http://answers.unity3d.com/questions/199020/tap-detection-on-2d-sprites-with-multitouch.html
	void OnMouseUp()
	{
		//Get point where mouseup occurred and make raycast
		RaycastHit2D hit = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		
		//Check that the click was from this object by getting box2D collider 2Dcollider of hit and compare gameObject names 
		if(hit.collider != null && hit.collider.gameObject.name.Equals(this.gameObject.name))
		{
			this.isClicked = true;
		}
	}

	void OnMouseDown()
	{
	}

	//Helper function for LevelButtonCreator to modify opacity
	void setOpacity(float opacity)
	{
		//Fade text when locked
		spriteRenderers = new List<SpriteRenderer>();
		spriteRenderers.Add(ratingIcon1.GetComponent<SpriteRenderer>());
		spriteRenderers.Add(ratingIcon2.GetComponent<SpriteRenderer>());
		spriteRenderers.Add(ratingIcon3.GetComponent<SpriteRenderer>());
		spriteRenderers.Add(this.gameObject.GetComponent<SpriteRenderer>());
		levelText = levelLabel.GetComponent<TextMesh>();
		foreach(SpriteRenderer ren in spriteRenderers)
		{
			ren.color = new Color(ren.color.r, ren.color.g, ren.color.b, opacity);
		}
		levelText.color = new Color(levelText.color.r, levelText.color.g, levelText.color.b, opacity);
	}
}
