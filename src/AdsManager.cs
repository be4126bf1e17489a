using UnityEngine;

/// <summary>
/// The game's door to the ad network. The network itself is not rebuilt here: this is a plain
/// stand-in that logs each request.
/// </summary>
public class AdsManager
{
	private static AdsManager instance;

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
		Debug.Log ("ads: banner shown");
	}

	public static void HideBannerAd ()
	{
		Debug.Log ("ads: banner hidden");
	}

	public static void ShowBannerBC ()
	{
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
