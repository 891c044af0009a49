using UnityEngine;

public class EndScreen : MonoBehaviour {

	//Chidren components
	public GameObject moveDisplay;
	public GameObject ratingDisplay;
	public GameObject restartButton;
	public GameObject nextButton;
	public TextMesh levelText;

	/*Self component */
	TextMesh moveText;

	bool isEnd;
	bool firstFrame = true;

	//Animator for screen
	Animator endScreenAnimator;

	//Info about the button locations
	Vector3 restartInitial;
	Vector3 nextInitial;

	//Determines if both the stars have been displayed
	bool finishedRating = false;

	//Moves the buttons back off screen when screen is not displayed
	bool reset = false;

	//Elapsed time of delays
	float elapsedTime;

	//Ad banner
	private GoogleMobileAds.Api.BannerView banner;

	//Next finish time
	float timeElapsed;
	bool startAd = true;

	// Use this for initialization
	void Start () {

		//Request and hide bannerView
		requestBanner();
		if(banner != null)
			banner.Hide();

		//Set up components
		endScreenAnimator = this.gameObject.GetComponent<Animator>();
		moveText = moveDisplay.GetComponent<TextMesh>();

		//Sets up references
		if (restartButton == null) {
			GameObject ui = this.gameObject.transform.FindChild("ScreenElements").gameObject;
			restartButton = ui.transform.FindChild("ReplayButton").gameObject;
			nextButton = ui.transform.FindChild("NextButton").gameObject;
		}
	}

	// Update is called once per frame
	void Update () {

		// Buttons are moved back off screen one second after stopEnd, so they are in place to
		// slide in again on the next display.
		if(reset) {
			if (elapsedTime > 1) {
				restartButton.transform.position = new Vector3(restartInitial.x - 5 * ConfigInfo.globalScaleUp, restartInitial.y, restartInitial.z);
				nextButton.transform.position = new Vector3(nextInitial.x + 5 * ConfigInfo.globalScaleUp, nextInitial.y, nextInitial.z);
				elapsedTime = 0;
				reset = false;
			}
			elapsedTime += Time.deltaTime;
		}
	}

	//Displays de win screen
	void displayEnd() {

		if (levelText != null) {
			if(LevelManager.endlessMode)
				levelText.text = "ENDLESS MODE";
			else
				levelText.text = LevelIndex.getCurrentLevelName().ToUpper();
		}

		// The banner waits until the screen has been drawn for over 0.4 seconds of accumulated
		// frame time, and shows only once per display until stopEnd or the next request sets
		// startAd again.
		if(startAd == true && banner != null && timeElapsed > .4) {
			banner.Show();
			startAd = false;
		}

		//ipad scaling handling
		this.transform.localScale = new Vector3 (ConfigInfo.globalScaleUp, ConfigInfo.globalScaleUp, 1);
		if(ConfigInfo.globalScaleUp > 1)
			this.transform.position = new Vector3(this.transform.position.x, ConfigInfo.globalMoveUp, this.transform.position.z);

		// Button home positions are captured only on the first call, after scaling has been
		// applied, and the buttons are then pushed 5 scaled units off each side so they can slide
		// back in.
		if (firstFrame) {
			restartInitial = restartButton.transform.position;
			nextInitial = nextButton.transform.position;
			restartButton.transform.position = new Vector3(restartInitial.x - 5 * ConfigInfo.globalScaleUp, restartInitial.y, restartInitial.z);
			nextButton.transform.position = new Vector3(nextInitial.x + 5 * ConfigInfo.globalScaleUp, nextInitial.y, nextInitial.z);
			firstFrame = false;
		}

		// The rating sequence starts once per display; isEnd stays true until stopEnd clears it.
		if (!isEnd) {
			//Triggers the animators
			this.gameObject.SendMessage("startFade");
			moveText.text = "Moves: " + MoveCounter.numMoves;

			setRating();
			isEnd = true;
		}

		// After the last star, the buttons wait one second, then move toward their home positions
		// at 5 scaled units per second.
		if (isEnd && finishedRating) {
			if (elapsedTime > 1) {
				Vector3 restartDirection = (restartInitial - restartButton.transform.position).normalized;
				Vector3 nextDirection = (nextInitial - nextButton.transform.position).normalized;
				restartButton.transform.Translate(restartDirection * Time.deltaTime * 5 * ConfigInfo.globalScaleUp);
				nextButton.transform.Translate(nextDirection * Time.deltaTime * 5 * ConfigInfo.globalScaleUp);

				// Only the restart button's x distance is checked; both buttons snap home together
				// once it is within 0.1, so the next button is assumed to move in step.
				if (magnitude(restartButton.transform.position.x - restartInitial.x) < .1) {
					restartButton.transform.position = restartInitial;
					nextButton.transform.position = nextInitial;

					//Lets the buttons know when they've stopped
					restartButton.SendMessage("buttonStopped");
					// Buttons keep their colliders disabled until this message, so they cannot be
					// pressed while sliding.
					nextButton.SendMessage("buttonStopped");

					//Sets the state back to false, and sets the timers to 0.
					finishedRating = false;
					elapsedTime = 0;
				} 
			} else {
				elapsedTime += Time.deltaTime;
			}
		}

		timeElapsed += Time.deltaTime;
	}

	//Stops the end screen and cleans and sets values for end
	void stopEnd() {

		if(banner != null)
			banner.Hide();

		//Stops any animation
		this.gameObject.SendMessage("reset");
		isEnd = false;

		// The elapsed timer is shared with the slide-in delay, so the Update reset reuses whatever
		// value it holds.
		reset = true;

		startAd = true;
		timeElapsed = 0;
	}

	/// <summary>
	/// Hiding the banner also resets the show delay, but startAd is left unchanged here, so the
	/// banner will not show again until stopEnd runs.
	/// </summary>
	void stopAd() {
		if(banner != null) {
			banner.Hide();
			timeElapsed = 0;
		}
	}

	//Aquires the star display from icons
	void setRating() {

		ratingDisplay.SendMessage("displayRating");

	}

	//Means the star display is finished looping
	void ratingDone() {
		// Zeroing the timer starts the one second pause before the buttons slide in.
		finishedRating = true;
		elapsedTime = 0;
	}

	/***HELPER FUNCTION***/
	float magnitude(float num) {
		if (num < 0)
			return num * -1;
		return num;
	}

	/// <summary>
	/// Creates the banner view and starts loading at once; Start hides it until the end screen is
	/// shown.
	/// </summary>
	void requestBanner() {
		string adUnitId = "YOUR_AD_UNIT_ID";
		
		// Create a smart banner at the bottom of the screen.
		banner = new GoogleMobileAds.Api.BannerView (adUnitId, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);
		// Register for ad events.
		banner.AdLoaded += HandleAdLoaded;
		banner.AdFailedToLoad += HandleAdFailedToLoad;
		banner.AdOpened += HandleAdOpened;
		banner.AdClosing += HandleAdClosing;
		banner.AdClosed += HandleAdClosed;
		banner.AdLeftApplication += HandleAdLeftApplication;
	
		// Load a banner ad.
		banner.LoadAd (createAdRequest ());
	}
	
	
	// Returns an ad request with customized ad keywords.
	private GoogleMobileAds.Api.AdRequest createAdRequest () {
		return new GoogleMobileAds.Api.AdRequest.Builder ()
			.AddKeyword ("game")
				.SetGender (GoogleMobileAds.Api.Gender.Male)
				.TagForChildDirectedTreatment (false)
				.AddExtra ("color_bg", "9B30FF")
				.Build ();
	}

	#region Banner callback handlers
	
	public void HandleAdLoaded (object sender, System.EventArgs args)
	{
		print ("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad (object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
	{
		print ("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened (object sender, System.EventArgs args)
	{
		print ("HandleAdOpened event received");
	}
	
	void HandleAdClosing (object sender, System.EventArgs args)
	{
		print ("HandleAdClosing event received");
	}
	
	public void HandleAdClosed (object sender, System.EventArgs args)
	{
		print ("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication (object sender, System.EventArgs args)
	{
		print ("HandleAdLeftApplication event received");
	}
	#endregion
}
