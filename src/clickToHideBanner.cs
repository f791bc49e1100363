/*
 * On a mouse click over this object's collider, asks the AdmobVNTIS component found at Start on
 * the object named AdmobVNTISObject to hide its banner.
 */
using UnityEngine;

public class clickToHideBanner : MonoBehaviour {

	// Use this for initialization
	AdmobVNTIS admob;
	void Start () {
		admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	
	}
	
	void OnMouseDown() {
		admob.hideBanner ();
	
	}
}
