using UnityEngine;

/// <summary>
/// The game's door to the ad network. The network itself is not rebuilt here: this is a plain
/// stand-in that keeps which ad is showing and logs each request.
/// </summary>
public class AdsManager
{
	private static AdsManager instance;
	public static bool isBannerShowing;
	public static bool isBannerBCShowing;

	public static AdsManager GetInstance ()
	{
		if (instance == null)
			instance = new AdsManager ();
		return instance;
	}

	public virtual void InitiateAds ()
	{
		Debug.Log ("ads: initiated");
	}

	public static void OnEnable ()
	{
		Debug.Log ("ads: listening");
	}

	public static void ShowBannerAd ()
	{
		isBannerShowing = true;
		Debug.Log ("ads: banner shown");
	}

	public static void HideBannerAd ()
	{
		isBannerShowing = false;
		Debug.Log ("ads: banner hidden");
	}

	public static void ShowBannerBC ()
	{
		isBannerBCShowing = true;
		Debug.Log ("ads: BC banner shown");
	}

	public static void ShowAd ()
	{
		Debug.Log ("ads: interstitial shown");
	}

	// Called by the quit dialog's exit button: ends the program.
	public static void Update ()
	{
		Application.Quit ();
	}
}
