/*
 * While this Pimple-tagged tool overlaps a Pimple-tagged collider, that object's Animator runs,
 * and leaving the overlap stops it. pimpleImg lists the pimples whose colliders SpaMaskScript
 * toggles.
 */
using UnityEngine;

public class PimpleRemoverTool : MonoBehaviour {

	public static PimpleRemoverTool Instance;
	public GameObject[] pimpleImg;
	// Use this for initialization

	void Awake()
	{
		Instance = this;
	}
	void OnTriggerStay(Collider other)
	{
		if (this.gameObject.tag == "Pimple" && other.gameObject.tag == "Pimple") {
			other.gameObject.GetComponent<Animator> ().enabled = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (this.gameObject.tag == "Pimple" && other.gameObject.tag == "Pimple") {
			other.gameObject.GetComponent<Animator> ().enabled = false;
		}
	}

}
