using UnityEngine;

public class GridOverlay : MonoBehaviour 
{
	public GameObject overlayTexture;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	//UI Helper for mouseEnter and Exit events
	void OnMouseEnter()
	{
		// The overlay stays visible only while the pointer is over this object's collider.
		overlayTexture.SetActive(true);
	}

	void OnMouseExit()
	{
		overlayTexture.SetActive(false);
	}
}
