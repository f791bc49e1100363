/*
 * When an object tagged Car collides with this bar, the bar's own tag, Fatak1 to Fatak4, picks
 * which FatakOpenClose flag to clear and press counter to zero, so FatakOpenClose.Update swings
 * that bar back toward 0 and the next button press opens it again.
 */
using UnityEngine;

public class FatakCollide : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Car") {
			if (this.gameObject.tag == "Fatak1") {
				FatakOpenClose.fatak1 = false;
				FatakOpenClose.fatak1Presses = 0;
			}
			if (this.gameObject.tag == "Fatak2") {
				FatakOpenClose.fatak2 = false;
				FatakOpenClose.fatak2Presses = 0;
			}
			if (this.gameObject.tag == "Fatak3") {
				FatakOpenClose.fatak3 = false;
				FatakOpenClose.fatak3Presses = 0;
			}
			if (this.gameObject.tag == "Fatak4") {
				FatakOpenClose.fatak4 = false;
				FatakOpenClose.fatak4Presses = 0;
			}
		}
		
	}
	
}
