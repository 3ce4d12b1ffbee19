/*
 * Keeps the back flag of the Parking component on outer_colliders_ob equal to whether a
 * "Raycast_cube" collider is inside this trigger. The flag is rewritten every frame, and while it
 * is true Parking will not complete.
 */
using UnityEngine;

public class back_trig : MonoBehaviour {
	private bool  car_inside;
	private Parking park_ob;
	public GameObject outer_colliders_ob;
	// Use this for initialization
	void Start () {
		park_ob = outer_colliders_ob.GetComponent<Parking> ();
		car_inside = false;

	}
	
	// Update is called once per frame
	void Update () {
		if (car_inside == true)
		{
			park_ob.back = true;
		}
		else 
		{
			park_ob.back = false ;
		}


	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Raycast_cube") 
		{
			print ("Colliding with car");
			car_inside = true;
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Raycast_cube") 
		{
			print ("Not Colliding with car");
			car_inside = false;
		}
	}
}
