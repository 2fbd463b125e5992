/*
 * Plays the menu scene through clicks. It checks first-launch preferences, how unlocked levels
 * open missions and level buttons, the store's way into GamePlay, back navigation and how the
 * shield buttons look.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class menu_tests : scene_test {

	[Fact]
	public void first_launch_unlocks_level_1_keeps_the_screen_awake_and_play_opens_missions () {
		launch ();
		Assert.Equal (1, PlayerPrefs.GetInt ("levels_unlocked"));
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		press ("play_btn");
		Assert.True (drawn ("button mission_selection_btn_0"));
		Assert.True (drawn ("button missionb_selection_locked_btn"));
	}

	[Fact]
	public void a_mission_stays_locked_until_its_first_level_opens () {
		PlayerPrefs.SetInt ("levels_unlocked", 15);
		launch ();
		press ("play_btn");
		Assert.False (drawn ("button mission_selection_btn_1"));
	}

	[Fact]
	public void level_16_of_the_second_mission_loads_gameplay_and_a_locked_level_does_nothing () {
		// With 20 unlocked, the second mission's first level is 16, so levels 16 to 20 open:
		// labels 1 to 5, with five open buttons and ten locked ones.
		PlayerPrefs.SetInt ("levels_unlocked", 20);
		launch ();
		press ("play_btn");
		press ("mission_selection_btn_1");
		Assert.Equal (5, Host.drawn.Count (d => d.what == "button level_btn"));
		Assert.Equal (10, Host.drawn.Count (d => d.what == "button level_locked_btn"));
		Assert.True (drawn ("label 5") && !drawn ("label 6"));
		click (rect ("button level_locked_btn"));
		Assert.True (drawn ("label 1") && !drawn ("texture store_bg"));
		Assert.Equal (0, GameManager.level_no);
		click (rect ("label 1"));
		// rect takes the last match in the frame. If both screens draw a play_btn, the store's is
		// pressed, because it is drawn after main_menu's OnGUI.
		press ("play_btn");
		// The load asked for in the click frame completes after this frame. Reset leaves drawn
		// alone, so this frame's Loading label is still there.
		scenes.frame (dt);
		Assert.True (drawn ("label Loading..."));
		Assert.True (scenes.in_gameplay);
		Assert.Equal (16, GameManager.level_no);
	}

	[Fact]
	public void store_button_then_play_starts_the_highest_unlocked_level () {
		PlayerPrefs.SetInt ("levels_unlocked", 7);
		launch ();
		press ("store_btn");
		press ("play_btn");
		scenes.frame (dt);
		Assert.True (scenes.in_gameplay);
		Assert.Equal (7, GameManager.level_no);
	}

	[Fact]
	public void back_leaves_the_store_then_level_then_mission_selection () {
		launch ();
		press ("play_btn");
		press ("mission_selection_btn_0");
		click (rect ("label 1"));
		press ("back_btn");
		// The click frame still drew the old screen, so one more frame draws the new one.
		scenes.frame (dt);
		Assert.True (drawn ("label 1") && !drawn ("texture store_bg"));
		press ("back_btn");
		scenes.frame (dt);
		Assert.True (drawn ("button mission_selection_btn_0"));
		Host.log.Clear ();
		press ("back_btn");
		scenes.frame (dt);
		Assert.True (drawn ("button play_btn") && !drawn ("button back_btn"));
		Assert.True (logged ("ShowAdmobInterstitial"));
	}

	[Fact]
	public void shield_counts_are_created_and_only_the_chosen_shield_is_focused () {
		PlayerPrefs.SetInt ("shield_1", 3);
		launch ();
		Assert.True (Enumerable.Range (0, 5).All (i => PlayerPrefs.HasKey ("shield_" + i)));
		Assert.Equal (0, PlayerPrefs.GetInt ("shield_0"));
		Assert.Equal (3, PlayerPrefs.GetInt ("shield_1"));
		// Only the last choice stays focused; shield 2 goes back to active.
		menu.set_btn_display (2);
		menu.set_btn_display (4);
		for (int i = 0; i < 5; i++) {
			Assert.Same (i == 4 ? menu.shield_btn[i].focused : menu.shield_btn[i].active, menu.shield_btn[i].normal);
		}
	}
}
