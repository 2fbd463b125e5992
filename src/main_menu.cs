/*
 * Draws the main menu with Unity's immediate-mode GUI, scaled from a 1280x800 layout to the
 * screen, and moves the player through settings, a quit dialog, mission selection and level
 * selection. A set of boolean flags decides which panels OnGUI draws each frame, and the buttons
 * and Update's Escape handling flip those flags. Sound and music mute choices and the count of
 * unlocked levels are kept in PlayerPrefs and read in Awake and Start. Picking a level hands
 * control to the store component through its is_store_selected flag, and start_play or the shield
 * panel's play button loads the GamePlay scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class main_menu : MonoBehaviour {

	/// <summary>
	/// Horizontal and vertical scale factors from the native 1280x800 layout to the real screen,
	/// recomputed on every OnGUI call.
	/// </summary>
	float rx, ry;
	float native_width = 1280;
	float native_height = 800;

	//bool
	bool is_level_selection, is_quit_dia, is_shield_selection,is_mission_selection,is_loading;
	/// <summary>
	/// Static so the value can still be read after the GamePlay scene loads; it stays 0 unless a
	/// shield was selected before pressing play on the shield panel.
	/// </summary>
	public static int shield_value;
	store store_script;
	int max_type_of_shields = 5;
	bool is_store_prompt;
	public GameObject ads_obj;

	//shield selection
	int[] shield_count_array;
	/// <summary>
	/// -1 means no shield has been chosen, which leaves shield_value at 0.
	/// </summary>
	int shield_selected;

	//level_selection
	bool is_setting;
	int selected_mission = 0;
	public GUISkin skin;
	/// <summary>
	/// Highest unlocked level number across all missions, read from PlayerPrefs in Start.
	/// </summary>
	int levels_unlocked;

	//backgrounds
	public Texture2D bg;
	public Texture2D topBar;
	public Texture2D bottomBar;
	public Rect topBarR;
	public Rect bottomBarR;

	//title
	public Texture2D title;
	public Rect title_R;

	//buttons
	public GUIStyle play_btn;
	public Rect play_btnR;

	public GUIStyle settings_btn;
	public Rect settings_btnR;

	public GUIStyle rate_us_btn;
	public Rect rate_us_btnR;

	public GUIStyle share_btn;
	public Rect share_btnR;

	public GUIStyle more_games_btn;
	public Rect more_games_btnR;

	public GUIStyle store_btn;
	public Rect store_btnR;

	public GUIStyle close_btn;
	public Rect close_btnR;

	//quit dia
	public Texture2D quit_bg;
	public Rect quit_bgR;

	public GUIStyle yes_btn;
	public Rect yes_btnR;

	public GUIStyle no_btn;
	public Rect no_btnR;

	public GUIStyle quit_more_games_btn;
	public Rect quit_more_games_btnR;

	public GUIStyle quit_rate_us_btn;
	public Rect quit_rate_us_btnR;

	/// <summary>
	/// Indexed in parallel with hot_games_btn and hot_games_btnR, so it needs at least as many
	/// entries as hot_games_btnR.
	/// </summary>
	string[] links = new string[]{
		"https://play.google.com/store/apps/details?id=com.examplestudio.game.one",
		"https://play.google.com/store/apps/details?id=com.examplestudio.game.two",
		"https://play.google.com/store/apps/details?id=com.examplestudio.game.three",
		};
	public GUIStyle[] hot_games_btn;
	public Rect[] hot_games_btnR;

	//level selection
	public Texture2D level_selection_bg;
	public Texture2D level_selection_title;
	public Rect level_selection_titleR;
	public GUIStyle level_btn;
	public GUIStyle level_locked_btn;
	/// <summary>
	/// The level loop reads indices 1 through 15 and never index 0, so this array needs at least 16
	/// entries.
	/// </summary>
	public Rect[] level_btnR;
	public GUIStyle back_btn;
	public Rect back_btnR;


	public GUIStyle[] mission_selection_btn;
	public Rect[] mission_selection_btnR;
	public GUIStyle missionb_selection_locked_btn;
	public Texture2D mission_selection_bg;
	public Texture2D mission_selection_label;
	public Rect mission_selection_labelR;

	public Rect play_btn_onShieldR;

	//shield selection
	public GUIStyle[] shield_btn;
	public Rect[] shield_btnR;
	public GUIStyle select_btn;
	public GUIStyle buy_btn;

	//settings
	public Texture2D store_propmt_bg;
	public Rect store_prompt_bgR;
	public Texture2D settings_bg;
	public Rect settings_bgR;
	bool isSoundMute,isMusicMute;
	public GUIStyle sound_btn;
	public Rect soundR;
	public GUIStyle music_btn;
	public Rect music_btnR;
	public Rect settings_backR;

	public Share1 share_script;
	/// <summary>
	/// A stored "yes" means muted, and a muted button shows its active state as normal while an
	/// unmuted one shows its focused state, so the icons match the saved settings from the first
	/// frame.
	/// </summary>
	void Awake()
	{
		share_script = FindObjectOfType<Share1> ();
		shield_value = 0;
		shield_selected = -1;
		get_shield_count_array ();
		if(PlayerPrefs.GetString ("Music")=="yes"){
			isMusicMute = true;
			music_btn.normal = music_btn.active;
		}else{
			isMusicMute = false;
			music_btn.normal = music_btn.focused;
		}

		if(PlayerPrefs.GetString ("Sound")=="yes"){
			isSoundMute = true;
			sound_btn.normal = sound_btn.active;
		}else{
			isSoundMute = false;
			sound_btn.normal = sound_btn.focused;
		}
	}

	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		store_script = gameObject.GetComponent <store> ();
		// On first launch this seeds one unlocked level, so level 1 of mission 0 is always
		// playable.
		if (!PlayerPrefs.HasKey("levels_unlocked")) {
			PlayerPrefs.SetInt ("levels_unlocked", 1);
		}
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");

		if(GameObject.FindGameObjectWithTag("ads_obj")!=null){
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}

		// Without the ad banner, the main buttons drop to the bottom edge: with a height of 120, y
		// becomes 800 - 120 = 680.
		if (!purchase_succeeded.should_show_ads) {
			play_btnR.y = native_height - play_btnR.height;
			settings_btnR.y = native_height - settings_btnR.height;
			rate_us_btnR.y = native_height - rate_us_btnR.height;
			share_btnR.y = native_height - share_btnR.height;
			more_games_btnR.y = native_height - more_games_btnR.height;
		}
	}

	void Update () {
		// Escape closes the top panel in a fixed order: settings, then level selection, which
		// returns to the main menu rather than to mission selection, then mission selection; on
		// the main menu it toggles the quit dialog.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (is_setting) {
				is_setting = !is_setting;
			} else if (is_level_selection) {
				is_level_selection = !is_level_selection;
				show_ads_2 ();
			}else if (is_mission_selection) {
				is_mission_selection = !is_mission_selection;
			}else {
				is_quit_dia = !is_quit_dia;
			}
		}
	}

	void OnGUI()
	{
		// While the scene loads, only the loading label is drawn and every button is hidden.
		if (is_loading) {
			skin.customStyles [3].fontSize = 52;
			GUI.Label (new Rect (Screen.width / 2 - 20, Screen.height / 2 - 20, 100, 100), "Loading...", skin.customStyles [3]);
		} else {
			// The whole menu stays hidden while the store component has is_store_selected set.
			if (!store_script.is_store_selected) {
				// On a 1920x1080 screen rx is 1.5 and ry is 1.35, so every Rect below is given in
				// 1280x800 units.
				rx = Screen.width / native_width;
				ry = Screen.height / native_height;
				GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (rx, ry, 1.0f));
				// Main buttons appear only when no panel flag is set; the panels below are checked
				// independently and cover the menu with their own full-screen backgrounds.
				if (!is_level_selection && !is_quit_dia && !is_mission_selection && !is_store_prompt && !is_setting) {
					
					//backgrounds
					GUI.DrawTexture (new Rect (0, 0, native_width,native_height), bg);
					GUI.DrawTexture (bottomBarR, bottomBar);

					//title
					GUI.DrawTexture (title_R, title);


					//play button
					if (GUI.Button (play_btnR, "", play_btn)) {
						Camera.main.SendMessage ("Click");
						is_mission_selection = true;
						show_ads_2 ();
					}
					if (GUI.Button (settings_btnR, "", settings_btn)) {
						Camera.main.SendMessage ("Click");
						is_setting = true;
					}
					if (GUI.Button (rate_us_btnR, "", rate_us_btn)) {
						Camera.main.SendMessage ("Click");
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.game.main");
					}
					if (GUI.Button (store_btnR, "", store_btn)) {
						Camera.main.SendMessage ("Click");
						store_script.is_store_selected = true;
					}

					if (GUI.Button (share_btnR, "", share_btn)) {
						Camera.main.SendMessage ("Click");
						share_script.shareText ();
					}

					if (GUI.Button (close_btnR, "", close_btn)) {
						Camera.main.SendMessage ("Click");
						is_quit_dia = true;
					}
				}

				//settings
				if (is_setting) {
					GUI.DrawTexture (new Rect (0, 0, native_width,native_height), bg);

					GUI.DrawTexture (settings_bgR, settings_bg); 
					// Each toggle updates the local flag, the PlayerPrefs value and the static
					// flag on GameManager1, so gameplay sees the change; the click is sent before
					// the mute state changes.
					if (GUI.Button (soundR, "", sound_btn)) {
						if(!isSoundMute){
							Camera.main.SendMessage ("Click");
							sound_btn.normal = sound_btn.active;
							isSoundMute = true;
							PlayerPrefs.SetString ("Sound","yes");
							GameManager1.isSoundMute = true;
						}
						else{
							Camera.main.SendMessage ("Click");
							sound_btn.normal = sound_btn.focused;
							isSoundMute = false;
							PlayerPrefs.SetString ("Sound","no");
							GameManager1.isSoundMute = false;
						}
					}
					if (GUI.Button (music_btnR, "", music_btn)) {
						if(!isMusicMute){
							Camera.main.SendMessage ("Click");
							music_btn.normal = music_btn.active;
							isMusicMute = true;
							PlayerPrefs.SetString ("Music","yes");
							GameManager1.isMusicMute = true;
						}
						else{
							Camera.main.SendMessage ("Click");
							music_btn.normal = music_btn.focused;
							isMusicMute = false;
							PlayerPrefs.SetString ("Music","no");
							GameManager1.isMusicMute = false;
						}
					}

					if (GUI.Button (settings_backR, "", back_btn)) {
						Camera.main.SendMessage ("Click");
						show_ads_2 ();
						is_setting = false;
					}
				}


				//quit dialouge
				if (is_quit_dia) {

					GUI.DrawTexture (quit_bgR, quit_bg);
					if (GUI.Button (yes_btnR, "", yes_btn)) {
						Camera.main.SendMessage ("Click");
						Application.Quit ();
					}
					if (GUI.Button (no_btnR, "", no_btn)) {
						Camera.main.SendMessage ("Click");
						// Closing the dialog with No also calls the ads manager before returning
						// to the menu.
						AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost();
						is_quit_dia = false;
					}
					if (GUI.Button (quit_rate_us_btnR, "", quit_rate_us_btn)) {
						Camera.main.SendMessage ("Click");
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.game.main");
					}

					// One button per entry of hot_games_btnR; its matching style and link come
					// from the same index i.
					for (int i = 0; i < hot_games_btnR.Length; i++) {
						if (GUI.Button (hot_games_btnR [i], "", hot_games_btn [i])) {
							Camera.main.SendMessage ("Click");
							Application.OpenURL (links [i]);
						}
					}
				}

				//mission selection
				if (is_mission_selection) {
					GUI.DrawTexture (new Rect (0, 0, native_width,native_height), mission_selection_bg);
					for (int i = 0; i < mission_selection_btnR.Length; i++) {
						// Mission i opens with its first level, once levels_unlocked exceeds i*15.
						// For example, levels_unlocked 16 opens missions 0 and 1.
						if (levels_unlocked > (i*15)) {
							if (GUI.Button (mission_selection_btnR [i], "", mission_selection_btn [i])) {
								Camera.main.SendMessage ("Click");
								selected_mission = i;
								is_mission_selection = false;
								is_level_selection = true;
							}
						} else {
							if (GUI.Button (mission_selection_btnR [i], "", missionb_selection_locked_btn)) {
								Camera.main.SendMessage ("Click");
							}
						}
					}
					if (GUI.Button (back_btnR, "", back_btn)) {
						Camera.main.SendMessage ("Click");
						show_ads_2 ();
						is_mission_selection = false;
						is_level_selection = false;
					}
				}

				//level selection
				if (is_level_selection) {
					GUI.DrawTexture (new Rect (0, 0, native_width,native_height), level_selection_bg);
					// Mission 1 starts at level 16, so its buttons cover levels 16 to 30 while
					// their labels show 1 to 15.
					int level_no = (1 + (selected_mission*15));
					for (int i = 1; i <= 15; i++) {
						if (levels_unlocked >= level_no) {
							if (GUI.Button (level_btnR [i], "", level_btn)) {
								Camera.main.SendMessage ("Click");
								GameManager.level_no = level_no;
								// Choosing a level hides this menu by turning on the store view;
								// the level number waits in GameManager for the scene load.
								store_script.is_store_selected = true;
							}
							GUI.Label(level_btnR[i], i.ToString(), skin.customStyles[2]);
						} else {
							if (GUI.Button (level_btnR [i], "", level_locked_btn)) {
								Camera.main.SendMessage ("Click");
							}
						}
						level_no++;
					}
					if (GUI.Button (back_btnR, "", back_btn)) {
						Camera.main.SendMessage ("Click");
						show_ads_2 ();
						is_level_selection = false;
						// Unlike Escape, the back button returns to mission selection.
						is_mission_selection = true;
					}
				}

				//shield selection
				if (is_shield_selection) {
					GUI.DrawTexture (new Rect (0, 0, native_width,native_height), bg);
					for (int i = 0; i < shield_count_array.Length; i++) {
						if (GUI.Button (shield_btnR [i], "", shield_btn [i])) {
							Camera.main.SendMessage ("Click");
						}
						GUI.Label (shield_btnR [i], shield_count_array [i].ToString (), skin.customStyles [9]);
						// With a count of 0 the slot shows a buy button that only plays the click;
						// otherwise a select button highlights the shield.
						if (shield_count_array [i] <= 0) {
							// The buy or select button sits 270 units below the top of its shield
							// button, in native layout units.
							if (GUI.Button (new Rect (shield_btnR [i].x, shield_btnR [i].y + 270, 250, 60), "", buy_btn)) {
								Camera.main.SendMessage ("Click");
							}
						} else {
							if (GUI.Button (new Rect (shield_btnR [i].x, shield_btnR [i].y + 270, 250, 60), "", select_btn)) {
								Camera.main.SendMessage ("Click");
								set_btn_display (i);
							}

						}
					}
					if (GUI.Button (play_btn_onShieldR, "", play_btn)) {
						Camera.main.SendMessage ("Click");
						is_loading = true;
						if (shield_selected != -1) {
							// The shield value grows by 20 per index: shield 2 gives 100 + 2*20 =
							// 140.
							shield_value = 100 + (shield_selected * 20);
						}
						show_ads_2 ();
						StartCoroutine (load_level ());
					}
				}

				//store propmt
				if (is_store_prompt) {
					GUI.DrawTexture (new Rect (0, 0, native_width,native_height), bg);
					GUI.DrawTexture (store_prompt_bgR, store_propmt_bg);
				}

			}
		}
	}

	IEnumerator load_level()
	{
		// The scene loads asynchronously while the loading label is drawn.
		yield return Application.LoadLevelAsync("GamePlay");
	}

	public void get_shield_count_array()
	{

		// Any shield key not yet in PlayerPrefs is seeded with 0, while every array entry is set
		// to 1, so each slot shows its select button.
		shield_count_array = new int[max_type_of_shields];

		for (int i = 0; i < max_type_of_shields; i++) {
			if (!PlayerPrefs.HasKey ("shield_" + i)) {
				PlayerPrefs.SetInt ("shield_" + i, 0);
			}
			shield_count_array [i] = 1;
		}
	}

	/// <summary>
	/// Marks the chosen shield by swapping its normal style to focused and every other to active,
	/// and records its index for the play button.
	/// </summary>
	public void set_btn_display(int selected_item)
	{
		for (int i = 0; i < shield_count_array.Length; i++) {
			if (i == selected_item) {
				shield_btn [i].normal = shield_btn [i].focused;
				shield_selected = i;
			} else {
				shield_btn [i].normal = shield_btn [i].active;
			}
		}
	}

	public void start_play()
	{
		// Without a chosen level, play starts at the highest unlocked one; outside level
		// selection, that level replaces any chosen one.
		if (GameManager.level_no == 0) {
			GameManager.level_no = levels_unlocked;
		}
		if (!is_level_selection) {
			GameManager.level_no = levels_unlocked;
		}
		is_loading = true;
		StartCoroutine (load_level ());
	}

	public void show_ads_2()
	{
		// Shows an AdMob interstitial through AdsManager; it is called on most panel transitions
		// and before the scene load.
		AdsManager.Instance.ShowAdmobInterstitial ();
	}
}
