/*
 * Plays the game level through Play.Run commands, and every test starts with the HUD up because
 * the constructor presses the start point. Fixed screen points stand for the fire, zoom and pause
 * buttons. Drags turn the aim and waits advance time. Tests assert on the ordered log of sounds,
 * animations, ads and destroyed objects, on the drawn texture list, and on the GameManager found
 * on the Player object. Restart replaces the host when a test needs stored prefs or another
 * platform, so the start tap must be repeated.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GunnerTests : Play
{
	const string Fire = "tap 738 380", Zoom = "tap 760 223", Pause = "tap 769 35";

	/// <summary>
	/// Same point as the menu's play button in MenuTests, so each test begins inside the game
	/// level.
	/// </summary>
	public GunnerTests () => Run ("tap 640 284");

	// Fires one shot and lets the gun's Fire state end.
	string[] Shoot () => Run (Fire, "wait 0.2").ToArray ();

	[Fact]
	public void StartHidesTheBannerAndShowsTheHud ()
	{
		// Restart returns to the menu with a stored best of 7, so the start tap is made again here
		// and Best : 7 appears on the HUD.
		Restart ("bestScore\t7");
		Assert.Contains ("ads: banner hidden", Run ("tap 640 284"));
		Assert.Equal ("texTargetPointer, texSnipper, fire-button-selector, texPause, clockFG, clockBG, Score : 0, Best : 7", Drawn);
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void ShotKillsTheEnemyAheadOnce ()
	{
		var log = Run (Fire);
		Assert.Equal (new[] { "sound FireSound", "sound shellSound", "anim GunMachine Fire" }, log.Take (3));
		// The fourth entry is one of five hit callouts, so only membership is checked, not which
		// one.
		Assert.Contains (log[3], new[] { "sound hit1EnemyDownSound", "sound hit2GoodShotCommanderSound", "sound hit3WellDoneSound", "sound hit4TheActionsHereSound", "sound hit5TheyWontGetAwaySound" });
		Assert.Equal ("anim Enemy1 Daying_on_belt", log[4]);
		Assert.True (Game.muzzleFlash.enabled);
		Assert.Contains ("Score : 10", Drawn);
		// A second shot 0.5 s after the kill neither kills again nor adds score; the body goes
		// between 2.0 and 2.5 s after the hit.
		Assert.DoesNotContain ("destroyed Enemy1", Run ("wait 0.5", Fire, "wait 1.5"));
		Assert.Contains ("Score : 10", Drawn);
		Assert.Contains ("destroyed Enemy1", Run ("wait 0.5"));
	}

	[Fact]
	public void EnemyKindsDieInTheirOwnWays ()
	{
		Assert.Contains ("anim Enemy2 Daying_squat", Run ("drag 300 0", Fire));
		// Each 300-pixel drag faces the next enemy, and the 0.2 s wait lets the Fire state end
		// before the next shot.
		Assert.Contains ("anim Enemy3 MRG_Daying_squat", Run ("wait 0.2", "drag 300 0", Fire));
		Assert.Contains ("anim TopEnemy Daying_on_back", Run ("wait 0.2", "drag 300 0", Fire));
		Assert.Contains ("Score : 30", Drawn);
		// Only enemy destructions are kept, and they must come in kill order within 1.5 s.
		Assert.Equal (new[] { "destroyed Enemy2", "destroyed Enemy3", "destroyed TopEnemy" }, Run ("wait 1.5").Where (l => l.StartsWith ("destroyed E") || l.StartsWith ("destroyed T")));
	}

	[Fact]
	public void HeliEnemiesEachTakeFiveHits ()
	{
		Run ("drag 1200 0");
		Assert.DoesNotContain ("anim HeliStandingEnemy Daying_on_belt", Shoot ().Concat (Shoot ()).Concat (Shoot ()));
		Run ("drag 300 0");
		// After three shots at the standing enemy, the drag turns to the sitting one, which
		// survives four shots and dies on its fifth.
		Assert.DoesNotContain ("anim HeliSittingEnemy Daying_squat", Shoot ().Concat (Shoot ()).Concat (Shoot ()).Concat (Shoot ()));
		Assert.Contains ("anim HeliSittingEnemy Daying_squat", Shoot ());
		Shoot ();
		Run ("drag -300 0");
		Assert.DoesNotContain ("anim HeliStandingEnemy Daying_on_belt", Shoot ());
		// Back on the standing enemy, the fourth shot overall does not kill and the fifth does, so
		// hits taken earlier are kept while the aim is elsewhere.
		Assert.Contains ("anim HeliStandingEnemy Daying_on_belt", Shoot ());
		Assert.Contains ("Score : 60", Drawn);
	}

	[Fact]
	public void SurfacesSpawnTheirEffectsAndAMissPrintsNothing ()
	{
		foreach (string surface in new[] { "metal", "wood", "concrete", "water" }) {
			// For example "metal" becomes "MetalEffect(Clone)", the name of the spawned instance.
			string effect = char.ToUpper (surface[0]) + surface.Substring (1) + "Effect(Clone)";
			Assert.Contains ("sound " + surface + "Sound", Run ("drag -300 0", Fire));
			Assert.NotNull (GameObject.Find (effect));
			// Each surface's effect object exists right after the shot and is destroyed within a
			// second.
			Assert.Contains ("destroyed " + effect, Run ("wait 1"));
		}
		// The fifth -300 drag aims at empty space, and the miss logs Nothing.
		Assert.Contains ("Nothing", Run ("drag -300 0", Fire));
	}

	[Fact]
	public void ThirtiethShotReloadsAndLocksFireAndZoom ()
	{
		var log = Run ("hold 738 380 5");
		Assert.Equal (30, log.TakeWhile (l => l != "sound ReloadSound").Count (l => l == "sound FireSound"));
		// Holding fire for 5 s gives exactly 30 FireSound lines, all before ReloadSound, so no
		// shot fires during the reload.
		Assert.Equal (30, log.Count (l => l == "sound FireSound"));
		Assert.Contains ("anim GunMachine Reload", log);
		Assert.DoesNotContain ("sound FireSound", Run (Fire, Zoom));
		Assert.DoesNotContain ("snipper", Drawn);
		// While reloading, neither fire nor zoom responds, and the snipper overlay is not drawn; 3
		// s later firing works again.
		Assert.Contains ("sound FireSound", Run ("wait 3", Fire));
	}

	[Fact]
	public void ZoomNarrowsTheViewAndBack ()
	{
		Run (Zoom);
		Assert.Equal (10, Game.camera.fieldOfView);
		Assert.StartsWith ("snipper", Drawn);
		Run (Zoom);
		// Zoom toggles the field of view between 10 and 40, and the snipper overlay is drawn first
		// while zoomed.
		Assert.Equal (40, Game.camera.fieldOfView);
	}

	[Fact]
	public void DragOrMouseTurnsTheAimWithinThePitchLimits ()
	{
		Assert.Contains ("anim Enemy2 Daying_squat", Run ("drag 300 0", Fire));
		Run ("drag 0 -2000");
		// A 2000-pixel vertical drag stops pitch at 330, that is -30 degrees.
		Assert.Equal (330, Player.eulerAngles.x, 2);
		Restart (platform: RuntimePlatform.WindowsEditor);
		// On the editor platform the same drag still reaches Enemy2.
		Assert.Contains ("anim Enemy2 Daying_squat", Run ("tap 640 284", "drag 300 0", Fire));
	}

	[Fact]
	public void PauseDialogResumesRestartsAndLeaves ()
	{
		var log = Run (Pause);
		Assert.Equal (new[] { "sound buttonClick", "ads: interstitial shown", "ads: banner shown", "active heliAudio false" }, log);
		Assert.Equal (0, AudioListener.volume);
		Assert.Contains ("game-paused-bg", Drawn);
		// While paused, 6 s pass without the explosion that otherwise arrives at 5 s, as the
		// rocket test shows.
		Assert.DoesNotContain ("particles Explosion", Run ("wait 6"));
		Assert.Equal (new[] { "ads: banner hidden", "active heliAudio true", "sound buttonClick" }, Run ("tap 404 233"));
		Assert.Contains ("level 1", Run (Pause, "tap 508 314"));
		// Resume logs the banner and audio before the click; the other two dialog points load
		// level 1 and level 0.
		Assert.Contains ("level 0", Run (Pause, "tap 292 314"));
	}

	[Fact]
	public void RocketShakesThePlayerAndStopsWithItsSoldier ()
	{
		var log = Run ("wait 5");
		Assert.Equal (new[] { "sound playerGotHit", "active Explosion true", "particles Explosion", "sound explosionSound" }, log);
		Assert.Equal (900, GameManager.MAX_HEALTH);
		// The hit at 5 s lifts the player above eye height, and by 6 s it is back.
		Assert.True (Player.position.y > Host.EyeHeight);
		Run ("wait 1");
		Assert.Equal (Host.EyeHeight, Player.position.y);
		Run ("drag 600 0", Fire);
		// Shooting the soldier 600 pixels to the right stops any further explosion for 10 s.
		Assert.DoesNotContain ("particles Explosion", Run ("wait 10"));
	}

	[Fact]
	public void GameOverSavesTheBestScoreAndOffersMenuAndRestart ()
	{
		// One kill and then 56 s run the game out, with the interstitial shown exactly once.
		Assert.Single (Run (Fire, "wait 56"), "ads: interstitial shown");
		Assert.Contains ("game-over-bg", Drawn);
		Assert.False (Game.Script.enabled || Game.rotationScript.enabled || GameObject.Find ("heliAudio") || GameObject.Find ("Player_Gun"));
		Assert.InRange (Player.position.y, 0.14f, 0.15f);
		Assert.Contains ("level 1", Run ("tap 508 266"));
		Run ("wait 50");
		// The restarted game is waited out for 50 s so that the game-over dialog's other button
		// can be tapped.
		Assert.Contains ("level 0", Run ("tap 296 266"));
		Restart ();
		Run ("tap 640 284");
		// A fresh host on the same prefs file shows Best : 10, the score saved from the single
		// kill.
		Assert.Contains ("Best : 10", Drawn);
	}

	[Fact]
	public void CameraRepositioningPutsTheViewBack ()
	{
		GameObject.Find ("Main Camera").transform.localPosition = Vector3.zero;
		GameObject.Find ("heliInterier").transform.localPosition = Vector3.zero;
		Game.CameraRepositioning ();
		Assert.Equal (0.9070835f, GameObject.Find ("Main Camera").transform.localPosition.y);
		// The fixed local heights come back even though both objects were zeroed first.
		Assert.Equal (1.294332f, GameObject.Find ("heliInterier").transform.localPosition.y);
	}
}
