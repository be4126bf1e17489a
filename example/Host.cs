// Plays the engine's part for the game's two levels: it builds them as their scenes hold them, loads
// level 0 and turns each command into frames of input, printing the log and what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Host
{
	public const float EyeHeight = 0.392745f;
	string screen;

	// A fresh start of the program, with the preferences kept in prefsFile if one is given.
	public Host (string prefsFile = null, RuntimePlatform platform = RuntimePlatform.Android)
	{
		if (prefsFile != null)
			PlayerPrefs.path = prefsFile;
		Application.platform = platform;
		Application.isQuitting = Menu.isQuit = GameManager.isSnipper = RocketSoldierAI.isRocketFire = false;
		AudioListener.volume = 1;
		PlayerLoop.levels[0] = MenuLevel;
		PlayerLoop.levels[1] = GameLevel;
		Application.LoadLevel (0);
		Frame ();
		Run ("wait 0");
	}

	// tap X Y, hold X Y S (pixels from the top-left, seconds), drag DX DY, key escape, wait S;
	// each is followed by one idle frame.
	public void Run (string line)
	{
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0 || word[0].StartsWith ("#"))
			return;
		float Number (int i) => float.Parse (word[i], CultureInfo.InvariantCulture);
		switch (word[0]) {
		case "tap":
			Press (Number (1), Number (2), 1);
			break;
		case "hold":
			Press (Number (1), Number (2), (int)(Number (3) * 30));
			break;
		case "drag":
			Drag (Number (1), Number (2));
			break;
		case "key" when word[1] == "escape":
			Input.keyDown = KeyCode.Escape;
			Frame ();
			break;
		case "wait":
			for (int i = (int)(Number (1) * 30); i > 0; i--)
				Frame ();
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			return;
		}
		Frame ();
		if (Application.isQuitting || string.Join (", ", GUI.drawn) == screen)
			return;
		screen = string.Join (", ", GUI.drawn);
		Console.WriteLine ("screen: " + screen);
	}

	// The finger lands at the spot and stays for the frames; the mouse clicks there too.
	void Press (float x, float y, int frames)
	{
		var at = new Vector2 (x, Screen.height - y);
		for (int i = 0; i < frames; i++) {
			Input.touches = new[] { new Touch { phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary, position = at } };
			Input.mousePosition = new Vector3 (at.x, at.y, 0);
			Input.mouseButton = true;
			Frame ();
		}
	}

	// A finger lands mid-screen and moves; in the editor the mouse moves instead.
	void Drag (float dx, float dy)
	{
		var start = new Vector2 (Screen.width / 2, Screen.height / 2);
		var delta = new Vector2 (dx, -dy);
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			Input.axes["Mouse X"] = delta.x * 0.1f;
			Input.axes["Mouse Y"] = delta.y * 0.1f;
		} else {
			Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = start } };
			Frame ();
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2 (start.x + dx, start.y - dy), deltaPosition = delta } };
		}
		Frame ();
	}

	void Frame ()
	{
		if (Application.isQuitting)
			return;
		PlayerLoop.Frame ();
		Input.touches = new Touch[0];
		Input.mouseButton = false;
		Input.keyDown = KeyCode.None;
		Input.axes.Clear ();
	}

	static void MenuLevel ()
	{
		var music = new GameObject ("MenuMusic");
		music.AddComponent<AudioSource> ();
		var menuObject = new GameObject ("Menu");
		menuObject.AddComponent<AudioSource> ();
		var menu = menuObject.AddComponent<Menu> ();
		menu.MenuAudio = music;
		menu.texMenu = new Texture2D (Screen.width, Screen.height) { name = "menuBackground" };
		menu.buttonClick = new AudioClip { name = "buttonClick" };
	}

	static void GameLevel ()
	{
		var player = new GameObject ("Player");
		player.transform.position = new Vector3 (0, EyeHeight, 0);
		player.AddComponent<CharacterController> ();
		player.AddComponent<Camera> ();
		player.AddComponent<AudioSource> ();
		var game = player.AddComponent<GameManager> ();
		game.rotationScript = player.AddComponent<CameraRotation> ();
		game.Script = player.AddComponent<MouseLock> ();
		game.cameraPos = player.transform;
		game.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle (), new GUIStyle (), new GUIStyle () } };
		foreach (var field in typeof (GameManager).GetFields ().Where (f => f.FieldType == typeof (AudioClip)))
			field.SetValue (game, new AudioClip { name = field.Name });
		game.GunMachine = new GameObject ("GunMachine");
		var gun = game.GunMachine.AddComponent<Animation> ();
		gun.AddClip (new AnimationClip { length = 0.1f }, "Fire");
		gun.AddClip (new AnimationClip { length = 1f }, "Reload");
		game.Player_Gun = new GameObject ("Player_Gun");
		game.prefebFireEffect = new GameObject ("FireEffect");
		game.metalEffect = new GameObject ("MetalEffect");
		game.woodEffect = new GameObject ("WoodEffect");
		game.concreteEffect = new GameObject ("ConcreteEffect");
		game.waterEffect = new GameObject ("WaterEffect");
		game.explosion = new GameObject ("Explosion");
		game.explosion.AddComponent<ParticleSystem> ();
		game.explosion.SetActive (false);
		game.heliAudio = new GameObject ("heliAudio");
		game.heliAudio.AddComponent<AudioSource> ();
		game.muzzleFlash = new GameObject ("MuzzleFlash").AddComponent<Renderer> ();
		new GameObject ("heliInterier").transform.localPosition = new Vector3 (-0.0170173f, 1.294332f, -0.1130926f);
		new GameObject ("Main Camera").transform.localPosition = new Vector3 (0, 0.9070835f, 0);

		// Targets 20 units away at eye height: ahead, then every 30 degrees to the right, then to the left.
		string[] tags = { "Enemy1", "Enemy2", "Enemy3", "TopEnemy", "HeliStandingEnemy", "HeliSittingEnemy", "Metal", "Wood", "Concrete", "Water" };
		string[] deathStates = { "Daying_on_belt", "Daying_squat", "MRG_Daying_squat", "Daying_on_back", "Daying_on_belt", "Daying_squat" };
		for (int i = 0; i < tags.Length; i++) {
			float angle = (i < 6 ? i : 5 - i) * 30 * Mathf.Deg2Rad;
			var target = new GameObject (tags[i]) { tag = tags[i] };
			target.transform.position = new Vector3 (20 * MathF.Sin (angle), EyeHeight, 20 * MathF.Cos (angle));
			target.AddComponent<SphereCollider> ().radius = 1.5f;
			if (i < deathStates.Length)
				target.AddComponent<Animation> ().AddClip (new AnimationClip { length = 3 }, deathStates[i]);
		}
		GameObject.Find ("Enemy3").AddComponent<RocketSoldierAI> ();
		// The untagged terrain all around, 60 units away, which a shot between targets meets.
		var terrain = new GameObject ("Terrain");
		terrain.transform.position = player.transform.position;
		terrain.AddComponent<SphereCollider> ().radius = 60;
	}
}
