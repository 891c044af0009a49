using UnityEngine;

public class LevelSelectRatingIcon : MonoBehaviour 
{
	public Sprite offIcon;
	public Sprite onIcon;
	//Reference to sprite renderer on this object
	SpriteRenderer objectRenderer;

	// Use this for initialization
	void Start () 
	{
	}
	
	/// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Looks up the renderer at call time, since it can be sent before Start runs.
	/// </summary>
	void setOn()
	{
		objectRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		objectRenderer.sprite = onIcon;
	}
}
