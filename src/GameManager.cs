/*
 * Runs the player's helicopter gunner session. Start reads the sound and best-score preferences,
 * and each OnGUI pass draws the crosshair, health bar, score, fire, zoom and pause buttons. A fire
 * press goes through BulletFire, which gates shots by the reload timer and a 30-round burst, and
 * then OnColliderHit, which casts a centre-screen ray and picks a handler by tag to play effects,
 * death animations and add score. Update reacts to the static RocketSoldierAI.isRocketFire flag
 * with an explosion and a timed shake, and sinks the view after death. The static MAX_HEALTH,
 * isSnipper and isPause fields carry state that other scripts can read or change.
 */
using UnityEngine;
using System.Collections;
using System;

[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class GameManager : MonoBehaviour
{
	public GameObject prefebFireEffect,prefebTerrain;
	public GameObject gunFireFlamePos,gunFireFlame,GunMachine;
	/// <summary>
	/// fireEffect is scratch storage for the impact effect each Hit handler spawns; every handler
	/// destroys it after 0.25 s.
	/// </summary>
	GameObject fireEffect,enemyRegdoll;
	public GameObject heliAudio;
	public GameObject explosion;
    public GameObject waterEffect;
	public GameObject woodEffect;
	public GameObject metalEffect;
	public GameObject concreteEffect;
	public GameObject enemyModel;
	/// <summary>
	/// Rounds left in the current burst: BulletFire takes one per shot and ReloadWeapon refills it
	/// to 30.
	/// </summary>
	int playerGunBurst =30;
	public Rigidbody GOPos;
	private Vector2 touchDeltaPosition;
	/// <summary>
	/// timeReload is a whole-second Time.time mark that blocks firing and the zoom toggle until it
	/// passes. DFireTime limits the empty-gun sound to about once per second. Shots need
	/// countReload to be at least 0, and reloading needs it above 0.
	/// </summary>
	private int timeReload,DFireTime,countReload =90;
	/// <summary>
	/// While MAX_HEALTH still equals INITIAL_HEALTH, the bar reads currentHealth on a 0 to 100
	/// scale. Once MAX_HEALTH is changed, OnGUI copies it into currentHealth and scales it against
	/// 1000 instead.
	/// </summary>
	private int INITIAL_HEALTH =1000;
	public static float MAX_HEALTH=1000;

	public int[] enemyPower;
	/// <summary>
	/// Filled by OnColliderHit's raycast. Every Hit handler reads hit.collider and hit.point from
	/// it, so they are only valid right after that raycast.
	/// </summary>
	public RaycastHit hit;
	public AnimationClip DieAnim; 
	public AnimationClip DieAnimSquat;
	public AnimationClip DieAnimRG;
	
	public AudioClip waterSound;
	public AudioClip buttonClick;
	public bool isAnimPlaying1;
	public bool isAnimPlaying2;
	public bool isAnimPlayingRG;
	public bool enemyHit;
	/*************************SOUND CLIP**************************/
	public AudioClip ReloadSound;
	public AudioClip FireSound;
	public AudioClip playerBurstSound;

	public AudioClip metalSound;
	public AudioClip woodSound;
	public AudioClip concreteSound;
	public AudioClip shellSound;
	public AudioClip explosionSound;
	public AudioClip heliHitSound;
	public AudioClip playerGotHit;
	public AudioClip circleBackSound;
	public AudioClip ctAffirmSound;
    public AudioClip allQuietSound;
	public AudioClip anyoneSeeAnythingSound;
	public AudioClip nothingHappeningOverHereSound;
	public AudioClip ctEnemysSound;
	public AudioClip theresTooManyOfThemSound;
	public AudioClip ctInposSound;
	public AudioClip hit1EnemyDownSound;
	public AudioClip hit2GoodShotCommanderSound;
	public AudioClip hit3WellDoneSound;
	public AudioClip hit4TheActionsHereSound;
	public AudioClip hit5TheyWontGetAwaySound;
	public AudioClip powerThirtydownOhManSound;
	public AudioClip powerDownFityFireassisSound;
	public AudioClip powerDownSeventySound;
	public AudioClip powerDownNintyblowSound;

	/*************************END SOUND**************************/
	private float SW = Screen.width,SH = Screen.height;


	public GUISkin guiSkin;
	private Texture texsnipperPointer;
	public GUIStyle texPause;
	private Texture texFire,texFire1;
	public GUIStyle texSnipper;
	private Texture targetPointer,clockBG,clockFG;
	public GUIStyle texResume,texRestart,texMenu;
	private Texture texBG,texBGPause,texBGOver;
	private float clockFGMaxWidth;
	private float currentHealth;
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	/// <summary>
	/// Static, so other scripts can read or set zoom and pause directly; Start resets isPause only.
	/// </summary>
	public static bool isSnipper=false;
	public static bool isPause = false;
	public bool playerDead;
	private bool isReloadSec=false;
	public int WEAPON_GUN=1,SelWeapon=1;
	private bool istexFire=true;
	private Rect rectFire;
	private int score,bestScore;
	public int heliEnemyHealth=0;
	/// <summary>
	/// Counts hits per helicopter enemy object; the handlers kill an enemy when its count reaches
	/// exactly 5.
	/// </summary>
	private System.Collections.Generic.Dictionary<GameObject,int> heliEnemyHits=new System.Collections.Generic.Dictionary<GameObject,int>();
	/// <summary>
	/// Set in Start and on Resume, then cleared by the next Update.
	/// </summary>
	private bool isAdsPause=true;
	private bool isHealthFirstSoundPlay;
	private bool isHealthSecondSoundPlay;
	private bool isHealthThirdSoundPlay;
	private bool isHealthForthSoundPlay;

	void Start()
	{
		AdsManager.HideBannerAd();
		muzzleFlash.enabled = false;
		// rectFire is in screen coordinates with the origin at the bottom left, like touch and
		// mouse positions, while the button itself is drawn in GUI coordinates from the top. On a
		// 1280x720 screen it spans x 1109 to 1265 and y 72 to 228 from the bottom, roughly
		// covering the button drawn at y 504 to 660 from the top.
		rectFire = new Rect((SW)- SH*0.237f,(SH)- (SH*0.9f),SH*0.216f,SH*0.216f);
		// Must run before clockFG.width is read below, since clockFG is only assigned inside
		// loadResources.
		loadResources ();
		isAdsPause = true;
		bestScore = PlayerPrefs.GetInt("bestScore");
		clockFGMaxWidth = clockFG.width;
		currentHealth =100 ;
		// Health bar sizes scale with screen height. On a 720-pixel screen, 0.332*720 truncates to
		// 239 wide and 0.043*720 truncates to 30 high.
		btnHealthWidth=(int)(SH*0.332f);
		btnHealthHeight=(int)(SH*0.043f);
		btnHealthX=(int)(SH*0.02f);
		btnHealthY=(int)(SH*0.02f);
		guiSkin.customStyles[0].fontSize=(int)(SH*0.032f);
		guiSkin.customStyles[1].fontSize=(int)(SH*0.052f);
		// Style 2 draws the score labels and scales with width, unlike the other two styles.
		guiSkin.customStyles[2].fontSize=(int)(SW*0.02f);
		isPause=false;
		// MAX_HEALTH is static and keeps its value across scene loads, so it is reset here for
		// each new game.
		MAX_HEALTH=INITIAL_HEALTH;
        // Any stored value other than "False", including an unset key, is saved as "True", so the
        // later checks against "True" hold.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            AudioListener.volume = 0;
        }

        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1;
        }
        heliAudio.SetActive(PlayerPrefs.GetString("SoundOn") == "True");
	}
	
	/// <summary>
	/// Assigns Resources textures to the GUI styles. Each button's hover and active states share
	/// one selector image, and the casts expect each asset to load as a texture.
	/// </summary>
	public virtual void loadResources()
	{
		//Load Backkground Texture
		//Load Pause Resources
		texPause.normal.background=(Texture2D)(Resources.Load("texPause"));
		texPause.hover.background=(Texture2D)(Resources.Load("pause-selector"));
		texPause.active.background=(Texture2D)(Resources.Load("pause-selector"));

		texFire=(Texture)Resources.Load("texFire");
		texFire1=(Texture)Resources.Load("fire-button-selector");

		texSnipper.normal.background=(Texture2D)(Resources.Load("texSnipper"));
		texSnipper.hover.background=(Texture2D)(Resources.Load("zoom-button-selector"));
		texSnipper.active.background=(Texture2D)(Resources.Load("zoom-button-selector"));

		targetPointer = (Texture)Resources.Load("texTargetPointer",typeof(Texture));
		clockBG = (Texture)Resources.Load("clockBG",typeof(Texture));
		clockFG = (Texture)Resources.Load("clockFG",typeof(Texture));
		texResume.normal.background=(Texture2D)(Resources.Load("texResume"));
		texResume.hover.background=(Texture2D)(Resources.Load("resume-selector"));
		texResume.active.background=(Texture2D)(Resources.Load("resume-selector"));
		texRestart.normal.background=(Texture2D)(Resources.Load("texRestart"));
		texRestart.hover.background=(Texture2D)(Resources.Load("replay-selector"));
		texRestart.active.background=(Texture2D)(Resources.Load("replay-selector"));
		texMenu.normal.background=(Texture2D)(Resources.Load("texMenu"));
		texMenu.hover.background=(Texture2D)(Resources.Load("yes-selector"));
		texMenu.active.background=(Texture2D)(Resources.Load("yes-selector"));
		texBG = (Texture)Resources.Load("texBG",typeof(Texture));
		texBGPause = (Texture)Resources.Load("game-paused-bg",typeof(Texture));
		texBGOver= (Texture)Resources.Load("game-over-bg",typeof(Texture));
		texsnipperPointer = (Texture)Resources.Load("snipper",typeof(Texture));
	}


	/// <summary>
	/// Starts far below any frame count, so the flash stays off until the first shot.
	/// </summary>
	int m_LastFrameShot = -10;
	public Renderer muzzleFlash;
	public virtual void LateUpdate()
	{
		// The shot comes from OnGUI, after this frame's LateUpdate, so the flash shows on the next frame.
		if(m_LastFrameShot == Time.frameCount - 1)
			muzzleFlash.enabled = true;
		else
			muzzleFlash.enabled = false;
	}
	private float cameraShakeFactor =0.2f;
	// Update is called once per frame

	public virtual void Update () 	
	{
		// The flag is consumed here, so each rocket explodes once. Shake fires every 0.1 s,
		// raising Player by 0.08 each time, until StopShake cancels it at 0.7 s and snaps y back
		// to a fixed height.
		if(RocketSoldierAI.isRocketFire)
		{
			explosion.gameObject.SetActive(true);
			explosion.gameObject.particleSystem.Play();
			RocketSoldierAI.isRocketFire = false;
			AudioSource.PlayClipAtPoint(explosionSound,transform.position);
			InvokeRepeating("Shake", 0, 0.1f);
			Invoke("StopShake",0.7f);
		}
		if(isAdsPause)
			isAdsPause = false;
		if(Input.GetKeyDown(KeyCode.Escape))isPause=true;
		// After death, the interior is moved far away and camera rotation is stopped. The object
		// then sinks at 0.2*0.3 = 0.06 units per second until cameraPos local y is no higher than
		// 0.15.
		if(playerDead)
		{
			GameObject.Find("heliInterier").transform.localPosition = new Vector3(100,100,100);
			rotationScript.enabled=false;
			if(cameraPos.localPosition.y>0.15f)
				transform.Translate(new Vector3(0,-0.2f,0)* Time.deltaTime * 0.3f);
		}
	}
	private bool isDeathAds=false;
	/// <summary>
	/// Called from every OnGUI pass once health is gone, so the dialog is redrawn each pass.
	/// isDeathAds limits the ads to once per death, and the best score is saved only when beaten.
	/// Menu loads scene 0, and Restart hides the banner and loads scene 1.
	/// </summary>
	public virtual void OnDeath()
	{
		if(!isDeathAds)
		{
			AdsManager.ShowAd();
			AdsManager.ShowBannerAd();
			isDeathAds=true;
		}
		if(score>bestScore)
		{
			bestScore=score;
			PlayerPrefs.SetInt("bestScore",bestScore);
			PlayerPrefs.Save();
		}
		heliAudio.SetActive(false);
		Script.enabled =false;
		Player_Gun.SetActive(false);
		GUI.DrawTexture(new Rect(0,0,SW,SH),texBG);
		guiSkin.customStyles[0].fontSize=Screen.width/10;
		GUI.DrawTexture(new Rect((SW)*0.2f,(SH)*0.2f,(SW)*0.6f,(SH)*0.6f),texBGOver);
		if(GUI.Button(new Rect((SW*0.2f)+(SW*0.105f),(SH*0.2f)+(SH*0.28f),(SW)*0.13f,(SH)*0.15f),"",texMenu))
		{
            // Restores listener volume, which the pause button zeroes, before the click plays, but
            // only when sound is on.
            if(PlayerPrefs.GetString("SoundOn") == "True")
            {
                AudioListener.volume = 1;
            }
			audio.PlayOneShot(buttonClick,2);
			// The coroutine's code before its first yield runs inside StartCoroutine, so the
			// activity indicator starts before LoadLevel.
			StartCoroutine(Load());
			Application.LoadLevel(0);
		}
		if(GUI.Button(new Rect((SW*0.2f)+(SW*0.37f),(SH*0.2f)+(SH*0.28f),(SW)*0.13f,(SH)*0.15f),"",texRestart))
		{
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{
				heliAudio.SetActive(true);
                AudioListener.volume = 1;
			}
			audio.PlayOneShot(buttonClick,2);
			StartCoroutine(Load());
			AdsManager.HideBannerAd();
			Application.LoadLevel(1);
		}



	}
	

	/// <summary>
	/// Order matters: crosshair, gameplay controls, health bar, labels, then the pause dialog drawn
	/// over them, and finally the death check.
	/// </summary>
	public virtual void OnGUI () 
	{
		
		BreathSound();
		if(currentHealth > 0 && !isSnipper)
			GUI.DrawTexture(new Rect((SW)/2-(targetPointer.width)/(3.7f),(SH)/2-(targetPointer.height)/(3.4f),targetPointer.width/2,targetPointer.height/2),targetPointer);
		if(!isPause && currentHealth > 0)
			DrawGamePlayGUI();
		float healthBarWidth;
		if(MAX_HEALTH==INITIAL_HEALTH)
		{
			// With btnHealthWidth 239 and currentHealth 100, the width is 100/100*239/1.18, about
			// 202.5 pixels.
			healthBarWidth=currentHealth/100*btnHealthWidth/(1.18f);
		}
		else
		{ 
			// Example: if MAX_HEALTH has been lowered to 500, currentHealth becomes 500 and the
			// width is 500/1000*239/1.18, about 101. Death therefore follows MAX_HEALTH reaching 0
			// or below.
			currentHealth=MAX_HEALTH;
			healthBarWidth=currentHealth/INITIAL_HEALTH*btnHealthWidth/(1.18f);
		}
		GUI.DrawTexture(new Rect(SH*0.06f,btnHealthY+btnHealthY*1.9f,healthBarWidth,btnHealthHeight-btnHealthHeight*1.7f),clockFG);
		GUI.DrawTexture(new Rect(btnHealthX,btnHealthY,btnHealthWidth,btnHealthHeight),clockBG);
		GUI.skin = guiSkin;
		GUI.Label(new Rect((SH*0.01f),(SH*0.07f),(SH*0.2f),(SH*0.2f)),"Score : "+score,guiSkin.customStyles[2]);
		// Reads the saved value every pass, so it shows the best score as last stored, not the
		// live score.
		GUI.Label(new Rect((SH*0.01f),(SH*0.12f),(SH*0.2f),(SH*0.2f)),"Best : "+PlayerPrefs.GetInt("bestScore"),guiSkin.customStyles[2]);
		// Heli audio is switched off on every pass while paused; Resume and Restart switch it back
		// on.
		if(isPause && currentHealth>0)
        {
            heliAudio.SetActive(false);
            DrawPauseDialog();
        }
		if(currentHealth<=0) {playerDead=true;OnDeath();}
	}

	/// <summary>
	/// Sizes the skin's slider to the health bar. Menu loads scene 0; Resume clears isPause and
	/// restores sound if it is on; Restart loads scene 1.
	/// </summary>
	public virtual void DrawPauseDialog()
	{
		guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
		guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
		guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth*0.1f;
		guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;
		GUI.DrawTexture(new Rect(0,0,SW,SH),texBG);
		guiSkin.customStyles[0].fontSize=Screen.width/10;
		GUI.DrawTexture(new Rect((SW)*0.2f,(SH)*0.2f,(SW)*0.6f,(SH)*0.6f),texBGPause);
		if(GUI.Button(new Rect((SW*0.2f)+(SW*0.1f),(SH*0.2f)+(SH*0.38f),(SW)*0.13f,(SH)*0.15f),"",texMenu))
		{
            if(PlayerPrefs.GetString("SoundOn")=="True")
            {
                AudioListener.volume = 1;
            }

			audio.PlayOneShot(buttonClick,2);
			StartCoroutine(Load());
			Application.LoadLevel(0);
		}
		if(GUI.Button(new Rect((SW)*0.365f,(SH*0.4f),(SW)*0.28f,(SH)*0.17f),"",texResume))
		{
			isPause=false;
			isAdsPause=true;
			AdsManager.HideBannerAd();
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                heliAudio.SetActive(true);
                AudioListener.volume = 1;
            }
			audio.PlayOneShot(buttonClick,2);
		}
		if(GUI.Button(new Rect((SW*0.2f)+(SW*0.37f),(SH*0.2f)+(SH*0.38f),(SW)*0.13f,(SH)*0.15f),"",texRestart))
		{

			if(PlayerPrefs.GetString("SoundOn") == "True")
			{
				heliAudio.SetActive(true);
                AudioListener.volume = 1;
			}
			audio.PlayOneShot(buttonClick,2);
			StartCoroutine(Load());
			AdsManager.HideBannerAd();
			Application.LoadLevel(1);
		}

	}

	public virtual void BreathSound()
	{
	}

	/// <summary>
	/// Sets the field of view on every pass, 10 when zoomed and 40 otherwise. Zoom can only be
	/// toggled once the reload timer has passed.
	/// </summary>
	public virtual void DrawGamePlayGUI()
	{
		if(isPause || currentHealth<=0)
			return;
		if(isSnipper)
		{
			camera.fieldOfView=10;
			GUI.DrawTexture(new Rect(0,0,SW,SH),texsnipperPointer,ScaleMode.StretchToFill);
		}
		else {camera.fieldOfView=40;}
		if(GUI.Button(new Rect((SW)- (SH*0.146f),(SH*0.401f),(SH)*0.128f,(SH)*0.128f),"",texSnipper))
		{
			if(Time.time > timeReload)
		   {
				isSnipper = !isSnipper;
		   } 
		}

		// In the Windows editor the mouse stands in for touch; a held button fires on every GUI
		// pass.
		if(Application.platform==RuntimePlatform.WindowsEditor)
		{
			if(rectFire.Contains(Input.mousePosition) && Input.GetMouseButton(0)) 
			{
				GUI.DrawTexture(new Rect((SW)- (SH*0.237f)-5,SH*0.7f-5,SH*0.236f,SH*0.236f),texFire1);
				BulletFire(); 
			}
			else 
			{
				GUI.DrawTexture(new Rect((SW)- (SH*0.237f),SH*0.7f,SH*0.216f,SH*0.216f),texFire);
			}

		}
        else
        {
            // Each touch inside rectFire calls BulletFire, which applies its own gates.
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                {
                    BulletFire();
                    isFireButtonTexture = false;
                }
            }


            // The pressed image shows only on passes where a touch hit the button, because the
            // flag resets to true right after drawing it.
            if (!isFireButtonTexture)
            {
                isFireButtonTexture = true;
                GUI.DrawTexture(new Rect((SW) - (SH * 0.237f)-5, SH * 0.7f-5, SH * 0.236f, SH * 0.236f), texFire1);
            }
            else
                GUI.DrawTexture(new Rect((SW) - (SH * 0.237f), SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
         
        }

		// Pausing shows ads and mutes all audio through the listener volume.
		if(GUI.Button(new Rect(SW-(SH*0.119f),SH*0.020f,SH*0.108f,SH*0.108f),"",texPause))
		{
			audio.PlayOneShot(buttonClick,2);
			AdsManager.ShowAd();
			AdsManager.ShowBannerAd();
			isPause=true;
			AudioListener.volume=0;
		}
	}
    private bool isFireButtonTexture = false;
	/// <summary>
	/// A shot needs the reload time passed, countReload at least 0, rounds left, and the gun's
	/// animation idle. Waiting for the animation ties the fire rate to the Fire clip's length. The
	/// 30th shot empties the burst, and ReloadWeapon runs in the same call.
	/// </summary>
	public virtual void BulletFire()
	{
		//Macine Gun
		if(Time.time > timeReload && countReload>=0 && playerGunBurst >0 && !GunMachine.animation.isPlaying)
		{
			// LateUpdate reads this on the next frame to show the muzzle flash for one frame.
			m_LastFrameShot = Time.frameCount;
			AudioSource.PlayClipAtPoint(FireSound,transform.position);
			audio.PlayOneShot(shellSound,1);
			GunMachine.animation.Play("Fire");
			if(playerGunBurst>0)
			playerGunBurst--;

			if(Time.time > timeReload && playerGunBurst<=0 && countReload > 0)
				ReloadWeapon();

			OnColliderHit();
		}

		if(playerGunBurst<=0)
		{
			// Plays the empty-gun sound at most about once per second while the burst is empty.
			if(Time.time > DFireTime)
			{
				DFireTime=(int)(Time.time+1);
				AudioSource.PlayClipAtPoint(playerBurstSound,transform.position);
			}
		}
	}


	/// <summary>
	/// The reload mark is truncated to whole seconds. At Time.time 12.7 it becomes 16, so fire and
	/// zoom stay blocked for 3.3 s; any wait falls between 3 and 4 s.
	/// </summary>
	public virtual void ReloadWeapon()
	{
		AudioSource.PlayClipAtPoint(ReloadSound,transform.position);
		GunMachine.animation.Play("Reload");
		timeReload=(int)(Time.time+4);
		isReloadSec=true;
		countReload-=0;
		playerGunBurst=30;
	}

	public virtual void OnColliderHit()
	{ 
        // Aims through the viewport centre (0.5, 0.5), where the crosshair is drawn. Tags select
        // an enemy handler or a surface effect that is destroyed after 1 s.
        Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
        if (Physics.Raycast(ray, out hit))
        {
            string hitTag = hit.collider.tag;
            if (hitTag == "Enemy1")
                HitEnemy1();
            else if (hitTag =="Enemy2")
                HitEnemy2();
            else if (hitTag == "Enemy3")
                HitEnemy3();
            else if (hitTag == "TopEnemy")
                HitTopEnemy();
            else if (hitTag == "HeliStandingEnemy")
                HeliStandingEnemy();
            else if (hitTag == "HeliSittingEnemy")
                HeliSittingEnemy();
            else if (hitTag == "Metal")
            {
                GameObject metalEffectIns = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
                Destroy(metalEffectIns, 1);
                audio.PlayOneShot(metalSound, 2);
            }
            else if (hitTag == "Wood")
            {
                GameObject woodEffectIns = (GameObject)Instantiate(woodEffect, hit.point, transform.rotation);
                Destroy(woodEffectIns, 1);
                audio.PlayOneShot(woodSound, 2);
            }
            else if (hitTag == "Concrete")
            {
                GameObject concreteEffectIns = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);
                Destroy(concreteEffectIns, 1);
                audio.PlayOneShot(concreteSound, 2);
            }
            else if (hitTag == "Water")
            {
                GameObject waterEffectIns = (GameObject)Instantiate(waterEffect, hit.point, transform.rotation);
                Destroy(waterEffectIns, 1);
                audio.PlayOneShot(waterSound,5);
            }
            else { print("Nothing"); }
        }
	}
	
	/// <summary>
	/// Starts the large Android activity indicator; the callers load a level right after starting
	/// this.
	/// </summary>
	public virtual IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}

	/// <summary>
	/// Score and voice only count when the death clip isn't already playing, so hitting a dying
	/// enemy adds nothing. Layer 2 gives the clip priority over lower-layer animations, and the
	/// enemy is removed after 2.5 s.
	/// </summary>
	public virtual void HitEnemy1()
	{
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		if(!hit.collider.animation.IsPlaying("Daying_on_belt"))
		{
			score+=10;
			PlayeHitSound();
		}

		hit.collider.gameObject.animation["Daying_on_belt"].layer = 2;
		hit.collider.gameObject.animation.Play("Daying_on_belt");
		Destroy(hit.collider.gameObject,2.5f);
	}
	/// <summary>
	/// Same pattern as HitEnemy1: the death clip plays at 0.7 speed on layer 3, and the enemy is
	/// removed after 1.5 s.
	/// </summary>
	public virtual void HitEnemy2()
	{
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		if(!hit.collider.animation.IsPlaying("Daying_squat"))
		{
			PlayeHitSound();
			score+=10;
		}

		hit.collider.gameObject.animation["Daying_squat"].speed = 0.7f;
		hit.collider.gameObject.animation["Daying_squat"].layer = 3;
		hit.collider.gameObject.animation.Play("Daying_squat");
		Destroy(hit.collider.gameObject,1.5f);
	}
	/// <summary>
	/// Same pattern, with its own death clip on layer 4.
	/// </summary>
	public virtual void HitEnemy3()
	{
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		if(!hit.collider.animation.IsPlaying("MRG_Daying_squat"))
		{
			PlayeHitSound();
			score+=10;
		}

		hit.collider.gameObject.animation["MRG_Daying_squat"].speed = 0.7f;
		hit.collider.gameObject.animation["MRG_Daying_squat"].layer = 4;
		hit.collider.gameObject.animation.Play("MRG_Daying_squat");
		Destroy(hit.collider.gameObject,1.5f);
	}
	/// <summary>
	/// Same pattern, with a death-on-back clip on layer 3.
	/// </summary>
	public virtual void HitTopEnemy()
	{
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		if(!hit.collider.animation.IsPlaying("Daying_on_back"))
		{
			PlayeHitSound();
			score+=10;
		}

		hit.collider.gameObject.animation["Daying_on_back"].speed = 0.7f;
		hit.collider.gameObject.animation["Daying_on_back"].layer = 3;
		hit.collider.gameObject.animation.Play("Daying_on_back");
		Destroy(hit.collider.gameObject,1.5f);
	}
	/// <summary>
	/// TryGetValue yields 0 for an unseen object, so hits count 1, 2 and so on, and the fifth
	/// scores 30 and kills. Further hits during the 2.5 s removal delay push the count to 6 and up,
	/// which never equals 5 again. heliEnemyHealth is a shared public field used here as scratch.
	/// </summary>
	public virtual void HeliStandingEnemy()
	{
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		heliEnemyHits.TryGetValue(hit.collider.gameObject,out heliEnemyHealth);
		heliEnemyHealth+=1;
		heliEnemyHits[hit.collider.gameObject]=heliEnemyHealth;
		if(heliEnemyHealth==5)
		{
			if(!hit.collider.animation.IsPlaying("Daying_on_belt"))
			{
				score+=30;
				PlayeHitSound();
			}
			
			hit.collider.gameObject.animation["Daying_on_belt"].layer = 2;
			hit.collider.gameObject.animation.Play("Daying_on_belt");
			Destroy(hit.collider.gameObject,2.5f);
			heliEnemyHealth=0;
		}
	}
	/// <summary>
	/// Same five-hit count as HeliStandingEnemy, but with the squat death clip and a 1.5 s removal.
	/// </summary>
	public virtual void HeliSittingEnemy()
	{
		fireEffect = (GameObject)Instantiate(prefebFireEffect,hit.point,transform.rotation);
		Destroy(fireEffect,0.25f);
		heliEnemyHits.TryGetValue(hit.collider.gameObject,out heliEnemyHealth);
		heliEnemyHealth+=1;
		heliEnemyHits[hit.collider.gameObject]=heliEnemyHealth;
		if(heliEnemyHealth==5)
		{
			if(!hit.collider.animation.IsPlaying("Daying_squat"))
			{
				PlayeHitSound();
				score+=30;
			}
			hit.collider.gameObject.animation["Daying_squat"].speed = 0.7f;
			hit.collider.gameObject.animation["Daying_squat"].layer = 3;
			hit.collider.gameObject.animation.Play("Daying_squat");
			Destroy(hit.collider.gameObject,1.5f);
			heliEnemyHealth=0;
		}
	}
	public virtual void PlayeHitSound()
	{
		// The integer Range excludes its upper bound, so it returns 0 to 4, giving each of the
		// five clips an equal chance.
		int pRandom = UnityEngine.Random.Range(0,5);
		if(pRandom==0)
			audio.PlayOneShot(hit1EnemyDownSound,1);
		else if (pRandom==1)
			audio.PlayOneShot(hit2GoodShotCommanderSound,1);
		else if(pRandom==2)
			audio.PlayOneShot(hit3WellDoneSound,1);
		else if(pRandom==3)
			audio.PlayOneShot(hit4TheActionsHereSound,1);
		else
			audio.PlayOneShot(hit5TheyWontGetAwaySound,1);

	}
	//Player Shake
	public virtual void Shake()
	{
		// Each call raises Player's local y by 0.08. Update repeats it every 0.1 s until
		// StopShake.
		float mCameraShake = GameObject.Find("Player").transform.localPosition.y+0.08f;
		GameObject.Find("Player").transform.localPosition = new Vector3 (GameObject.Find("Player").transform.localPosition.x,mCameraShake,GameObject.Find("Player").transform.localPosition.z);
	}

	/// <summary>
	/// Sets fixed local positions for the objects named Main Camera and heliInterier; Update moves
	/// the interior to (100,100,100) after death.
	/// </summary>
	public  virtual void CameraRepositioning()
	{
			print("Back to orignal position");
			GameObject.Find("Main Camera").transform.localPosition = new Vector3(0,0.9070835f,0);
			GameObject.Find("heliInterier").transform.localPosition = new Vector3(-0.0170173f,1.294332f,-0.1130926f);
	}

	/// <summary>
	/// Must cancel the repeating Shake before resetting the height, or the next Shake call would
	/// raise it again.
	/// </summary>
	public virtual void StopShake()
	{
		CancelInvoke("Shake");
		float mCameraShake = 0.392745f;
		GameObject.Find("Player").transform.localPosition = new Vector3 (GameObject.Find("Player").transform.localPosition.x,mCameraShake,GameObject.Find("Player").transform.localPosition.z);
	}

	public virtual void PlayerGotHit()
	{
		// Volume scale 5 makes the hit sound louder than the clicks, which use 2.
		audio.PlayOneShot(playerGotHit,5);
	}
    /// <summary>
    /// Player_Gun and Script are disabled in OnDeath; rotationScript is disabled, and cameraPos
    /// bounds the sinking, in Update after death.
    /// </summary>
    public GameObject Player_Gun;
    public CharacterController character;
    public MouseLock Script;
    public CameraRotation rotationScript;
    public Transform cameraPos;
	public virtual void Main () {}
}
