// The host's part that the Unity editor plays in the real game: the scenes and prefabs that the scripts
// load by name, each laid out with only what its scripts look up, wire or collide with. Textures are blank.
using UnityEngine;

/// <summary>
/// Register must run before the first Engine.Load, since Load looks the scene up by name; a name
/// given twice keeps only the later builder. Each builder runs after the engine has destroyed every
/// object not kept across loads.
/// </summary>
public static class Scenes {
	public const string First = "Splash";

	public static void Register () {
		Engine.Scene (First, () => new GameObject ("SplashScreen").AddComponent<SplashScreen> ());
		Engine.Scene ("Menu", Menu);
		// These nine names share the single Stage layout, so any change to Stage reaches every one
		// of them.
		foreach (string stage in new[] { "Arcade", "Training", "SuddenDeath", "TimeLimit", "1", "2", "4", "5", "8" }) {
			Engine.Scene (stage, Stage);
		}
		Engine.Scene ("Records", Records);
		Engine.Scene ("Links", Links);
		Engine.Scene ("melee", Melee);

		// The same builder serves the Stage, Records and Links scenes, so Instantiate of this
		// prefab yields a "GameMgr(Clone)" carrying the same two components.
		Engine.Prefab ("GameMgr", MakeGameMgr);
		Engine.Prefab ("Ball", go => {
			go.AddComponent<Rigidbody> ();
			// A solid 0.3 box, so the engine's physics stops the ball on the ground and sends
			// OnTriggerEnter when it meets the sensor boxes.
			Box (go, new Vector3 (0.3f, 0.3f, 0.3f), false);
			go.AddComponent<AudioSource> ();
			go.AddComponent<Shoot> ();
		});
		Engine.Prefab ("Shadow", go => {
			go.AddComponent<Renderer> ();
			go.AddComponent<Shadow> ();
		});
		Engine.Prefab ("Wind", go => {
			Wind wind = go.AddComponent<Wind> ();
			wind.guiText = go.AddComponent<GUIText> ();
			wind.guiTexture = Button (go, 0.5f, 0.9f, 0.1f, "WindArrow");
			wind.TextureRight = Tex ("WindRight");
			wind.TextureLeft = Tex ("WindLeft");
		});
		// DropHUDMgr's Start writes guiText at once, so the field must be wired here; unwired, the
		// engine logs the null reference instead.
		Engine.Prefab ("DropHUD", go => go.AddComponent<DropHUDMgr> ().guiText = go.AddComponent<GUIText> ());
		Engine.Prefab ("TimeHUD", go => go.AddComponent<TimeHUDMgr> ().guiText = go.AddComponent<GUIText> ());
		// Fades lie under the buttons (lower z), so a tap during a fade still reaches them.
		Engine.Prefab ("FadeScreenOn", go => Fade (go, true));
		Engine.Prefab ("FadeScreenOff", go => Fade (go, false));
		Engine.Prefab ("BackButton", go => {
			Button (go, 0.1f, 0.95f, 0.1f, "Back");
			go.AddComponent<BackButton> ();
		});
		Engine.Prefab ("BallPass", go => Effect (go, "DROP"));
		Engine.Prefab ("BallMissed", go => Effect (go, "MISSED"));
		Engine.Prefab ("EndScreen", go => {
			Button (go, 0.5f, 0.5f, 0.6f, "EndScreen");
			go.AddComponent<GUIText> ();
			go.AddComponent<EndScreen> ();
			go.AddComponent<TextMesh> ().text = "RECORD";
			go.AddComponent<TutoRecord> ();
		});
		Engine.Prefab ("EndScreenMelee", go => {
			Button (go, 0.5f, 0.5f, 0.6f, "EndScreen");
			go.AddComponent<GUIText> ();
			go.AddComponent<EndScreenMelee> ();
		});
	}

	static void Menu () {
		string[] names = { "Training", "Arcade", "SuddenDeath", "TimeLimit", "Records", "Links", "Poussee" };
		// Parallel to names: entry i of both arrays makes one button, so they must stay the same
		// length.
		GameMgr.GamePlay[] plays = { GameMgr.GamePlay.Training, GameMgr.GamePlay.Arcade, GameMgr.GamePlay.SuddenDeath,
			GameMgr.GamePlay.TimeLimit, GameMgr.GamePlay.Record, GameMgr.GamePlay.None, GameMgr.GamePlay.Poussee };
		for (int i = 0; i < names.Length; i++) {
			GameObject button = new GameObject (names[i]);
			// Rows go down 0.1 a button, Training at 0.85 and Poussee at i = 6 at 0.25.
			Button (button, 0.5f, 0.85f - i * 0.1f, 0.5f, "Button" + names[i]);
			button.AddComponent<GuiTextureKeepRatio> ().m_bKeepWidth = true;
			button.AddComponent<MenuSelect> ().gamePlay = plays[i];
		}
		new GameObject ("Logo").AddComponent<Rotate> ().speed = 90;
		// Turned round, so that it scrolls left and wraps back to the right.
		GameObject clouds = new GameObject ("Clouds");
		// A half turn about y sends Transform.right from (1, 0, 0) to about (-1, 0, 0).
		clouds.transform.rotation = Quaternion.AngleAxis (180, new Vector3 (0, 1, 0));
		clouds.AddComponent<TranslateBack> ();
	}

	// One layout for every stage: the ball starts at the origin and flies up along +z to the posts at z = 20.
	static void Stage () {
		new GameObject ("Camera").AddComponent<Camera> ().transform.position = new Vector3 (0, 2, -5);
		// The box spans y from -10 to 0, so its top is the floor, and the ball at y = 0.5 (0.35 to
		// 0.65 with its 0.3 box) starts clear of it.
		Box (At ("Ground", 0, -5, 100), new Vector3 (400, 10, 300), false);
		At ("BallStart", 0, 0.5f, 0).transform.rotation = Quaternion.AngleAxis (135, new Vector3 (1, 0, 0));
		MakeGameMgr (new GameObject ("GameMgr"));
		// Trigger spanning x from -2.8 to 2.8 and y from 3 to 25; a ball whose centre stays below
		// about 2.85 between the posts enters no sensor.
		Box (At ("Posts", 0, 14, 20), new Vector3 (5.6f, 22, 1), true).AddComponent<PassedBallSensor> ();
		// Spans x from -20 to -2.8, meeting Posts edge to edge; Overlaps counts touching, so a
		// ball on that line can enter both, Posts first, because Posts was made earlier.
		Box (At ("WideLeft", -11.4f, 15, 20), new Vector3 (17.2f, 30, 1), true).AddComponent<MissedBallSensor> ();
		Box (At ("WideRight", 11.4f, 15, 20), new Vector3 (17.2f, 30, 1), true).AddComponent<MissedBallSensor> ();
	}

	static void Records () {
		string[] names = { "ARCADE", "SUDDEN DEATH", "TIME LIMIT", "MELEE" };
		GameMgr.GamePlay[] plays = { GameMgr.GamePlay.Arcade, GameMgr.GamePlay.SuddenDeath, GameMgr.GamePlay.TimeLimit, GameMgr.GamePlay.Poussee };
		for (int i = 0; i < names.Length; i++) {
			// Named from the enum value, for example RecordArcade or RecordPoussee.
			GameObject record = new GameObject ("Record" + plays[i]);
			record.AddComponent<TextMesh> ().text = names[i];
			record.AddComponent<TutoRecord> ().gamePlay = plays[i];
		}
		MakeGameMgr (new GameObject ("GameMgr"));
	}

	static void Links () {
		string[] names = { "Website", "Credits" };
		for (int i = 0; i < names.Length; i++) {
			GameObject link = new GameObject (names[i]);
			Button (link, 0.5f, 0.6f - i * 0.2f, 0.5f, "Button" + names[i]);
			link.AddComponent<GoToWebLink> ().WebLink = "https://example.org/" + names[i].ToLower ();
		}
		MakeGameMgr (new GameObject ("GameMgr"));
	}

	static void Melee () {
		MeleeMgr melee = new GameObject ("MeleeMgr").AddComponent<MeleeMgr> ();
		GameObject tap = new GameObject ("TapButton");
		melee.tapButton = Button (tap, 0.5f, 0.2f, 0.4f, "TapOff");
		// tapOff keeps the texture Button just made, so the two textures can be swapped back and
		// forth.
		melee.tapOff = melee.tapButton.texture;
		melee.tapOn = Tex ("TapOn");
		tap.AddComponent<AudioSource> ();
		melee.player = new GameObject ("Player");
		melee.player.AddComponent<Shake> ();
		melee.strForce = new GameObject ("Force").AddComponent<TextMesh> ();
		melee.strTime = new GameObject ("Time").AddComponent<TextMesh> ();
		// Only a GUITexture, with no BackButton component, so a tap here does nothing unless
		// MeleeMgr handles it.
		melee.backButton = Button (new GameObject ("Back"), 0.1f, 0.95f, 0.1f, "Back");
	}

	static void MakeGameMgr (GameObject go) {
		// BallHUDMgr, which GameMgr adds in Arcade and Sudden Death, writes this GUIText.
		go.AddComponent<GUIText> ();
		go.AddComponent<GameMgr> ();
	}

	static void Fade (GameObject go, bool fadeIn) {
		// Size 1 covers the whole screen; the position is set after Button, overriding its z of 1.
		Button (go, 0.5f, 0.5f, 1, "Black").transform.position = new Vector3 (0.5f, 0.5f, 0);
		go.AddComponent<FadeScreen> ().mFadeIn = fadeIn;
	}

	static void Effect (GameObject go, string text) {
		go.AddComponent<TextMesh> ().text = text;
		go.AddComponent<IncreaseSize> ();
	}

	static GameObject At (string name, float x, float y, float z) {
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	/// <summary>
	/// Adds the stub's box collider, centred on the object, and returns the object so calls can
	/// chain.
	/// </summary>
	static GameObject Box (GameObject go, Vector3 size, bool trigger) {
		Collider box = go.AddComponent<Collider> ();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	// A square button centred at (x, y) in viewport units, size a fraction of the screen.
	static GUITexture Button (GameObject go, float x, float y, float size, string texture) {
		// Every button sits at z = 1, so when boxes overlap, the engine's Pressed keeps the first
		// one made.
		go.transform.position = new Vector3 (x, y, 1);
		go.transform.localScale = new Vector3 (size, size, 1);
		GUITexture gui = go.AddComponent<GUITexture> ();
		gui.texture = Tex (texture);
		return gui;
	}

	static Texture2D Tex (string name) {
		// Blank, but named, so Program.Show can print which texture a GUITexture holds.
		return new Texture2D (256, 64) { name = name };
	}
}
