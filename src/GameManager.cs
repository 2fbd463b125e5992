using UnityEngine;

/// <summary>
/// Carries the level picked in the menu into the GamePlay scene.
/// </summary>
public class GameManager : MonoBehaviour {

	public static int level_no;
}
