/*
 * On click, asks the AdmobVNTIS component on AdmobVNTISObject to show its banner, then writes 30%
 * of the screen width and height into this object's GUIText.
 */
using UnityEngine;

public class clickToShowBanner : MonoBehaviour {

	// Use this for initialization
	AdmobVNTIS admob;
	void Start () {
		admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	
	}
	
	void OnMouseDown() {
		admob.showBanner ();
		GetComponent<GUIText>().text = (0.30*Screen.width)+" "+(0.30* Screen.height);
	
	}
}
