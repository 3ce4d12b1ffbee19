/*
 * Decides when a car counts as parked in this spot. A "Parking_cube" trigger entry records the
 * car's root object, and Update marks the car as stopped when its rigidbody speed drops below
 * 0.01. Parking completes only when the car is stopped, Raycast_ has reported a hit, none of the
 * front/back/left/right flags set by the edge trigger scripts is true, and time is not up.
 * Completion notifies the vehicle input and GamePlay, swaps the base material and plays the
 * victory sound. Half a second later, delay_parking informs Raycast_ and destroys the spot.
 */
using UnityEngine;
using System.Collections;

public class Parking : MonoBehaviour {

	public Material[] mats;
	private bool hitten, enter ,outercolliders_bool ,go_update ,time_up;
	/// <summary>
	/// This is static, so every Parking instance shares one value.
	/// </summary>
	public static bool Nuteral_bool;
	private Raycast_ raycast_ob;
	public GameObject bg_base;
	private GameObject MainPlayer;
	private GamePlay _gp;
	private EVP.VehicleStandardInput VSI;
	/// <summary>
	/// The edge trigger scripts set these flags, and any true flag blocks parking.
	/// </summary>
	public bool front,back,left,right;

	// Use this for initialization
	void Start () {
		enter = true;
		Nuteral_bool = false;
		raycast_ob = (Raycast_)FindObjectOfType(typeof(Raycast_));
		_gp = (GamePlay)FindObjectOfType (typeof(GamePlay));
		VSI = (EVP.VehicleStandardInput)FindObjectOfType (typeof(EVP.VehicleStandardInput));
		front = false;
		back = false;
		left = false;
		right = false;
	}

    public void Ray_hit(bool a)
    {
		print("Receiving_hitten a111 =" + hitten);
		hitten = a;
		print("Receiving_hitten a =" + hitten);
	}
	public void times_up()
	{
		time_up = true;
	}

    void Update() 
	{
		if (MainPlayer != null) 
		{
			if (MainPlayer.GetComponent<Rigidbody>().velocity.magnitude < 0.01f)
			{
				Nuteral_bool = true;
			}
			else 
			{
				Nuteral_bool = false;
			}
		}

		
		// delay_parking clears enter straight away, so this block runs once per trigger entry.
		if (enter == true && Nuteral_bool == true && hitten == true && front == false && back == false && left == false && right == false && !time_up) 
		{
			if (MainPlayer != null) {
				VSI.gameover (enter);
				_gp.parking_decrease ();
				_gp.lc_bool ();
				StartCoroutine (delay_parking ());
				bg_base.GetComponent<Renderer>().material = mats [1];
				bg_base.GetComponent<Move_Arrow_Offset>().enabled = false;
				_gp.victory_sound.Play();
			} else {
				print ("Main Player=Null");
			}
		}
    }

    void OnTriggerEnter(Collider other)
    {
		enter = true;
		if (enter == true) 
		{
			if (other.gameObject.tag == "Parking_cube") 
			{
				MainPlayer = other.transform.root.gameObject;
			}
		}
    }
    IEnumerator delay_parking()
    {
        print("Parked");	
		enter = false;
		yield return new WaitForSeconds(0.5f);
		raycast_ob.receive_data (enter);
		// Raycast_ finds Parking through the same child(1).child(4) path. Removing the component
		// first stops this check from running again before the object is destroyed.
		Destroy(this.transform.root.transform.GetChild(1).GetChild(4).gameObject.GetComponent<Parking>());
		Destroy (this.transform.root.transform.GetChild(1).gameObject); 

    }
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Parking_cube") 
		{
			// Leaving the spot restores the unparked material mats[0] and restarts the arrow
			// scrolling.
			enter = false;
			bg_base.GetComponent<Renderer>().material = mats[0];
			bg_base.GetComponent<Move_Arrow_Offset>().enabled = true;
		}
	}
}
