using UnityEngine;

public class SmoothCameraOrbit : MonoBehaviour {

	public Transform target;
	public float distance = 8f;
	public float xSpeed = 0.3f;
	public float ySpeed = 0.1f;
	public float yMinLimit = 5f;
	public float yMaxLimit = 80f;
	float x;
	float y = 20f;
	bool ignore_touch;

	public void IgnoreTouch(){
		ignore_touch = true;
	}

	public void notIgnoreTouch(){
		ignore_touch = false;
	}

	void LateUpdate () {
		if (!target)
			return;
		if (!ignore_touch && Input.touchCount == 1 && Input.GetTouch (0).phase == TouchPhase.Moved) {
			x += Input.GetTouch (0).deltaPosition.x * xSpeed;
			y = Mathf.Clamp (y - Input.GetTouch (0).deltaPosition.y * ySpeed, yMinLimit, yMaxLimit);
		}
		transform.position = target.position + Quaternion.Euler (y, x, 0) * new Vector3 (0, 0, -distance);
		transform.LookAt (target);
	}
}
