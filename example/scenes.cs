using System.Linq;
using UnityEngine;

/// <summary>
/// The editor's part: the menu and GamePlay scenes as the editor would hold them, in 1280x800 design
/// units with blank art, and the frame loop that loads GamePlay when a script asks for it.
/// </summary>
public static class scenes {

	public static bool in_gameplay;

	static Texture2D blank (string name) => new Texture2D { name = name };

	static GUIStyle[] styles (string name, int count) => Enumerable.Range (0, count).Select (i => new GUIStyle { name = name + "_" + i }).ToArray ();

	static GameObject tagged (string name, string tag, float x, float y, float z) {
		var g = new GameObject (name) { tag = tag };
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	// The main camera of both scenes, with its sounds.
	static void camera () {
		var cam = tagged ("Main Camera", "MainCamera", 0, 10, -20);
		cam.AddComponent<Camera> ();
		var sounds = cam.AddComponent<GameManager1> ();
		sounds.sound_source = cam.AddComponent<AudioSource> ();
		sounds.music_source = cam.AddComponent<AudioSource> ();
		sounds.click_clip = new AudioClip { name = "click" };
		sounds.air_strike_clip = new AudioClip { name = "air_strike" };
	}

	public static main_menu menu () {
		in_gameplay = false;
		camera ();
		new GameObject ("Share").AddComponent<Share1> ();
		var go = new GameObject ("Menu");
		var m = go.AddComponent<main_menu> ();
		var s = go.AddComponent<store> ();
		m.skin = new GUISkin { customStyles = styles ("custom", 10) };
		m.bg = blank ("bg");
		m.bottomBar = blank ("bottomBar");
		m.bottomBarR = new Rect (0, 680, 1280, 120);
		m.title = blank ("title");
		m.title_R = new Rect (340, 40, 600, 200);
		m.play_btnR = new Rect (540, 400, 200, 200);
		m.settings_btnR = new Rect (140, 560, 120, 120);
		m.rate_us_btnR = new Rect (300, 560, 120, 120);
		m.share_btnR = new Rect (860, 560, 120, 120);
		m.store_btnR = new Rect (1140, 20, 120, 120);
		m.close_btnR = new Rect (20, 20, 100, 100);
		m.quit_bg = blank ("quit_bg");
		m.quit_bgR = new Rect (290, 150, 700, 500);
		m.hot_games_btn = styles ("hot_games_btn", 3);
		m.hot_games_btnR = new[] { new Rect (340, 200, 180, 140), new Rect (550, 200, 180, 140), new Rect (760, 200, 180, 140) };
		m.quit_rate_us_btnR = new Rect (540, 370, 200, 100);
		m.yes_btnR = new Rect (390, 510, 200, 100);
		m.no_btnR = new Rect (690, 510, 200, 100);
		m.mission_selection_bg = blank ("mission_selection_bg");
		m.mission_selection_btn = styles ("mission_selection_btn", 3);
		m.mission_selection_btnR = new[] { new Rect (140, 250, 300, 300), new Rect (490, 250, 300, 300), new Rect (840, 250, 300, 300) };
		m.back_btnR = new Rect (20, 680, 150, 100);
		m.level_selection_bg = blank ("level_selection_bg");
		m.level_btnR = Enumerable.Range (0, 16).Select (i => new Rect (190 + (i + 4) % 5 * 190, 150 + (i - 1) / 5 * 170, 150, 150)).ToArray ();
		m.shield_btn = styles ("shield_btn", 5);
		m.settings_bg = blank ("settings_bg");
		m.settings_bgR = new Rect (290, 150, 700, 500);
		m.soundR = new Rect (390, 300, 200, 150);
		m.music_btnR = new Rect (690, 300, 200, 150);
		m.settings_backR = new Rect (20, 680, 150, 100);
		s.store_bg = blank ("store_bg");
		s.play_btnR = new Rect (540, 550, 200, 120);
		s.back_btnR = new Rect (20, 680, 150, 100);
		return m;
	}

	public static void gameplay () {
		in_gameplay = true;
		camera ();
		tagged ("Player", "Player", 0, 0, 0);
		tagged ("air_strike_start_pos", "air_strike_start_pos", 0, 60, -150).transform.rotation = new Quaternion (0, 0.7071f, 0, 0.7071f);
		for (int i = 0; i < 3; i++) {
			tagged ("enemy_soldier_" + i, "enemy_soldier", 10 * i, 0, 80).AddComponent<enemy_soldier> ();
		}
		tagged ("Enemy", "Enemy", 0, 0, 120).AddComponent<Enemy> ().health = 500;
		tagged ("train", "Untagged", -30, 0, 40).AddComponent<Train_Killer_Collider> ();
	}

	// Spawns the air strike as the game's prefab would be.
	public static GameObject air_strike () {
		var strike = new GameObject ("air_strike");
		strike.AddComponent<air_strike_movement> ();
		return strike;
	}

	// Runs one frame. A load of GamePlay asked for in an earlier frame completes after this one: the
	// menu scene goes and GamePlay is built.
	public static void frame (float dt) {
		bool load = Host.scene_asked == "GamePlay";
		Host.Frame (dt);
		if (load) {
			Host.Reset ();
			gameplay ();
			Debug.Log ("GamePlay starts at level " + GameManager.level_no);
		}
	}
}
