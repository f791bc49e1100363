using UnityEngine;

public class clickToShowBanner : MonoBehaviour {

	// Use this for initialization
	AdmobVNTIS x;
	void Start () {
		x = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	
	}
	
	void OnMouseDown() {
		x.showBanner ();
		// Label shows 30% of screen size; 1920x1080 gives "576 324".
		GetComponent<GUIText>().text = (0.30*Screen.width)+" "+(0.30* Screen.height);
	
	}
}
