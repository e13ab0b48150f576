/*
 * Records the object's anchored UI position and rotation at start so the tool can be returned
 * there.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryTool : MonoBehaviour {

	public Vector3 OrignalPos;
	public Quaternion OrignalRotation;

	// Use this for initialization
	void Start () {
		
		OrignalPos=GetComponent<RectTransform> ().anchoredPosition;
		OrignalRotation = transform.rotation;
	}
	

}
