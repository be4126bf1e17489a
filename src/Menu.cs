/*
 * Holds several independent Unity components. A main menu keeps music and sound switches as
 * "True"/"False" strings in PlayerPrefs: OnGUI writes them when a button is clicked, and Update
 * reads them back to switch the menu music object on or off. The menu also has a quit overlay,
 * selected by a shared static flag that Escape toggles. An orbit camera turns touch swipes,
 * pinches and the scroll wheel into yaw, pitch and distance around a target. The smaller pieces
 * are a splash screen that loads scene 1 after a delay, a countdown that destroys its object, a
 * position follower and a serializable min/max pair.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


#region Menu

[System.Serializable]
public class Menu : MonoBehaviour
{
	private Texture2D mainMenuBtnBG; // Main Menu button background image
	
	public GUIStyle PlayBtn;
	public GUIStyle musicOnText;
	public GUIStyle musicOffText;
	public GUIStyle texShare;
	public GUIStyle texApp;
	public GUIStyle texSoundOn;
	public GUIStyle texSoundOff;
	
	private Texture bgQuit ;
	private Texture2D texBG; 
	public GUIStyle texQuit;
	
	
	public GUIStyle texNo;
	public Texture texMenu;
	
	public AudioClip buttonClick;
	
	/// <summary>
	/// Static, so every Menu instance shares it. Escape in Update toggles it and the No button
	/// clears it; OnGUI uses it to draw either the menu buttons or the quit overlay.
	/// </summary>
	[System.NonSerialized] public static bool isQuit;
	
	public GUISkin mySkin;
	
	/// <summary>
	/// Read once in the constructor, so every rect in OnGUI is a fraction of the screen size at
	/// that moment.
	/// </summary>
	private float SW, SH; // ScreenWidth, ScreenHeight
	
	private Rect rectTryMe;
	
	private bool istexTryMe;

	public GameObject MenuAudio;
	public Menu()
	{
		SW=Screen.width;
		SH=Screen.height;
		// A square with side 25.6% of screen height, placed in the bottom-left corner. For a
		// height of 1000 the side is 256 and the top edge is at y = 744.
		rectTryMe = new Rect (0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
		istexTryMe = true;
	}
	
	public virtual void Start ()
	{
		// Any stored value other than "False", including an absent key, is rewritten as "True".
		// Later checks compare against exactly these two strings.
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save();
		} else {
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save();
		}
		// Normalises SoundOn the same way as MusicOn.
		if (PlayerPrefs.GetString ("SoundOn") == "False") {
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save();
		} else {
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save();
		}
		
		// Load my resources from Resources folder

		LoadMyResources();

	}
	
	public virtual void OnEnable ()
	{
		// The singleton's InitiateAds runs before the static show calls that follow.
		AdsManager.GetInstance ().InitiateAds ();
		AdsManager.OnEnable ();

		AdsManager.ShowBannerAd ();
		AdsManager.ShowBannerBC ();
		AdsManager.ShowAd ();
	}
	public virtual void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			isQuit = !isQuit;
		
		// The music object follows the MusicOn pref every frame, so a toggle clicked in OnGUI
		// takes effect on the next Update.
		if (PlayerPrefs.GetString ("MusicOn") == "True")
			MenuAudio.gameObject.SetActive (true);
		if (PlayerPrefs.GetString ("MusicOn") == "False")
			MenuAudio.gameObject.SetActive (false);
	}
	
	public virtual void OnGUI ()
	{
		// Main menu Background texture

		
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), texMenu);
		
		if (!isQuit) {
			if (PlayerPrefs.GetString ("MusicOn") == "True") {
				// Both music buttons share one rect and differ only in style, so the icon shows
				// the current state. A click flips the pref and saves it.
				if (GUI.Button (new Rect (SW * .821f, SH * .75f, SW * 0.13f, SH * 0.15f), "", musicOnText)) {
					PlayerPrefs.SetString ("MusicOn", "False");
					PlayerPrefs.Save();
				}
			} else {
				if (GUI.Button (new Rect (SW * .821f, SH * .75f, SW * 0.13f, SH * 0.15f), "", musicOffText)) {
					PlayerPrefs.SetString ("MusicOn", "True");
					PlayerPrefs.Save();
				}
			}


			if (PlayerPrefs.GetString ("SoundOn") == "True") {
				if (GUI.Button (new Rect (SW * .65f, SH * .75f, SW * 0.13f, SH * 0.15f), "", texSoundOn)) {
					PlayerPrefs.SetString ("SoundOn", "False");
					PlayerPrefs.Save();
				}
			} else {
				if (GUI.Button (new Rect (SW * .65f, SH * .75f, SW * 0.13f, SH * 0.15f), "", texSoundOff)) {
					PlayerPrefs.SetString ("SoundOn", "True");
					PlayerPrefs.Save();
				}
			}
			
			// The click sound plays only while SoundOn is "True", at volume scale 2. The Load
			// coroutine starts first, then scene index 1 is loaded.
			if (GUI.Button (new Rect (SW * 0.65f, SH * 0.5f, SW * .3f, SH * 0.182f), "", PlayBtn)) {
				if (PlayerPrefs.GetString ("SoundOn") == "True")
					audio.PlayOneShot (buttonClick, 2);
				StartCoroutine (Load ());
				Application.LoadLevel(1);
			}

			
			if (GUI.Button (new Rect (SW * 0.05f, SH * 0.52f, SW * 0.13f, SH * 0.15f), "", texApp)) {
				if (PlayerPrefs.GetString ("SoundOn") == "True")
					audio.PlayOneShot (buttonClick, 2);
				// The store page opens only when not running in the Windows editor.
				if (Application.platform != RuntimePlatform.WindowsEditor)
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=Renrolin");
			}
			if (GUI.Button (new Rect (SW * 0.05f, SH * 0.73f, SW * 0.13f, SH * 0.15f), "", texShare)) {
				if (PlayerPrefs.GetString ("SoundOn") == "True")
					audio.PlayOneShot (buttonClick, 2);
				if (Application.platform != RuntimePlatform.WindowsEditor)
					Application.OpenURL ("market://details?id=com.gardanex.navyship.battlestrike.free");
			}
		}
		
		else
		{
			// quit screen texture
			GUI.DrawTexture (new Rect (0, 0, SW, SH), texBG);
			// The quit panel is inset by 20% of the screen on each side, so it spans 0.2 to 0.8 of
			// the width and height.
			GUI.DrawTexture (new Rect(0.2f*SW, 0.2f*SH, 0.6f*SW, 0.6f*SH), bgQuit);

			// The exit button sits at 27% of the width and 60% of the height, and calls
			// AdsManager.Update when clicked.
			if (GUI.Button(new Rect(SW*0.27f, SH*0.3f+SH*0.3f, SW*0.13f, SH*0.15f),"", texQuit))
				AdsManager.Update();

			// The No button sits beside the exit button at 60% of the width and closes the
			// overlay.
			if (GUI.Button(new Rect(SW*0.3f+SW*0.3f, SH*0.3f+SH*0.3f, SW*0.13f, SH*0.15f),"", texNo))
				isQuit = false;
			
		}
	}
	
	/// <summary>
	/// Fills the backgrounds of the inspector-assigned styles with textures loaded by name from
	/// Resources. Hover and active share one texture per button. It runs from Start, so the styles
	/// are empty until then.
	/// </summary>
	public virtual void LoadMyResources ()
	{
		mainMenuBtnBG = (Texture2D)Resources.Load("buttonsBg", typeof(Texture2D));
		PlayBtn.normal.background =(Texture2D)Resources.Load("Play_Btn");
		PlayBtn.hover.background =(Texture2D)Resources.Load("start-selector");
		PlayBtn.active.background =(Texture2D)Resources.Load("start-selector");
		
		
		musicOnText.normal.background = (Texture2D)Resources.Load("Music_On_Btn");
		musicOffText.normal.background =(Texture2D)Resources.Load("Music_Off_Btn");
		
		texShare.normal.background =(Texture2D)Resources.Load("rating");
		texShare.active.background =(Texture2D)Resources.Load("rating-selector");
		texShare.hover.background =(Texture2D)Resources.Load("rating-selector");
		
		texApp.normal.background =(Texture2D)Resources.Load("more_apps_btn");
		texApp.hover.background =(Texture2D)Resources.Load("more-game-selector");
		texApp.active.background =(Texture2D)Resources.Load("more-game-selector");
		
		texSoundOn.normal.background =(Texture2D)Resources.Load("Sound_On_Btn");
		texSoundOff.normal.background =(Texture2D)Resources.Load("Sound_Off_Btn");
		
		// bgQuit and texBG are private and are set only here, for the quit overlay to draw.
		bgQuit = (Texture2D)Resources.Load("texQuit", typeof(Texture2D));
		texBG = (Texture2D)Resources.Load("texBG", typeof(Texture));
		
		texQuit.normal.background =(Texture2D)Resources.Load("exit");
		texQuit.hover.background  =(Texture2D)Resources.Load("exit-selector");
		texQuit.active.background  =(Texture2D)Resources.Load("exit-selector");
		
		
		texNo.normal.background =(Texture2D)Resources.Load("no");
		texNo.hover.background =(Texture2D)Resources.Load("no-selector");
		texNo.active.background =(Texture2D)Resources.Load("no-selector");
	}

	/// <summary>
	/// Shows the large handheld activity indicator, then yields once.
	/// </summary>
	public virtual IEnumerator Load ()
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds (0);
	}
}

#endregion

#region SmoothLookAt

[System.Serializable]
[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class SmoothLookAt : MonoBehaviour {
	
	public Transform target;
	
	public float distanceMin = 10f;
	public float distanceMax = 15f;
	public float distanceInitial = 12.5f;
	public float scrollSpeed = 1f;
	
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	
	public int yMinLimit = -40;
	public int yMaxLimit = 80;
	
	/// <summary>
	/// Yaw (x) and pitch (y) in degrees, seeded from the camera's Euler angles in Start.
	/// </summary>
	private float x = 0.0f;
	private float y = 0.0f;
	
	private float distanceCurrent;
	
	public float startTime;
	
	public Vector2 startPos;
	
	/// <summary>
	/// Set by swipe direction in Update. In LateUpdate, right and left choose the direction of the
	/// automatic spin.
	/// </summary>
	public bool left,right,upperLeft,upperRight;
	
	public Matrix4x4 calibrationMatrix;
	
	public virtual void Start () {
		
		calibrateAccelerometer();
		
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		
		distanceCurrent = distanceInitial; 
		
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
		
		
	}
	
	public virtual void Update ()
	{
		// Only the first touch is read. Each Moved frame adds the whole offset from startPos
		// divided by 90, so a held drag keeps accumulating. For example, a drag 180 px right adds
		// 2 degrees of yaw on every Moved frame.
		if (Input.touchCount > 0)
		{
			// rotation swipe code
			Touch touch = Input.touches[0];
			switch (touch.phase)
			{
			    case TouchPhase.Began:
				startPos = touch.position;
				break;
				
			    case TouchPhase.Moved:
				
				// Unity's Mathf.Sign returns 1 for zero, so a move with no horizontal change takes
				// this branch and sets right.
				if (Mathf.Sign(touch.position.x-startPos.x) > 0){
					x += (touch.position.x-startPos.x)/90;
					right = true;
					left = false;
				}
				else if (Mathf.Sign(touch.position.x-startPos.x) < 0){
					x += (touch.position.x-startPos.x)/90;
					left =true;
					right =false;
				}
				// An upward drag lowers y, which pitches the camera up.
				if(Mathf.Sign(touch.position.y-startPos.y) > 0){
					y -= (touch.position.y-startPos.y)/90;
					upperRight = true;
					upperLeft = false;
				}
				else if(Mathf.Sign(touch.position.y-startPos.y) < 0){
					y -= (touch.position.y-startPos.y)/90;
					upperLeft = true;
					upperRight = false;
				}
				break;
				
			    case TouchPhase.Ended:
				break;
			}
		}
	}
	
	public virtual void LateUpdate ()
	{
		if (target)
		{	
			// Spins the camera by a fixed number of degrees per frame: +0.7 after a right swipe,
			// -0.7 after a left swipe, and -0.3 before any swipe.
			if(right)
				x+=0.7f;
			else if(left)
				x-=0.7f;
			else 
				x-=0.3f;
			
			distanceCurrent -= Input.GetAxis("Mouse ScrollWheel") * scrollSpeed;
			
			// Pinch to zoom.
			if (Input.touchCount > 1) {
				Touch touchZero = Input.GetTouch(0);
				Touch touchOne = Input.GetTouch(1);
				
				Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
				Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
				float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
				float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
				
				// Half the change in finger spread is subtracted from the distance, so spreading
				// the fingers by 40 px moves the camera 20 units closer before the clamp to
				// distanceMin..distanceMax.
				distanceCurrent -= (touchDeltaMag - prevTouchDeltaMag)/2;
				
			}

			distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);
			
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			// The camera sits distanceCurrent behind the target along its own rotated forward
			// axis. With no rotation, a distance of 12.5 and the target at the origin, it lands at
			// (0, 0, -12.5) looking at the target.
			Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distanceCurrent) + target.position;
			
			transform.rotation = rotation;
			transform.position = position;
		}
	}
	
	/// <summary>
	/// Wraps at most one full turn, then clamps. For example, 370 becomes 10, which stays 10 in the
	/// range -40..80, while -400 becomes -40.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp(angle, min, max);
	}
	
	// Calibrates the Accelerometer - sets the device face up on a flat surface before running this
	public virtual void calibrateAccelerometer(){
		//get a vector pointing straight down and turn it into a rotation value.   Essentially, initialize the the accelerometer so our acceleration is zeroed
		//we use a matrix4x4 in order to invert it.  This allows up to calculate acceleration correctly
		Vector3 acceleration = iPhoneInput.acceleration;
		Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, -1.0f), acceleration);
		//get the 4x4 rotation matrix for our calibration quaternion
		Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1.0f, 1.0f, 1.0f));
		//incert the matrix so that our accelerometer can provide us accurate gravity aware motions
		calibrationMatrix = matrix.inverse;
	}
	
	/// <summary>
	/// The inverse calibration maps the resting gravity direction captured at Start onto the (0, 0,
	/// -1) axis.
	/// </summary>
	public virtual Vector3 getAccelerometer(Vector3 accelerator){
		//convert acceleration from iPhone aware acceleration, to the device's current orientation
		return calibrationMatrix.MultiplyVector(accelerator);
	}
}
#endregion

#region SplashScreen

[System.Serializable]
public class SplashScreen : MonoBehaviour
{
	
	public Texture splashTexture;
	
	public SplashScreen()
	{
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void OnGUI ()
	{
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), splashTexture);
		// Invoke finds the method by its name string, so renaming LoadMenueScene would stop the
		// scene change without any error.
		Invoke ("LoadMenueScene", 5);
	}
	public virtual void LoadMenueScene ()
	{
		Application.LoadLevel (1);
	}
}

#endregion

#region AutoDestroy

[System.Serializable]
public class AutoDestroy : MonoBehaviour
{
	public float time;
	
	public AutoDestroy()
	{
	}
	
	public virtual void Update ()
	{
		// Counts down by frame time and destroys the object once the value is below zero. A value
		// of 2 lasts about two seconds, and zero or a negative value is removed on the first
		// Update.
		time-=Time.deltaTime;
		if (time<0)
			Destroy (gameObject);
	}
}

#endregion

#region FolowTransform
[System.Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform; // The transform to follow	
	public bool faceForward = false; // Whether to always face towards this object's forward direction
	
	private Transform thisTransform; // Cache the transform
	
	public FollowTransform()
	{
	}
	
	public virtual void Start ()
	{
		// Cache the transform
		thisTransform = transform;
	}
	
	/// <summary>
	/// Needs targetTransform assigned and Start already run, because thisTransform is cached there.
	/// The position is copied every frame, and the facing only when faceForward is set.
	/// </summary>
	public virtual void Update ()
	{
		// Copy the position and rotation of the target transform
		thisTransform.position = targetTransform.position;
		
		// If face forward was enabled, set the forward vector to this objects facing direction
		if (faceForward)
			thisTransform.forward = targetTransform.forward;
	}
}
#endregion

#region Boundary

/// <summary>
/// A serializable pair of corners, both zero by default.
/// </summary>
[System.Serializable]
public class Boundary
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
#endregion
