/*
 * Places the button in the top-left corner of the screen at Start and opens the menu when clicked.
 * setPosition converts half the collider's size into pixels, adds a margin of 2% of the screen
 * width, and converts the point back to world space at depth 6.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {
	
	public GameObject menu;
	
	// Use this for initialization
	void Start () {
		setPosition();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void setPosition () {
		
		BoxCollider2D collider = gameObject.GetComponent<BoxCollider2D>();
		float boundsSizeY = collider.bounds.size.y; 
		// Half the collider's height in pixels, found by projecting points half a height above and
		// below the centre and halving their distance.
		int offsetY = (int)((Camera.main.WorldToScreenPoint (transform.position + new Vector3(0, (boundsSizeY / 2), 0)) 
		                     - Camera.main.WorldToScreenPoint (transform.position - new Vector3 (0, (boundsSizeY / 2), 0))).magnitude / 2);
		
		
		float boundsSizeX = collider.bounds.size.x; 
		// Converts half the x size to pixels using the same vertical projection as offsetY.
		int offsetX = (int)((Camera.main.WorldToScreenPoint (transform.position + new Vector3(0, (boundsSizeX / 2), 0)) 
		                     - Camera.main.WorldToScreenPoint (transform.position - new Vector3 (0, (boundsSizeX / 2), 0))).magnitude / 2);
		
		
		
		// Example: with a 1000 px wide screen the margin is 20 px, so offsetX = 30 gives x = 50,
		// and y = pixelHeight - offsetY - 20.
		int xValue = offsetX + Mathf.RoundToInt (Screen.width * 0.02f);
		int yValue = (int)(Camera.main.pixelHeight) - offsetY - Mathf.RoundToInt (Screen.width * 0.02f);
		
		// The z value of 6 is the distance from the camera used by ScreenToWorldPoint.
		Vector3 newPosition = Camera.main.ScreenToWorldPoint(new Vector3(xValue, yValue, 6)); 
		
		transform.position = newPosition;
		
	}
	
	void OnMouseUp() {
		menu.SendMessage("activateMenu");
	}
}
