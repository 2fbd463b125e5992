// Stand-in for the device's share sheet, which is not rebuilt here: shareText only logs that the
// sheet was asked to open.
using UnityEngine;

public class Share1 : MonoBehaviour {

	public void shareText () {
		Debug.Log ("Share1.shareText: share sheet asked to open");
	}
}
