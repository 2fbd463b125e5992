using UnityEngine;

/// <summary>
/// On the main camera of both scenes. Plays the click and air strike sounds unless sound is muted,
/// and keeps the music muted while music is muted.
/// </summary>
public class GameManager1 : MonoBehaviour {

	// A stored "yes" means muted, as in main_menu.
	public static bool isSoundMute, isMusicMute;
	public AudioSource sound_source;
	public AudioSource music_source;
	public AudioClip click_clip;
	public AudioClip air_strike_clip;

	void Awake () {
		isSoundMute = PlayerPrefs.GetString ("Sound") == "yes";
		isMusicMute = PlayerPrefs.GetString ("Music") == "yes";
	}

	void Update () {
		music_source.mute = isMusicMute;
	}

	void Click () {
		play_sound (click_clip);
	}

	void play_air_strike_sound () {
		play_sound (air_strike_clip);
	}

	void play_sound (AudioClip clip) {
		if (!isSoundMute) {
			sound_source.PlayOneShot (clip);
		}
	}
}
