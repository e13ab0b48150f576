/*
 * Drags a tagged inventory tool with the cursor and snaps it back on release. Start records the
 * object's anchored position and rotation. OnMouseDrag moves the object under the pointer for the
 * six handled tags and shows InventoryObject's EyeClose object. OnMouseUp restores the recorded
 * pose and hides EyeClose again. Both handlers ignore untagged objects and any other tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryToolDrag : MonoBehaviour {

	public Vector3 OrignalPos;
	public Quaternion OrignalRotation;

	// Use this for initialization
	void Start () {		
		// Captured once, so every later release returns the tool to this same anchored spot.
		OrignalPos=GetComponent<RectTransform> ().anchoredPosition;
		OrignalRotation = transform.rotation;
	}

	/// <summary>
	/// Sprite the Shower tool switches to while it is dragged.
	/// </summary>
	public Sprite icon_Shower_2;

	/// <summary>
	/// Unity calls this each frame while the mouse button stays held after a press on the object's
	/// collider.
	/// </summary>
	public void OnMouseDrag()
	{	

		if (!this.gameObject.tag.Equals ("Untagged")) {
			if (this.gameObject.tag.Equals ("Brush")) {

				// Reading the object's current screen depth into z makes ScreenToWorldPoint place
				// it under the cursor at the same distance from the camera, not on the camera
				// plane.
				Vector3 screenPoint = Camera.main.WorldToScreenPoint (transform.position);
				transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
				InventoryObject.Instance.EyeClose.SetActive (true);
			}

			if (this.gameObject.tag.Equals ("Shower")) {

				// Assigned on every drag frame while the object is tagged Shower.
				this.gameObject.GetComponent<Image> ().sprite = icon_Shower_2;
				Vector3 screenPoint = Camera.main.WorldToScreenPoint (transform.position);
				transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
				InventoryObject.Instance.EyeClose.SetActive (true);
			}

			if (this.gameObject.tag.Equals ("EyeBrow")) {
				Vector3 screenPoint = Camera.main.WorldToScreenPoint (transform.position);
				transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
				InventoryObject.Instance.EyeClose.SetActive (true);
			}
			if (this.gameObject.tag.Equals ("Steam")) {

				Vector3 screenPoint = Camera.main.WorldToScreenPoint (transform.position);
				transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
				InventoryObject.Instance.EyeClose.SetActive (true);
			}
			if (this.gameObject.tag.Equals ("Pimple")) {

				Vector3 screenPoint = Camera.main.WorldToScreenPoint (transform.position);
				transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
				InventoryObject.Instance.EyeClose.SetActive (true);
			}
			if (this.gameObject.tag.Equals ("Powder")) {

				Vector3 screenPoint = Camera.main.WorldToScreenPoint (transform.position);
				transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
				InventoryObject.Instance.EyeClose.SetActive (true);
			}

		}
	}
		
	/// <summary>
	/// Restores anchoredPosition rather than world position, matching what Start recorded, so the
	/// object lands where its RectTransform began relative to its anchors.
	/// </summary>
	public void OnMouseUp()
	{
		if (!this.gameObject.tag.Equals ("Untagged")) {
			if (this.gameObject.tag.Equals ("Brush")) {
				
				transform.rotation = OrignalRotation;
				GetComponent<RectTransform> ().anchoredPosition = OrignalPos;
				InventoryObject.Instance.EyeClose.SetActive (false);
			}

			if (this.gameObject.tag.Equals ("Shower")) {
				

				transform.rotation = OrignalRotation;
				GetComponent<RectTransform> ().anchoredPosition = OrignalPos;
				InventoryObject.Instance.EyeClose.SetActive (false);
			}
			if (this.gameObject.tag.Equals ("EyeBrow")) {


				transform.rotation = OrignalRotation;
				GetComponent<RectTransform> ().anchoredPosition = OrignalPos;
				InventoryObject.Instance.EyeClose.SetActive (false);
			}
			if (this.gameObject.tag.Equals ("Steam")) {


				transform.rotation = OrignalRotation;
				GetComponent<RectTransform> ().anchoredPosition = OrignalPos;
				InventoryObject.Instance.EyeClose.SetActive (false);
			}
			if (this.gameObject.tag.Equals ("Pimple")) {


				transform.rotation = OrignalRotation;
				GetComponent<RectTransform> ().anchoredPosition = OrignalPos;
				InventoryObject.Instance.EyeClose.SetActive (false);
			}
			if (this.gameObject.tag.Equals ("Powder")) {


				transform.rotation = OrignalRotation;
				GetComponent<RectTransform> ().anchoredPosition = OrignalPos;
				InventoryObject.Instance.EyeClose.SetActive (false);
			}
		}
	}
}
