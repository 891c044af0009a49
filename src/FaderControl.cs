using UnityEngine;

/// <summary>
/// Fades the screen through its sprite's alpha: startFade darkens it to 1 over fadeTime and
/// startFadeOut clears it from 1 to 0 over the same time.
/// </summary>
public class FaderControl : MonoBehaviour {

	public float fadeTime = 0.7f;

	private bool isFadeIn;
	private bool isFadeOut;
	private float elapsedTime;

	// Update is called once per frame
	void Update () {
		if (isFadeIn || isFadeOut) {
			elapsedTime += Time.deltaTime;
			float progress = elapsedTime >= fadeTime ? 1 : elapsedTime / fadeTime;
			setAlpha(isFadeIn ? progress : 1 - progress);
			if (progress >= 1) {
				isFadeIn = false;
				isFadeOut = false;
			}
		}
	}

	public void startFade () {
		isFadeIn = true;
		isFadeOut = false;
		elapsedTime = 0;
	}

	public void startFadeOut () {
		isFadeOut = true;
		isFadeIn = false;
		elapsedTime = 0;
		setAlpha(1);
	}

	//Black at once, as a scene that waits before it fades in
	void setInitialBlack () {
		setAlpha(1);
	}

	//Stops any fade and clears the screen
	void reset () {
		isFadeIn = false;
		isFadeOut = false;
		setAlpha(0);
	}

	/// <summary>
	/// True from startFade until the screen is fully dark.
	/// </summary>
	public bool getIsFadeIn () {
		return isFadeIn;
	}

	private void setAlpha (float alpha) {
		SpriteRenderer fadeRenderer = GetComponent<SpriteRenderer>();
		Color color = fadeRenderer.color;
		fadeRenderer.color = new Color(color.r, color.g, color.b, alpha);
	}
}
