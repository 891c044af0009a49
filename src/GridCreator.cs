/*
 * Builds a grid of lines once at scene start. createGridLines clones the GridLine resource height
 * times, each one unit higher than horizontalStart, and width times, each one unit right of
 * verticalStart. Each clone copies its start object's scale and rotation and is parented to this
 * object.
 */
using UnityEngine;

public class GridCreator : MonoBehaviour 
{
	//Starting points for the gridlines
	public GameObject horizontalStart;
	public GameObject verticalStart;
	public int height = 12;
	public int width = 8;

	// Use this for initialization
	void Start () 
	{
		createGridLines();
	}
	
	/// Update is called once per frame
	void Update () 
	{
	}

	void createGridLines()
	{
		// Counting from 1 leaves the start objects' own positions empty; with height 12, copies
		// sit 1 to 12 units above horizontalStart.
		for(int y=1; y<=height; y++)
		{
			GameObject line = (GameObject)GameObject.Instantiate(Resources.Load("GridLine"));
			Vector3 pos = horizontalStart.transform.position + new Vector3(0, y, 0);
			line.transform.localScale = horizontalStart.transform.localScale;
			line.transform.rotation = horizontalStart.transform.rotation;
			line.transform.position = pos;
			line.transform.parent = this.gameObject.transform;
		}
		for(int x=1; x<=width; x++)
		{
			GameObject line = (GameObject)GameObject.Instantiate(Resources.Load("GridLine"));
			Vector3 pos = verticalStart.transform.position + new Vector3(x, 0, 0);
			line.transform.localScale = verticalStart.transform.localScale;
			line.transform.rotation = verticalStart.transform.rotation;
			line.transform.position = pos;
			line.transform.parent = this.gameObject.transform;
		}
	}
}
