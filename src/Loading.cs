/*
 * Shows a spinning loading image while the static flag Loading1 is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
    public static bool Loading1 = false;
    public Image loadingTex;
    public float rotSpeed = 300;
    private float rotAngle;

	void Start () {
        loadingTex.enabled = false;
    }
	
	void Update () {


        if (Loading1) {

            loadingTex.enabled = true;
            // Example: at 300 degrees per second, a 0.1 second frame adds 30 degrees. The negated
            // angle turns the image clockwise.
            rotAngle += rotSpeed * Time.deltaTime; 
            loadingTex.rectTransform.rotation = Quaternion.Euler(0, 0, -rotAngle % 360);
        }
        else {

            loadingTex.enabled = false;
        }
    }
}
