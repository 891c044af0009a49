using UnityEngine;
using System.Collections;

/// <summary>
/// Lays out level buttons in rows of 5 and sets of 25, with each set shifted one page width to the
/// right.
/// </summary>
public class LevelButtonCreator : MonoBehaviour 
{
	//Either lock the levels whose previous level hasn't been completed or not
	public bool lockLaterLevels = true;
	//Track existing bars created - app is capped at 100 levels, 4 bars between sets needed
	private int barsSpawned = 0;
	/// <summary>
	/// Column spacing; yOffset is the row spacing and setOffset the shift from one set to the next.
	/// </summary>
	private float xOffset = 0.895f;
	private float yOffset = 1.15f;
	private float setOffset = 4.6f;
	private int numPerSet = 25;
	private int numPerRow = 5;
	//Reference to the box collider of a LevelSelectButton
	private BoxCollider2D collider;

	// Use this for initialization
	void Start () 
	{
		spawnLevelButtons();
	}
	
	/// Update is called once per frame
	void Update () 
	{
	}

	//Creates all level select buttons and positions them in rows and sets
	void spawnLevelButtons()
	{
		ArrayList names = LevelIndex.getTierOneLevelNames();
		
		float yPosition = this.gameObject.transform.position.y;
		float xPosition = this.gameObject.transform.position.x;

		for(int i = 0; i < names.Count; i++)
		{	
			int levelNumber = i + 1;
			GameObject button = ObjectPool.instance.GetObjectForType("LevelSelectButton", false);
			//We want to lock a level when a player wants them locked and the previous level hasn't been completed
			if(lockLaterLevels)
			{
				// Level n is unlocked only if a score exists for level n-1; the first level is
				// always unlocked.
				if(i != 0 && !GameScores.currentLevelScores.ContainsKey("Level " + (levelNumber - 1)))
				{
					collider = button.GetComponent<BoxCollider2D>();
					collider.enabled = false;
					// Locked buttons have their collider disabled so they cannot be clicked, and
					// are drawn at half opacity.
					button.SendMessage("setOpacity", 0.5f);
				}
				else
				{
					collider = button.GetComponent<BoxCollider2D>();
					collider.enabled = true;
					button.SendMessage("setOpacity", 1f);
				}
			}
			//Otherwise make them unlocked i.e. if we are in dev mode
			else
			{
				collider = button.GetComponent<BoxCollider2D>();
				collider.enabled = true;
				button.SendMessage("setOpacity", 1f);
			}
			button.transform.parent = this.gameObject.transform;
			LevelSelectButton buttonScript = button.GetComponent<LevelSelectButton>();
			Vector3 pos = new Vector3(xPosition, yPosition, -1);

			buttonScript.setupButton(pos, levelNumber);
			xPosition += this.xOffset;
			// At the end of each row, x is moved back to the row start and y moves down one row.
			if((i + 1) % numPerRow == 0)
			{
				//Create bars
				if(barsSpawned < 4)
				{
					GameObject bar = ObjectPool.instance.GetObjectForType("StraightBar", false);
					bar.transform.position = new Vector3(0, yPosition - this.yOffset/2, -1);
					barsSpawned++;
				}
				yPosition -= this.yOffset;
				xPosition -= (this.xOffset * numPerRow);
			}
			//Set offset
			if((i + 1) % numPerSet == 0)
			{
				xPosition += setOffset;
				yPosition += (this.yOffset * (numPerSet/numPerRow));
			}
		}
	}
}
