/*
 * When this EyeBrow-tagged tool's trigger meets another EyeBrow-tagged collider, it plays a sound,
 * lets that object fall under gravity and makes Eyebrowimg transparent with its first child shown.
 * EyeImgReset restores both after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AlneZo;
using UnityEngine.UI;

public class EyeBrowRemoverTool : MonoBehaviour {


	public static EyeBrowRemoverTool Instance;
	public GameObject Eyebrowimg; 
	/// <summary>
	/// Eyebrow objects whose colliders SpaMaskScript switches on and off.
	/// </summary>
	public GameObject[] EyeBrowImage;

	void Awake()
	{
		Instance = this;
	}

	void OnTriggerEnter(Collider other)
	{
		if (this.gameObject.tag == "EyeBrow" && other.gameObject.tag == "EyeBrow") {
			SoundManager.Instance.PlaySound (SoundManager.Instance.EyeBrowSound,true,1f);
			other.gameObject.GetComponent<Rigidbody> ().useGravity = true;
			Eyebrowimg.GetComponent<Image> ().color = new Color32 (255, 255, 255, 0);
			Eyebrowimg.transform.GetChild (0).gameObject.SetActive (true);
			StartCoroutine (EyeImgReset());
		}
	}

	IEnumerator EyeImgReset()
	{
		yield return new WaitForSeconds (0.5f);
		Eyebrowimg.GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
		Eyebrowimg.transform.GetChild (0).gameObject.SetActive (false);
	}
}
