/*
 * At start, levels 11 through 15 show the reverse-parking text and switch from the orbit camera to
 * the follow camera. Each frame, the script re-reads the Parking component from GamePlay's
 * parking_parent and casts a 20-unit ray forward. When the ray hits a collider tagged "Front" or
 * "Back", it reports to Parking.Ray_hit whether that side counts.
 */
using UnityEngine;

public class Raycast_ : MonoBehaviour {
	bool hitten_raycast ,RD;
	RaycastHit hit;
	private Parking park;
	private GamePlay _gp;


	// Use this for initialization
	void Start () {
		hitten_raycast = false;
		_gp = (GamePlay)FindObjectOfType (typeof(GamePlay));
		if (PlayerPrefs.GetInt("Current Level") > 10 && PlayerPrefs.GetInt("Current Level") < 16)
        {

			_gp.reverse_parking_txt_on ();
			Camera.main.GetComponent<SmoothFollowCSharp_> ().enabled = true;
			Camera.main.GetComponent<SmoothCameraOrbit>().enabled = false;
		}
        else
        {
			Camera.main.GetComponent<SmoothFollowCSharp_> ().enabled = false;
			Camera.main.GetComponent<SmoothCameraOrbit>().enabled = true;

		}
	}
    /// <summary>
    /// Parking calls this after completing a park; the value is only stored here.
    /// </summary>
    public void receive_data(bool a)
    {
		RD = a;
    }
	// Update is called once per frame
	void Update () {
		// With one child or none, park keeps its last value and stays null until it is first
		// found.
		if (_gp.parking_parent.transform.childCount > 1) 
		{
			park = _gp.parking_parent.transform.GetChild(1).GetChild(4).GetComponent<Parking>();
		}
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		if(Physics.Raycast(transform.position, fwd, out hit, 20))
		{
			if(hit.collider.gameObject.tag == "Front" || hit.collider.gameObject.tag == "Back") 
			{
				// On the reverse levels a "Front" hit sends false, so only backing in satisfies
				// Parking. On other levels both sides send true.
				if (PlayerPrefs.GetInt("Current Level") > 10 && PlayerPrefs.GetInt("Current Level") < 16)
				{
					if (hit.collider.gameObject.tag == "Front")
					{
						print("FRONT_PARKED");
						hitten_raycast = false;
						park.Ray_hit(hitten_raycast);
					}
					else if (hit.collider.gameObject.tag == "Back")
					{
						print("BACK_PARKED");
						hitten_raycast = true;
						park.Ray_hit(hitten_raycast);
					}
				}
                else
				{
					if (hit.collider.gameObject.tag == "Front")
					{
						print("FRONT_PARKED");
						hitten_raycast = true;
						park.Ray_hit(hitten_raycast);
					}
					else if(hit.collider.gameObject.tag == "Back")
					{
						print ("BACK_PARKED");
						hitten_raycast = true;
						park.Ray_hit(hitten_raycast);
					}
				}
			}
		}
	}
}
