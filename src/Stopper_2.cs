using UnityEngine;

public class Stopper_2 : MonoBehaviour { 
	bool dirRight = true;
	float speed = 0.5f;

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
			if(dirRight)
			{
				transform.Translate (-Vector2.right * speed * Time.deltaTime); 
			}
			else
			{
				transform.Translate (Vector2.right * speed * Time.deltaTime); 
			}
		  
			// The block slides between local x 0 and -1.5. Each edge check turns it away from that
			// edge, and dirRight true means moving toward negative x.
			if(transform.localPosition.x >=0)// if game object reached right edge flip the flag 
			{
				dirRight = true;
			}
			if(transform.localPosition.x <= -1.5f)// if game object reached left edge flip the flag
			{
				dirRight = false;
			}
	}
	public void dir_right()
	{
		// This sends the block toward positive x until the edge check at 0 turns it around.
		dirRight = false;
	}
	public void dir_left()
	{
		dirRight = true;
	}
}
