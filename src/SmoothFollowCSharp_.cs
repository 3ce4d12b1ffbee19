using UnityEngine;
using System.Collections;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCSharp_ : MonoBehaviour {

	GamePlay _gp;
	// The target we are following
	public Transform target;
	private Transform target1,
	target2,
	target3;
	public int count;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	public void Start()
	{
		_gp = (GamePlay)FindObjectOfType (typeof(GamePlay));

	}
	/// <summary>
	/// LateUpdate moves the camera after the target has moved in this frame.
	/// </summary>
	void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
			return;
		
		// Calculate the current rotation angles
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
	
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
	
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
	
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
	
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}
	/// <summary>
	/// Each call moves one step through the views: cam1 close chase, cam2 high, cam3 far, then back
	/// to the orbit camera with count reset to 0.
	/// </summary>
	public void camera_change()
	{
		Debug.Log ("entered");
		if (count == 0) 
		{
			Debug.Log ("0");
			count++;
			// The first step also hands the main camera from the orbit script to this follow
			// script.
			Camera.main.GetComponent<SmoothFollowCSharp_> ().enabled = true;
			Camera.main.GetComponent<SmoothCameraOrbit> ().enabled = false;
			GetComponent<SmoothFollowCSharp_> ().distance = 2.78f;
			GetComponent<SmoothFollowCSharp_> ().height = 1.78f;
			// The tagged target is looked up on every switch, so an object tagged cam1, cam2 or
			// cam3 must exist when its step is reached.
			target1 = GameObject.FindGameObjectWithTag ("cam1").transform;
			target = target1;

		} 
		else if (count == 1) 
		{
			Debug.Log ("1");
			count++;
			GetComponent<SmoothFollowCSharp_> ().distance = 2.5f;
			GetComponent<SmoothFollowCSharp_> ().height = 5.5f;
			target2 = GameObject.FindGameObjectWithTag ("cam2").transform;
			target = target2;

		} 
		else if (count == 2) 
		{
			Debug.Log ("2");
			count++;
			GetComponent<SmoothFollowCSharp_> ().distance = 6f;
			GetComponent<SmoothFollowCSharp_> ().height = 2.8f;
			target3 = GameObject.FindGameObjectWithTag ("cam3").transform;
			target = target3;
		} 
		else if (count == 3) 
		{
			Debug.Log ("3");
			count = 0;
			GetComponent<SmoothFollowCSharp_> ().enabled = false;
			GetComponent<SmoothCameraOrbit> ().enabled = true;
			_gp.smooth_camera_txt.GetComponent<UnityEngine.UI.Text> ().text = "Smooth Camera On";
			_gp.smooth_camera_txt.SetActive (true);
			// delay hides the "Smooth Camera On" notice after one second.
			StartCoroutine (delay ());
		}
		}
	IEnumerator delay()
	{
		yield return new WaitForSeconds (1f);
		_gp.smooth_camera_txt.SetActive (false);
	}
}
