/*
 * Drives the menu level that the base constructor starts on. Taps hit the music, sound, play and
 * store buttons and the quit dialog. Assertions read the prefs file, the log and the drawn
 * textures.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	const string Music = "tap 709 396", Sound = "tap 572 396", PlayButton = "tap 640 284";

	[Fact]
	public void StartKeepsOnlyFalseAsStoredAndRequestsAds ()
	{
		Restart ("MusicOn\tFalse\nSoundOn\tno");
		// The stored False for MusicOn is kept, while the unrecognised "no" for SoundOn is
		// rewritten as True.
		Assert.Equal (new[] { "MusicOn\tFalse", "SoundOn\tTrue" }, File.ReadAllLines (prefs));
		// Searched in the whole output because the order of these startup lines is not asserted.
		foreach (string line in new[] { "ads: initiated", "ads: banner shown", "ads: BC banner shown", "ads: interstitial shown", "active MenuMusic false" })
			Assert.Contains (line, output.ToString ());
		Assert.Equal ("menuBackground, Music_Off_Btn, Sound_On_Btn, Play_Btn, more_apps_btn, rating", Drawn);
	}

	[Fact]
	public void MusicToggleHidesAndShowsTheMusic ()
	{
		Assert.Contains ("active MenuMusic false", Run (Music));
		Assert.Contains ("MusicOn\tFalse", File.ReadAllLines (prefs));
		Assert.Contains ("Music_Off_Btn", Drawn);
		// Each tap flips the music, and turning it off writes MusicOn False to prefs.
		Assert.Contains ("active MenuMusic true", Run (Music));
		Assert.Contains ("Music_On_Btn", Drawn);
	}

	[Fact]
	public void SoundOffSilencesClicksAndStartsTheGameMuted ()
	{
		Run (Sound);
		Assert.Contains ("SoundOn\tFalse", File.ReadAllLines (prefs));
		var log = Run (PlayButton);
		Assert.DoesNotContain ("sound buttonClick", log);
		Assert.Contains ("active heliAudio false", log);
		// The setting carries into the game: the play click is silent, heliAudio is disabled and
		// the listener volume is 0.
		Assert.Equal (0, AudioListener.volume);
	}

	[Fact]
	public void PlayClicksAndLoadsTheGame ()
	{
		Assert.Equal (new[] { "sound buttonClick", "activity indicator", "level 1" }, Run (PlayButton).GetRange (0, 3));
	}

	[Fact]
	public void StoreLinksOpenOnTheDeviceOnly ()
	{
		Assert.Equal (new[] { "sound buttonClick", "url https://play.google.com/store/apps/developer?id=Renrolin",
			"sound buttonClick", "url market://details?id=com.gardanex.navyship.battlestrike.free" }, Run ("tap 92 286", "tap 92 386"));
		Restart (platform: RuntimePlatform.WindowsEditor);
		// On Android each store tap logs a url after its click, while on the editor only the
		// clicks are logged.
		Assert.Equal (new[] { "sound buttonClick", "sound buttonClick" }, Run ("tap 92 286", "tap 92 386"));
	}

	[Fact]
	public void BackKeyOpensTheQuitDialog ()
	{
		Run ("key escape");
		Assert.Equal ("menuBackground, texBG, texQuit, exit, no", Drawn);
		// While the quit dialog is up, the play point does nothing.
		Assert.Empty (Run ("tap 640 284"));
		Run ("tap 532 324");
		Assert.Contains ("Play_Btn", Drawn);
		// The point 532 324 closes the dialog, and 268 324 quits and sets isQuitting.
		Assert.Equal (new[] { "quit" }, Run ("key escape", "tap 268 324"));
		Assert.True (Application.isQuitting);
	}
}
