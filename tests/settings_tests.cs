/*
 * Checks the sound and music toggles' images, stored values and mute flags, and that both mutes
 * come back at the next launch.
 */
using UnityEngine;
using Xunit;

public class settings_tests : scene_test {

	/// <summary>
	/// GameManager1's Update copies isMusicMute into this flag each frame.
	/// </summary>
	bool music_muted () => Camera.main.gameObject.GetComponent<GameManager1> ().music_source.mute;

	[Fact]
	public void sound_toggle_swaps_the_image_stores_the_state_and_silences_clicks () {
		launch ();
		press ("settings_btn");
		press ("sound_btn");
		Assert.Same (menu.sound_btn.active, menu.sound_btn.normal);
		Assert.Equal ("yes", PlayerPrefs.GetString ("Sound"));
		Assert.True (GameManager1.isSoundMute);
		Host.log.Clear ();
		press ("sound_btn");
		// The press that unmutes logs no click sound, but the back press after it does.
		Assert.False (logged ("PlayOneShot click"));
		Assert.Same (menu.sound_btn.focused, menu.sound_btn.normal);
		Assert.Equal ("no", PlayerPrefs.GetString ("Sound"));
		Assert.False (GameManager1.isSoundMute);
		press ("back_btn");
		Assert.True (logged ("PlayOneShot click"));
	}

	[Fact]
	public void music_toggle_mutes_the_music_and_both_mutes_hold_at_the_next_launch () {
		launch ();
		press ("settings_btn");
		press ("music_btn");
		press ("sound_btn");
		Assert.True (music_muted ());
		// Cleared so that the relaunch's Awake must read both flags back from the stored
		// preferences.
		GameManager1.isSoundMute = GameManager1.isMusicMute = false;
		launch ();
		Assert.Same (menu.sound_btn.active, menu.sound_btn.normal);
		Assert.Same (menu.music_btn.active, menu.music_btn.normal);
		Assert.True (GameManager1.isSoundMute && music_muted ());
	}
}
