using UnityEngine;

/// <summary>
/// Store screen, on the menu object beside main_menu. While is_store_selected it draws in the same
/// 1280x800 design space; play hands on to main_menu.start_play and back returns to the menu.
/// </summary>
public class store : MonoBehaviour {

	public bool is_store_selected;
	float native_width = 1280;
	float native_height = 800;

	public Texture2D store_bg;
	public GUIStyle play_btn;
	public Rect play_btnR;
	public GUIStyle back_btn;
	public Rect back_btnR;

	void OnGUI()
	{
		if (!is_store_selected) {
			return;
		}
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / native_width, Screen.height / native_height, 1.0f));
		GUI.DrawTexture (new Rect (0, 0, native_width,native_height), store_bg);
		if (GUI.Button (play_btnR, "", play_btn)) {
			Camera.main.SendMessage ("Click");
			is_store_selected = false;
			gameObject.GetComponent <main_menu> ().start_play ();
		}
		if (GUI.Button (back_btnR, "", back_btn)) {
			Camera.main.SendMessage ("Click");
			is_store_selected = false;
		}
	}
}
