using UnityEngine;

public class MusicLoop : MonoBehaviour 
{
	private AudioSource music;
	private float startVolume;
	private bool playing;
	private static GameObject musicInstance;
	
	void Awake()
	{
		//So the soundFx object can play for the entirety of the game - only want one occurrence of each (music & sound)
		DontDestroyOnLoad(this.transform.gameObject);
	}

	// Use this for initialization
	void Start () 
	{
		// The first instance keeps playing across scenes; copies brought in by later scene loads
		// stop updating and destroy themselves.
		if(musicInstance == null)
		{
			music = this.gameObject.GetComponent<AudioSource>();
			startVolume = music.volume;
			music.volume = 0;
			music.Play();
			musicInstance = this.transform.gameObject;
		}
		else
		{
			this.enabled = false;
			GameObject.Destroy(this.gameObject);
		}
	}
	
	/// Update is called once per frame
	void Update () 
	{
		// Fades in at 0.3 volume per second up to the volume set in the inspector, then sets it to
		// 0.5.
		if(!playing && music.volume < startVolume)
		{
			music.volume += 0.3f * Time.deltaTime;
		}
		else if(!playing && music.volume >= startVolume)
		{
			music.volume = 0.5f;
			playing = true;
		}
	}
}
