/*
 * Passes each trigger contact with a layer 8 object to the scene's GamePlay as a crash, which adds
 * damage and plays a sound.
 */
using UnityEngine;

public class Health_System : MonoBehaviour {

	GamePlay gp;
	public Transform orbit_camera_target;
	// Use this for initialization
	void Start () {
		gp = ((GamePlay) FindObjectOfType(typeof(GamePlay)));
	}


	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.layer == 8) {
			print ("Accident.....!!!!===" + other.gameObject.name);
			gp.Health_system ();
			gp.car_crash.Play ();
		}
	}
}
