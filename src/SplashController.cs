using UnityEngine;

public class SplashController : MonoBehaviour {

	public CanvasGroup img1, img2;
	public AudioSource as1, as2;

	public float progress;

	// Use this for initialization
	void Start () {
		// Sets a fixed 814×458 window.
		Screen.SetResolution (814, 458, false);
	}
	
	// Update is called once per frame
	void Update () {
		progress += Time.deltaTime;
		// Both alphas are reset each frame, so the gaps between phases (4 to 4.5) show nothing.
		img1.alpha = 0;
		img2.alpha = 0;

		if (progress >= 0.5f && progress < 1.5f) { // MIDETRA FADE IN
			// Fades from 0 to 1 over one second. At 1.0 s the alpha is 0.5.
			img1.alpha = progress - 0.5f;
			if (!as1.isPlaying)
				as1.Play ();
		}
		if (progress >= 1.5f && progress < 3) { // MIDETRA FADED IN
			img1.alpha = 1;
		}
		if (progress >= 3 && progress < 4) { // MIDETRA FADE OUT
			// Falls from 1 to 0 between 3 and 4 seconds.
			img1.alpha = Mathf.Abs(4 - progress);
		}
		if (progress >= 4.5f && progress < 12.5f) { // HiRISE FADE IN
			// A six-second fade. At 7.5 s the alpha is 0.5, and it reaches 1 at 10.5 s.
			img2.alpha = (progress - 4.5f) / 6.0f;
			if (!as2.isPlaying)
				as2.Play ();
		}
		if (progress >= 12.5f && progress < 14) { // HiRISE FADED IN
			img2.alpha = 1;
		}
		if (progress >= 14 && progress < 15) { // HiRISE FADE OUT
			img2.alpha = Mathf.Abs(15 - progress);
		}

		if (progress >= 15.5f) {
			// Leaves the splash after 15.5 seconds.
			Application.LoadLevel("scene");
		}

	}
}
