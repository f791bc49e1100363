using UnityEngine;

public class clickToHideBanner : MonoBehaviour {

	// Use this for initialization
	AdmobVNTIS x;
	/// <summary>
	/// Needs a scene object named AdmobVNTISObject with an AdmobVNTIS component when Start runs, or
	/// Start throws.
	/// </summary>
	void Start () {
		x = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	
	}
	
	void OnMouseDown() {
		x.hideBanner ();
	
	}
}
