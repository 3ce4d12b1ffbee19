/*
 * Sets the Parking front flag while a "Raycast_cube" collider is inside this trigger and clears it
 * on exit. Unlike back_trig, it writes only on trigger events.
 */
using UnityEngine;

public class fron_trig : MonoBehaviour {
	private Parking park_ob;
	public GameObject outer_colliders_ob;
	// Use this for initialization
	void Start () {
		park_ob = outer_colliders_ob.GetComponent<Parking> ();
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Raycast_cube") 
		{
			print ("Colliding with car");
			park_ob.front = true;
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Raycast_cube") 
		{
			print ("Not Colliding with car");
			park_ob.front = false;
		}
	}
}
