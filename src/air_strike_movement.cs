/*
 * Flies an air strike object 300 units along world z from a tagged start point and clears enemies.
 * Start places it, has the main camera play a sound, enables movement after 1.5 seconds and
 * destroys it after 8 seconds, even without a player. Once moving, Update starts the
 * enemy-clearing coroutine once.
 */
using UnityEngine;
using System.Collections;
 

public class air_strike_movement : MonoBehaviour {

	private Transform player_trans;
	private Transform start_pos_go;
	private Vector3 final_pos;
	private bool can_move;
	private bool call_destruction;
	 
	void Start () {
		
		if (GameObject.FindGameObjectWithTag ("Player")) {

			player_trans = GameObject.FindGameObjectWithTag ("Player").transform;

			start_pos_go = GameObject.FindGameObjectWithTag ("air_strike_start_pos").transform;
			final_pos = new Vector3 (start_pos_go.position.x, start_pos_go.position.y, (start_pos_go.position.z + 300f));

			transform.position = start_pos_go.position;
			transform.rotation = start_pos_go.rotation;
			
			if (Camera.main != null) {
				
				Camera.main.SendMessage ("play_air_strike_sound");
			}

			Invoke ("make_runable", 1.5f);
			
			Destroy (gameObject, 8.0f);
		} else {
			
			Debug.Log ("Player not found");
			
			Destroy (gameObject, 8.0f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!can_move) {
			return;
		}

		if (player_trans != null) {

			// At 120 units per second the 300-unit flight lasts 2.5 seconds, ending about 4
			// seconds after spawn.
			transform.position = Vector3.MoveTowards (transform.position, final_pos, 120.0f * Time.deltaTime);
			
			if (!call_destruction) {
				
				call_destruction = true;

				StartCoroutine(destroy_all_enemies());
			}
		}
	}
	
	public void make_runable(){
		
		can_move = true;
	}
	
	public IEnumerator destroy_all_enemies(){
		
		GameObject[] enemy_soldiers = GameObject.FindGameObjectsWithTag ("enemy_soldier");

		if (enemy_soldiers.Length > 0) {
			
			foreach (GameObject enemy_obj in enemy_soldiers) {
				
				if (enemy_obj != null) {
					
					enemy_obj.SendMessage("die_with_air_strike");
				}
					
				// Soldiers die 0.1 seconds apart; the null check skips any destroyed during
				// earlier waits.
				yield return new WaitForSeconds(0.1f);
			}
		}
		
		GameObject[] bigger_enemies = GameObject.FindGameObjectsWithTag ("Enemy");

		if (bigger_enemies.Length > 0) {
			
			foreach (GameObject bigger_enemy in bigger_enemies) {
				
				// Larger enemies all get 1000 damage at once, after every soldier.
				bigger_enemy.SendMessage("damage", 1000);
			}
		}
	}
}
