using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty preferences, with ads on, on a 1280x800 screen, and plays the
/// example's scenes frame by frame, clicking buttons where the last frame drew them.
/// </summary>
public class scene_test {

	protected const float dt = 0.02f;
	protected main_menu menu;

	public scene_test () {
		PlayerPrefs.Load (null);
		Host.log.Clear ();
		purchase_succeeded.should_show_ads = true;
		GameManager.level_no = 0;
		Screen.width = 1280;
		Screen.height = 800;
		Screen.sleepTimeout = 0;
	}

	// A launch of the game: the old scene goes, the menu scene is built and runs its first frame.
	protected void launch () {
		Host.Reset ();
		menu = scenes.menu ();
		scenes.frame (dt);
	}

	protected bool drawn (string what) => Host.drawn.Any (d => d.what == what);
	protected Rect rect (string what) => Host.drawn.Last (d => d.what == what).rect;
	protected bool logged (string text) => Host.log.Any (l => l.Contains (text));

	protected void click (Rect r) {
		Host.Click (r.x + r.width / 2, r.y + r.height / 2);
		scenes.frame (dt);
	}

	protected void press (string button) => click (rect ("button " + button));

	protected void escape () {
		Host.Key (KeyCode.Escape);
		scenes.frame (dt);
	}

	protected void wait (float seconds) {
		for (int i = 0; i < Math.Round (seconds / dt); i++) {
			scenes.frame (dt);
		}
	}
}
