/*
 * Each frame, turns this object to face along the main camera's forward axis.
 */
using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour {
	public Camera camera;
	
	void Awake() {
		camera = Camera.mainCamera;
	}
	
	void Update() {
		transform.forward = camera.transform.forward;	
	}
}
