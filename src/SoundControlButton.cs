using UnityEngine;

//Toggles the Sound/Music button and sends on/off info to Sound manager
public class SoundControlButton : MonoBehaviour 
{
	public Sprite onSprite;
	public Sprite offSprite;
	public bool isSound;
	public bool isMusic;
	//Reference to the sound manager
	public GameObject soundMananger;
	
	private SpriteRenderer renderer;
	//Defaut makes the button on
	private bool isOn = true;

	// Use this for initialization
	void Start () 
	{
		renderer = this.gameObject.GetComponent<SpriteRenderer>();
		setInitialValuesFromPrefs();
	}
	
	/// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Each release flips the state and pushes it to the sound manager immediately.
	/// </summary>
	void OnMouseUp()
	{
		changeState();
	}

	void changeState()
	{
		if(isOn)
		{
			isOn = false;
			renderer.sprite = offSprite;	
		}
		else
		{
			isOn = true;
			renderer.sprite = onSprite;
		}

		// Any button without isSound set drives music, even if isMusic is false.
		if(isSound)
		{
			soundMananger.SendMessage("setSound", isOn);
		}
		else
		{
			soundMananger.SendMessage("setMusic", isOn);
		}
	}

	void setInitialValuesFromPrefs()
	{
		if(isSound)
		{
			string soundIsOn = PlayerPrefs.GetString("Sound On");
			// Only an explicit "False" string turns the button off; a missing key reads as empty
			// and leaves it on.
			if(soundIsOn.Equals(false.ToString()))
			{
				isOn = false;
			}
		}
		if(isMusic)
		{
			string musicIsOn = PlayerPrefs.GetString("Music On");
			if(musicIsOn.Equals(false.ToString()))
			{
				isOn = false;
			}
		}
		changeSprite();
	}
	
	void changeSprite()
	{
		if(isOn)
		{
			renderer.sprite = onSprite;
		}
		else
		{
			renderer.sprite = offSprite;
		}
	}
}
