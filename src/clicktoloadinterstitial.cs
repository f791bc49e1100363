/*
 * Start finds the AdmobVNTIS_Interstitial component on the object named
 * AdmobVNTISInterstitialObject, and each click on this object's collider calls its
 * showInterstitial.
 */
using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour {

	// Use this for initialization
	AdmobVNTIS_Interstitial interstitial;
	void Start () {
		interstitial = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
	
	}
	
	void OnMouseDown() {
		interstitial.showInterstitial ();
	
	}
}
