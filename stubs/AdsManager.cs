// Stand-in for the ad services, which are not rebuilt here: each call logs that it was made, and no
// ad is shown.
using UnityEngine;

public class AdsManager {

	public static AdsManager Instance = new AdsManager ();

	public void ShowAdmobInterstitial () {
		Debug.Log ("AdsManager.ShowAdmobInterstitial: no ad shown");
	}

	public void PauseAndExitNoButtonFnWithoutChartboost () {
		Debug.Log ("AdsManager.PauseAndExitNoButtonFnWithoutChartboost: no ad shown");
	}
}
