/*
 * Turns this object every frame toward the second child of arrow until gameover receives true.
 */
using UnityEngine;

public class focus_on_target : MonoBehaviour {
	private bool game_over;
	public GameObject arrow;
	// Use this for initialization
	void Start () {

	}
    /// <summary>
    /// Passing false resumes tracking.
    /// </summary>
    public void gameover(bool a)
    {
		game_over = a;
    }

    // Update is called once per frame
    void Update ()
	{
		focus_on_target_ ();
	}
	public void focus_on_target_()
	{
		if (game_over == false) {

			this.transform.LookAt (arrow.transform.GetChild (1).transform);
		}
	}
	/// <summary>
	/// This activates the same child as the look target, but only before the game is over.
	/// </summary>
	public void set_parking_active()
	{
		if (game_over == false)
        {
			arrow.transform.GetChild (1).gameObject.SetActive (true);

		}
	}
}
