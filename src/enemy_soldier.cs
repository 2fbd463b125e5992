using UnityEngine;

/// <summary>
/// An enemy soldier in GamePlay. An air strike kills it.
/// </summary>
public class enemy_soldier : MonoBehaviour {

	void die_with_air_strike () {
		Destroy (gameObject);
	}
}
