/*
 * While a Pimple-tagged tool stays in the trigger, the image p loses five alpha steps per call
 * until its collider is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using AlneZo;

public class PimpleOne : MonoBehaviour {

	public GameObject p;
	float Palpha = 255f;
	void OnTriggerStay(Collider other)
	{
		
		if (this.gameObject.tag == "Pimple" && p.tag == "Pimple") {
			Palpha -= 5f;
			byte s = System.Convert.ToByte (Palpha);
			p.GetComponent<Image> ().color = new Color32 (255, 255, 255, s);
			// Starting from 255, fifty-one steps reach 0, which passes this test, while 5 (about
			// 0.02) does not; the counter then returns to 255.
			if (p.GetComponent<Image> ().color.a < 0.01f) {
				p.GetComponent<BoxCollider> ().enabled = false;
				Palpha=255;
			}

		}
	}
}
