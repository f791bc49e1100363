/*
 * On click, sets margins 0.1 and 0.0 on the AdmobVNTIS component found at Start, then applies the
 * single rule ALIGN_PARENT_BOTTOM with a count of 1.
 */
using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour {

	// Use this for initialization
	AdmobVNTIS admob;
	void Start () {
		admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	
	}
	
	void OnMouseDown() {
		admob.setMargins (0.1f, 0.0f);
		AdmobVNTIS.Rules[] rules = { AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM};
		admob.setRules(rules,1);
	
	}
}
