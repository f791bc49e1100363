using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour {

	// Use this for initialization
	AdmobVNTIS_Interstitial x;
	void Start () {
		// Needs an object named AdmobVNTISInterstitialObject in the scene when Start runs.
		x = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
	
	}
	
	void OnMouseDown() {
		x.showInterstitial ();
	
	}
}
