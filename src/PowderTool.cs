using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the powder layer over the face. SpaMaskScript turns the layer's BoxCollider on while
/// the cotton tool is held.
/// </summary>
public class PowderTool : MonoBehaviour {

	public static PowderTool Instance;
	public GameObject body;

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>
	/// Each physics step with the cotton inside raises body's alpha by 5 of 255 until it is fully
	/// shown; from 0 that takes 51 steps.
	/// </summary>
	void OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag == "Powder") {
			Image layer = body.GetComponent<Image> ();
			int alpha = Mathf.RoundToInt (layer.color.a * 255f);
			if (alpha < 255) {
				alpha += 5;
				if (alpha > 255) {
					alpha = 255;
				}
				byte s = System.Convert.ToByte (alpha);
				layer.color = new Color32 (255, 255, 255, s);
			}
		}
	}
}
