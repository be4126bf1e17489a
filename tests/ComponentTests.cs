/*
 * Tests the single-behaviour scripts one at a time, each in a scene of its own. Level builds that
 * scene holding only the script under test, set up by a callback. Frame steps the player loop once
 * with the given touches and then clears them. Each test then advances frames or simulated time
 * and checks transforms, drawn textures or logged lines.
 */
using System;
using UnityEngine;
using Xunit;

// The components of Menu.cs, each in a small level of its own.
public class ComponentTests : Play
{
	static T Level<T> (Action<T> setUp) where T : MonoBehaviour, new ()
	{
		T script = null;
		// The captured local is filled in only when the registered loader runs, so the method
		// returns it after loading level 9 and stepping one frame.
		PlayerLoop.levels[9] = () => setUp (script = new GameObject (typeof (T).Name).AddComponent<T> ());
		Application.LoadLevel (9);
		PlayerLoop.Frame ();
		return script;
	}

	static void Frame (params Touch[] touches)
	{
		Input.touches = touches;
		PlayerLoop.Frame ();
		// Resetting to an empty array means a later Frame() with no arguments sees no fingers
		// instead of the previous ones.
		Input.touches = new Touch[0];
	}

	/// <summary>
	/// dx becomes the horizontal deltaPosition, which the pinch test sets to opposite values on two
	/// fingers.
	/// </summary>
	static Touch Finger (TouchPhase phase, float x, float y, float dx = 0) =>
		new Touch { phase = phase, position = new Vector2 (x, y), deltaPosition = new Vector2 (dx, 0) };

	[Fact]
	public void SplashScreenLoadsLevelOneFiveSecondsAfterItDraws ()
	{
		Level<SplashScreen> (s => s.splashTexture = new Texture2D (1, 1) { name = "splash" });
		Assert.DoesNotContain ("level 1", Run ("wait 4.8"));
		Assert.Equal ("splash", Drawn);
		Assert.Single (Run ("wait 0.3"), "level 1");
	}

	[Fact]
	public void SmoothLookAtDriftsAndTurnsWithTheSwipe ()
	{
		var orbit = Level<SmoothLookAt> (s => s.target = new GameObject ("Target").transform);
		Frame ();
		// With no input, one frame already turns yaw to about -0.3 degrees (shown as 359.7) and
		// places the camera 12.5 back on z.
		Assert.Equal (359.7f, orbit.transform.eulerAngles.y, 2);
		Assert.Equal (-12.5f, orbit.transform.position.z, 2);
		Frame (Finger (TouchPhase.Began, 400, 240));
		Frame (Finger (TouchPhase.Moved, 580, 240));
		Frame ();
		// The 180-pixel move between Began and Moved takes yaw from 359.7 to about 2.8.
		Assert.Equal (2.8f, orbit.transform.eulerAngles.y, 2);
		Frame (Finger (TouchPhase.Moved, 580, 9240));
		// A 9000-pixel move would push pitch far past any range, but it stops at 320, which is -40
		// in 0..360 Euler form.
		Assert.Equal (320, orbit.transform.eulerAngles.x, 2);
	}

	[Fact]
	public void SmoothLookAtZoomsWithinItsDistances ()
	{
		var orbit = Level<SmoothLookAt> (s => s.target = new GameObject ("Target").transform);
		Frame (Finger (TouchPhase.Moved, 300, 240, -20), Finger (TouchPhase.Moved, 500, 240, 20));
		// Two fingers moving apart with deltas -20 and 20 leave the camera 10 from the origin.
		Assert.Equal (10, ((System.Numerics.Vector3)orbit.transform.position).Length (), 3);
		Input.axes["Mouse ScrollWheel"] = -10;
		Frame ();
		// Cleared because static input state carries over into later tests.
		Input.axes.Clear ();
		Assert.Equal (15, ((System.Numerics.Vector3)orbit.transform.position).Length (), 3);
	}

	[Fact]
	public void SmoothLookAtRemapsTheAccelerometerByItsCalibration ()
	{
		iPhoneInput.acceleration = new Vector3 (0, -1, 0);
		var orbit = Level<SmoothLookAt> (s => { });
		Frame ();
		iPhoneInput.acceleration = new Vector3 (0, 0, -1);
		Vector3 remapped = orbit.getAccelerometer (new Vector3 (0, -1, 0));
		Assert.Equal (-1, remapped.z, 4);
		Assert.Equal (0, remapped.y, 4);
	}

	[Theory]
	[InlineData (370, 10)]
	[InlineData (-400, -40)]
	[InlineData (100, 80)]
	public void ClampAngleUnwrapsOneTurnThenClamps (float angle, float clamped)
	{
		// Worked cases: 370 minus 360 is 10, -400 plus 360 is -40, and 100 needs no unwrapping but
		// clamps to the maximum of 80.
		Assert.Equal (clamped, SmoothLookAt.ClampAngle (angle, -40, 80));
	}

	[Fact]
	public void AutoDestroyDestroysItsObjectWhenTimeRunsOut ()
	{
		Level<AutoDestroy> (s => s.time = 1);
		Assert.DoesNotContain ("destroyed AutoDestroy", Run ("wait 0.9"));
		// With time set to 1, the object outlives 0.9 s and is destroyed within the next 0.2 s.
		Assert.Contains ("destroyed AutoDestroy", Run ("wait 0.2"));
	}

	[Fact]
	public void FollowTransformCopiesPositionAndForwardWhenAsked ()
	{
		var target = new GameObject ("Target").transform;
		var follow = Level<FollowTransform> (s => s.targetTransform = target);
		target.position = new Vector3 (1, 2, 3);
		target.rotation = Quaternion.Euler (0, 90, 0);
		Frame ();
		Assert.Equal (3, follow.transform.position.z);
		// Position is copied (z = 3) but forward still points along z until faceForward is set,
		// after which it follows the target's 90-degree yaw.
		Assert.Equal (0, follow.transform.forward.x, 4);
		follow.faceForward = true;
		Frame ();
		Assert.Equal (1, follow.transform.forward.x, 4);
	}
}
