using UnityEngine;
using System.Collections;

/// <summary>
/// The barrier swings about local z between 90 and 0 degrees and waits 5 seconds at each end.
/// Contact with the car drives it to 90 degrees.
/// </summary>
public class Stopper : MonoBehaviour {
	private bool ok= true, fine ,trig ; 
	private float speed =  0.01f;
	int ok_lock ,trig_lock;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!trig)
		{
			if (ok == true) 
			{
				Quaternion newRotation = new Quaternion(this.transform.localRotation.x, this.transform.localRotation.y, this.transform.localRotation.z, this.transform.localRotation.w);
				newRotation = Quaternion.Euler (0f, 0f, 90f);
				// A Slerp factor of deltaTime covers about 1.7% of the remaining angle per frame
				// at 60 fps. The rotation only nears the target, so a 1 degree threshold ends the
				// swing.
				this.transform.localRotation = Quaternion.Slerp (this.transform.localRotation, newRotation, 1f * Time.deltaTime);
				// Compute the angle difference and check if it is small enough
				float diff = this.transform.localRotation.eulerAngles.z - newRotation.eulerAngles.z;	
				float diffThreshold = 1.0f;

				// Did we rotate enough?
				if (Mathf.Abs(diff) <= diffThreshold)
				{
					// This starts on every frame inside the threshold. The ok_lock guard lets only
					// one start wait and flip ok.
					StartCoroutine (changeboolok(ok, 5f));

				}
			}
            else 
			{
				Quaternion newRotation = new Quaternion(this.transform.localRotation.x, this.transform.localRotation.y, this.transform.localRotation.z, this.transform.localRotation.w);
				newRotation = Quaternion.Euler (0f, 0f, 0f);
				this.transform.localRotation = Quaternion.Slerp (this.transform.localRotation, newRotation, 1f * Time.deltaTime);
				// Compute the angle difference and check if it is small enough
				float diff = this.transform.localRotation.eulerAngles.z - newRotation.eulerAngles.z;	
				float diffThreshold = 1.0f;

				// Did we rotate enough?
				if (Mathf.Abs(diff) <= diffThreshold)
				{
					StartCoroutine (changeboolok(ok, 5f));

				}
			}
		} 
		else 
		{
			Quaternion newRotation = new Quaternion(this.transform.localRotation.x, this.transform.localRotation.y, this.transform.localRotation.z, this.transform.localRotation.w);
			newRotation = Quaternion.Euler (0f, 0f, 90f);
			this.transform.localRotation = Quaternion.Slerp (this.transform.localRotation, newRotation, 1f * Time.deltaTime);
			// Compute the angle difference and check if it is small enough
			float diff = this.transform.localRotation.eulerAngles.z - newRotation.eulerAngles.z;	
			float diffThreshold = 1.0f;

			// Did we rotate enough?
			if (Mathf.Abs(diff) <= diffThreshold)
			{
				StartCoroutine (changebooltrig(trig, 5f));
			}
		}
		
	}
	IEnumerator changeboolok(bool Bool ,float t)
	{
		// ok_lock works as a lock. While one call waits t seconds, calls started in the meantime
		// exit at once.
		if (ok_lock != 1) 
		{
			ok_lock = 1;
			yield return new WaitForSeconds (t);
			// Bool is the value of ok when the wait began, so ok ends up the opposite of that
			// state.
			ok = !Bool;
			ok_lock = 0;
		}
	}
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Raycast_cube") 
		{
			// Contact with the car's Raycast_cube switches to the branch that raises the barrier.
			trig = true;
		}
	}
	IEnumerator changebooltrig(bool Bool ,float t)
	{
		Debug.Log ("trigllll");
		if (trig_lock != 1) 
		{
			trig_lock = 1;
			yield return new WaitForSeconds (t);
			// Bool was true when the wait began, so after 5 seconds trig becomes false and the
			// normal swing resumes.
			trig = !Bool;
			trig_lock = 0;
		}
	}
}
