using UnityEngine;

/// <summary>
/// A bigger enemy in GamePlay. Damage lowers its health, and it dies at 0 or below.
/// </summary>
public class Enemy : MonoBehaviour {

	public int health = 100;

	public void damage (int amount) {
		health -= amount;
		if (health <= 0) {
			Destroy (gameObject);
		}
	}
}
