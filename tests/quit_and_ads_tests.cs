/*
 * Checks how Escape steps back through the menu screens, the quit dialog's links and buttons, rate
 * and share, the layout without ads, and scaling to a larger screen.
 */
using UnityEngine;
using Xunit;

public class quit_and_ads_tests : scene_test {

	[Fact]
	public void escape_closes_settings_level_or_mission_selection_else_toggles_quit () {
		launch ();
		press ("settings_btn");
		escape ();
		Assert.True (drawn ("button play_btn") && !drawn ("button sound_btn"));
		press ("play_btn");
		press ("mission_selection_btn_0");
		Host.log.Clear ();
		escape ();
		Assert.True (drawn ("button play_btn") && !drawn ("label 1"));
		Assert.True (logged ("ShowAdmobInterstitial"));
		press ("play_btn");
		escape ();
		Assert.True (drawn ("button play_btn") && !drawn ("button back_btn"));
		escape ();
		Assert.True (drawn ("button yes_btn"));
		escape ();
		Assert.False (drawn ("button yes_btn"));
	}

	[Fact]
	public void quit_dialog_links_no_and_yes () {
		launch ();
		press ("close_btn");
		press ("quit_rate_us_btn");
		// The last log line is the OpenURL call that the press made.
		Assert.EndsWith ("game.main", Host.log[^1]);
		string[] games = { "one", "two", "three" };
		for (int i = 0; i < 3; i++) {
			press ("hot_games_btn_" + i);
			Assert.EndsWith ("game." + games[i], Host.log[^1]);
		}
		press ("no_btn");
		// The dialog closes on the frame after the press.
		scenes.frame (dt);
		Assert.True (logged ("PauseAndExitNoButtonFnWithoutChartboost"));
		Assert.False (drawn ("button yes_btn"));
		press ("close_btn");
		press ("yes_btn");
		Assert.True (Host.quit);
	}

	[Fact]
	public void rate_us_opens_the_game_page_and_share_calls_share1 () {
		launch ();
		press ("rate_us_btn");
		Assert.EndsWith ("game.main", Host.log[^1]);
		press ("share_btn");
		Assert.True (logged ("Share1.shareText"));
	}

	[Fact]
	public void without_ads_the_main_buttons_meet_the_bottom_and_store_and_close_stay () {
		// Set after the constructor's reset and before launch, so the menu's first frame is laid
		// out without ads.
		purchase_succeeded.should_show_ads = false;
		launch ();
		foreach (var b in new[] { "play_btn", "settings_btn", "rate_us_btn", "share_btn" }) {
			var r = rect ("button " + b);
			Assert.Equal (800, r.y + r.height);
		}
		Assert.Equal (new Rect (1140, 20, 120, 120), rect ("button store_btn"));
		Assert.Equal (new Rect (20, 20, 100, 100), rect ("button close_btn"));
	}

	[Fact]
	public void a_1920x1080_screen_scales_the_buttons () {
		// 1920/1280 is 1.5 and 1080/800 is 1.35, so (540, 400, 200, 200) maps to (810, 540, 300,
		// 270).
		Screen.width = 1920;
		Screen.height = 1080;
		launch ();
		Assert.Equal (new Rect (810, 540, 300, 270), rect ("button play_btn"));
		// The unscaled centre (640, 500) lies left of the scaled button, which starts at x 810, so
		// nothing opens.
		click (new Rect (540, 400, 200, 200));
		Assert.False (drawn ("button mission_selection_btn_0"));
		press ("play_btn");
		Assert.True (drawn ("button mission_selection_btn_0"));
	}
}
