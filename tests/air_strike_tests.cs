/*
 * Drives the air strike through GamePlay at 0.02 s a frame and checks its start pose, its flight,
 * its kills and its removal.
 */
using UnityEngine;
using Xunit;

public class air_strike_tests : scene_test {

	GameObject strike;

	/// <summary>
	/// Each test starts from a fresh GamePlay scene with no menu built.
	/// </summary>
	public air_strike_tests () {
		Host.Reset ();
		scenes.gameplay ();
	}

	/// <summary>
	/// The spawn frame counts toward the strike's time, so the tests' waits add up from it.
	/// </summary>
	void spawn () {
		strike = scenes.air_strike ();
		scenes.frame (dt);
	}

	[Fact]
	public void strike_waits_flies_along_z_clears_the_enemies_and_goes_after_8_s () {
		var start = GameObject.FindGameObjectWithTag ("air_strike_start_pos").transform;
		var enemy = GameObject.FindGameObjectWithTag ("Enemy");
		spawn ();
		Assert.Equal (start.position, strike.transform.position);
		Assert.Equal (start.rotation, strike.transform.rotation);
		Assert.True (logged ("PlayOneShot air_strike"));
		wait (1.5f);
		Assert.Equal (start.position, strike.transform.position);
		// Taken before the kills, because a destroyed object leaves the tag search.
		var alive = GameObject.FindGameObjectsWithTag ("enemy_soldier");
		scenes.frame (dt);
		// At 120 units a second and 0.02 s a frame, the strike moves 2.4 units a frame, checked to
		// 3 decimals.
		Assert.Equal (start.position.z + 120 * dt, strike.transform.position.z, 3);
		Assert.True (!alive[0] && alive[1] && alive[2]);
		wait (0.1f);
		Assert.True (!alive[1] && alive[2]);
		wait (0.1f);
		Assert.True (!alive[2] && enemy);
		wait (0.1f);
		Assert.False (enemy);
		// The destroyed object's components stay readable. Health starts at 500, so a final -500
		// means 1000 damage in all.
		Assert.Equal (-500, enemy.GetComponent<Enemy> ().health);
		// 1 + 75 + 1 + 15 + 308 frames make 400 frames, or 8 s. The strike lives through them and
		// is gone the next frame.
		wait (6.16f);
		Assert.True (strike);
		Assert.Equal (new Vector3 (start.position.x, start.position.y, start.position.z + 300), strike.transform.position);
		scenes.frame (dt);
		Assert.False (strike);
		Assert.NotNull (Object.FindObjectOfType<Train_Killer_Collider> ());
	}

	[Fact]
	public void without_a_player_it_logs_and_goes_after_8_s () {
		Object.Destroy (GameObject.FindGameObjectWithTag ("Player"));
		scenes.frame (dt);
		spawn ();
		Assert.True (logged ("Player not found"));
		// The spawn frame plus these 399 frames again make 400.
		wait (7.98f);
		Assert.True (strike);
		scenes.frame (dt);
		Assert.False (strike);
	}

	[Fact]
	public void strike_stops_where_it_is_when_the_player_is_destroyed () {
		spawn ();
		wait (1.7f);
		Object.Destroy (GameObject.FindGameObjectWithTag ("Player"));
		scenes.frame (dt);
		var stopped = strike.transform.position;
		Assert.NotEqual (stopped.z, GameObject.FindGameObjectWithTag ("air_strike_start_pos").transform.position.z);
		wait (0.5f);
		Assert.Equal (stopped, strike.transform.position);
	}
}
