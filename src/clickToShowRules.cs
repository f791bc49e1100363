/*
 * On click, applies the rules ALIGN_PARENT_LEFT and CENTER_VERTICAL to the AdmobVNTIS component
 * found at Start, passing 2 as their count.
 */
using UnityEngine;

public class clickToShowRules : MonoBehaviour {

	// Use this for initialization
	AdmobVNTIS admob;
	void Start () {
		admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	
	}
	
	void OnMouseDown() {
		AdmobVNTIS.Rules[] rules = { AdmobVNTIS.Rules.ALIGN_PARENT_LEFT, AdmobVNTIS.Rules.CENTER_VERTICAL};

		admob.setRules (rules, 2);
	
	}
}
