using UnityEngine;
using System.Collections;

public class StatsMenu : MonoBehaviour 
{
	public GameObject buttonPushLabel;
	private TextMesh buttonPushMesh;
	public GameObject switchLabel;
	private TextMesh switchMesh;
	public GameObject classicLevelsLabel;
	private TextMesh classicLevelsMesh;
	public GameObject classicScoreLabel;
	private TextMesh classicScoreMesh;
	public GameObject endlessLevelLabel;
	private TextMesh endlessLevelMesh;
	public GameObject endlessScoreLabel;
	private TextMesh endlessScoreMesh;
	//Reference to the game scores object since the statMenu can be disabled on awake
	public GameObject gameScores;

	// Use this for initialization
	void Start () 
	{
		//Get mesh references
		buttonPushMesh = buttonPushLabel.GetComponent<TextMesh>();
		classicLevelsMesh = classicLevelsLabel.GetComponent<TextMesh>();
		classicScoreMesh = classicScoreLabel.GetComponent<TextMesh>();
		endlessLevelMesh = endlessLevelLabel.GetComponent<TextMesh>();
		endlessScoreMesh = endlessScoreLabel.GetComponent<TextMesh>();
		switchMesh = switchLabel.GetComponent<TextMesh>();

		//Set statsmenu state
		GameScores.scores.Load();
		setupLabels();
		setupLevels();
	}
	
	/// Update is called once per frame
	void Update () 
	{
	}

	void setupAllStats()
	{
		setupLabels();
		setupLevels();
	}

	//Setup button/switch pushes display
	void setupLabels()
	{
		//Button Pushes
		buttonPushMesh.text = "" + GameScores.currentButtons;
		switchMesh.text = "" + GameScores.scores.currentSwitches;
	}
	
	//Setup tier 1 scores display - Easier to do all at once - 100 max
	void setupLevels()
	{
		//Iterate through level 1-100 keys in gameScores to check if we've played
		Hashtable ht = GameScores.currentLevelScores;
		int levelScores = 0;
		int levelsPlayed = 0;
		// Only keys Level 1 through Level 100 count; the maximum of 300 assumes at most 3 stars
		// per level.
		for(int i = 1; i <= 100; i++)
		{
			string key = "Level " + i;
			if(ht.ContainsKey(key))
			{
				levelsPlayed++;
				levelScores += (int)ht[key];
			}
		}
		//Set tier 1 displays
		classicLevelsMesh.text = "" + levelsPlayed + " / 100";
		classicScoreMesh.text = "" + levelScores + " / 300";
		endlessLevelMesh.text = "" + GameScores.scores.endlessLevelsComplete;
		endlessScoreMesh.text = "" + GameScores.totalEndlessScore;
	}
}
