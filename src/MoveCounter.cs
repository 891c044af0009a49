using UnityEngine;

/// <summary>
/// numMoves is static so other scripts can read the count; Start zeroes it on every scene load.
/// </summary>
public class MoveCounter : MonoBehaviour 
{
	//Reference to the label display
	public GameObject moveDisplay;
	//Reference to the textmesh on label display
	private TextMesh displayText;
	//Shared move count for the current level
	public static int numMoves = 0;
	// Use this for initialization
	void Start () 
	{
		numMoves = 0;
		displayText = moveDisplay.GetComponent<TextMesh>();
		updateText();
		setPosition();
	}
	
	//Updates the text in the display label to reflect numMoves
	void updateText()
	{
		displayText.text = "Moves: " + numMoves;
	}

	//Incrementor for numMoves
	public void incrementMoves()
	{
		numMoves++;
		updateText();
	}

	//Sets the position of the object to center just under the information display with a buffer margin
	//More about this: http://docs.unity3d.com/ScriptReference/Camera.WorldToScreenPoint.html
	void setPosition()
	{
		//Create a BoxCollider2D of this game object and determine the y value of half the height
		BoxCollider2D bColl = this.gameObject.GetComponent<BoxCollider2D>();
		// Full collider height; the offset below halves the projected screen distance, so it is
		// half the height in pixels.
		float yVal = bColl.bounds.size.y;

		//Use Camera.WorldToScreenPoint to get a pixel value offset from gameObject that has a y value half of the size of gameObject
		int offset = (int)((Camera.main.WorldToScreenPoint(this.transform.position + new Vector3(0f, yVal/2, 0f)) - Camera.main.WorldToScreenPoint(this.transform.position - new Vector3(0f, yVal/2, 0f))).magnitude / 2f);
		Debug.Log(offset);

		//Set x value of screen center as pixel value
		int centerX = Mathf.RoundToInt(Camera.main.pixelWidth/2f);

		//Set y value of display display label offset point
		int centerY = (int) Camera.main.pixelHeight - offset;

		//Find point an convert back to local coordinates
		Vector3 newPos = Camera.main.ScreenToWorldPoint(new Vector3(centerX, centerY, 6f));
		this.transform.position = newPos;
	}

	/// <summary>
	/// Called by message on level restart; keeps the static count and the label in step.
	/// </summary>
	void restart()
	{
		numMoves = 0;
		updateText();
	}
}
