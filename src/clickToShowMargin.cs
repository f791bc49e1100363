/*
 * On click, passes margins 0.30 and 0.30 to the AdmobVNTIS component that Start found on
 * AdmobVNTISObject.
 */
using UnityEngine;

public class clickToShowMargin : MonoBehaviour {

	// Use this for initialization
	AdmobVNTIS admob;
	void Start () {
		admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	
	}
	
	void OnMouseDown() {
		admob.setMargins (0.30f, 0.30f);
	
	}
}
