using UnityEngine;

/// <summary>
/// The sound and music settings, stored as "Sound On" and "Music On" the way SoundControlButton
/// reads them. soundOn is read by the parts that play sounds.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static bool soundOn = true;

	// Use this for initialization
	void Start () {
		// Only an explicit "False" turns a setting off, as SoundControlButton reads it.
		soundOn = !PlayerPrefs.GetString("Sound On").Equals(false.ToString());
		setMusic(!PlayerPrefs.GetString("Music On").Equals(false.ToString()));
	}

	void setSound (bool isOn) {
		soundOn = isOn;
		PlayerPrefs.SetString("Sound On", isOn.ToString());
	}

	//Mutes or unmutes the music loop kept across scenes
	void setMusic (bool isOn) {
		PlayerPrefs.SetString("Music On", isOn.ToString());
		GameObject music = GameObject.Find("MusicLoop");
		if (music != null) {
			music.GetComponent<AudioSource>().mute = !isOn;
		}
	}
}
