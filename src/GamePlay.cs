/*
 * Runs one level of a parking game. Start freezes the vehicle and hides the panels, then a
 * countdown coroutine shows the HUD, applies the stored control scheme and releases the vehicle.
 * Progress and settings live in PlayerPrefs under the keys "Current Level", "Unlock Level",
 * "Control", "Tutorials", "SCORE" and "COINS", which this class reads and writes. The public
 * methods drive the outcome: parking_decrease counts parked spots down to completion,
 * Health_system fills the damage bar until the level fails, and time_up shows the time-up panel.
 * Pause and each outcome disable the stoppers, show a panel, set some_UI_active, freeze the
 * vehicle and its audio, and stop camera touch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EVP;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {
	public bl_SceneLoader loader;
	bool game_start= false;
	public GameObject health_bar;
	public GameObject MSG;
	public string SteerAxis = "Horizontal";
	public GameObject wheel_trans;
	public GameObject[] levels;
	public GameObject[] UI;

	level_num levelnumber;
	int count = 1;
	bool camera_changed = false;
	bool control_changed = false;
	/// <summary>
	/// Set while a modal panel is open. Update ignores Escape while it is true.
	/// </summary>
	public bool some_UI_active = false;
	public Text scorededuct;
	public Text score_gain;
	/// <summary>
	/// Set only by lc_bool, and only once all parking is done. When true, pause_time_pop_up skips
	/// the time-up panel.
	/// </summary>
	public bool lc = false;
	Text abc;
	VehicleStandardInput VSI;
	VehicleController VC;
	focus_on_target fot;
	timer t;
	/// <summary>
	/// Spots still to park. It is set by parkingleft and counted down by parking_decrease.
	/// </summary>
	int parking_left_ob;
	private float _doubleTapTimeD;
	Lights l;
	public Text waste;
	public Text waste1;
	/// <summary>
	/// While true, Double_Tap ignores every touch. Stop_game sets it, and the countdown end and
	/// Resume_game clear it.
	/// </summary>
	bool btn_touch =false;
	bool all_parking_done ;
	public bool parking_done = false;
	public GameObject Gear;
	public AudioSource main_camera_sound_off;
	public GameObject camera_ob;
	public AudioSource brake_sound;
	public AudioSource indicator_sound;
	public GameObject reverse_sound;
	public AudioSource reset_vehicle_sound;
	public AudioSource victory_sound;
	public GameObject smooth_camera_txt;
	public GameObject ln;
	public GameObject parking_parent;
	public AudioSource car_crash;
	bool light_on = false;
	bool touch_screen = false;
	/// <summary>
	/// Refreshed every frame in Update. It stays null until parking_parent has at least two
	/// children, and pause_time_pop_up calls it without a check.
	/// </summary>
	Parking park;
	GameObject Marks;
	bool animation_pause;
	GameObject[] stopper_1 ;
	GameObject[] stopper_2 ;
	private AD Ad;
	/// <summary>
	/// Latches true when the fail coroutine starts, so the level fails only once. Nothing here
	/// clears it.
	/// </summary>
	bool level_failed_started = false;

	void Start ()
	{
		Ad = GetComponent(typeof(AD)) as AD;
		some_UI_active = false;
		lc = false;
		touch_screen = false;
		all_parking_done = false;
		game_start = false;
		camera_changed = false;
		control_changed = false;
		parking_done = false;
		// Each reference is looked up once here and used for the rest of the level, so these
		// objects must already exist when Start runs.
		VSI = ((VehicleStandardInput) FindObjectOfType(typeof(VehicleStandardInput)));
		VC = ((VehicleController) FindObjectOfType(typeof(VehicleController)));
		t = ((timer) FindObjectOfType(typeof(timer)));
		l = ((Lights) FindObjectOfType(typeof(Lights)));
		fot = ((focus_on_target) FindObjectOfType(typeof(focus_on_target)));
		// The vehicle stays frozen through the countdown, and game_start_sprite unfreezes it at
		// the end.
		VC.transform.GetComponent <RigidbodyPause> ().pause = true;
		UI[7].transform.GetChild(1).GetChild(0).GetComponent <Text> ().text = ""+PlayerPrefs.GetInt ("COINS");
		// Hides the HUD and disables the controls before the countdown begins.
		Stop_game ();

		UI[0].SetActive(false);
		UI[1].SetActive(false);
		UI[2].SetActive(false);
		UI[3].SetActive(false);
		UI[4].SetActive(false);
		UI[5].SetActive(false);
		StartCoroutine (game_start_sprite ());
	}

	IEnumerator game_start_sprite(){
		// Shows UI[10]'s first three children for one second each, so the HUD appears after three
		// seconds.
		UI [10].transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (1f);
		UI [10].transform.GetChild (0).gameObject.SetActive (false);
		UI [10].transform.GetChild (1).gameObject.SetActive (true);
		yield return new WaitForSeconds (1f);
		UI [10].transform.GetChild (1).gameObject.SetActive (false);
		UI [10].transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds (1f);
		UI [10].transform.GetChild (2).gameObject.SetActive (false);

		UI[6].SetActive(true);
		UI[7].SetActive(true);
		UI[8].SetActive(true);
		UI[9].SetActive(true);
		// On level 1, for the first four starts, the tutorial UI[11] is shown and the controls
		// stay disabled. They are enabled by the first touch in Update or by disable_tutorial.
		// Tutorials goes up by one each time.
		if (PlayerPrefs.GetInt ("Current Level") == 1 && PlayerPrefs.GetInt ("Tutorials") < 4) {
			UI [11].SetActive (true);
			touch_screen = true;
			PlayerPrefs.SetInt ("Tutorials",PlayerPrefs.GetInt ("Tutorials")+1);
			print ("Cntrls");
		} else if (PlayerPrefs.GetInt ("Current Level") < 11 || PlayerPrefs.GetInt ("Current Level") > 15) {
			touch_screen = false;
			UI [6].transform.GetChild (0).GetChild (0).gameObject.GetComponent <Button>().interactable= true;
			UI [7].transform.GetChild (8).gameObject.GetComponent <Button>().interactable= true;
			UI [6].transform.GetChild (1).gameObject.GetComponent <Button>().interactable= true;
			UI [6].transform.GetChild (2).gameObject.GetComponent <CanvasGroup>().blocksRaycasts = true;
			UI [7].transform.GetChild (0).gameObject.GetComponent <Button>().interactable= true;
		}

		// Each scheme 1, 2 or 3 enables one of UI[6]'s children 2 to 4 and the matching UI[12] to
		// UI[15] objects. An unsaved key reads as 0 and matches none, so the authored state is
		// kept.
		if (PlayerPrefs.GetInt ("Control") == 1) {
			UI [6].transform.GetChild (2).gameObject.SetActive (true);
			UI [6].transform.GetChild (3).gameObject.SetActive (false);
			UI [6].transform.GetChild (4).gameObject.SetActive (false);
			UI[12].gameObject.SetActive (true);
			UI[13].gameObject.SetActive (true);
			UI[14].gameObject.SetActive (false);
			UI[15].gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Control") == 2) {
			UI [6].transform.GetChild (2).gameObject.SetActive (false);
			UI [6].transform.GetChild (3).gameObject.SetActive (true);
			UI [6].transform.GetChild (4).gameObject.SetActive (false);
			UI[12].gameObject.SetActive (false);
			UI[13].gameObject.SetActive (false);
			UI[14].gameObject.SetActive (true);
			UI[15].gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Control") == 3) {
			UI [6].transform.GetChild (2).gameObject.SetActive (false);
			UI [6].transform.GetChild (3).gameObject.SetActive (false);
			UI [6].transform.GetChild (4).gameObject.SetActive (true);
			UI[12].gameObject.SetActive (false);
			UI[13].gameObject.SetActive (false);
			UI[14].gameObject.SetActive (false);
			UI[15].gameObject.SetActive (true);
		}
		// game_start lets FixedUpdate apply tilt steering, and clearing btn_touch re-enables the
		// double-tap headlights.
		game_start = true;
		btn_touch = false;
		VC.transform.GetComponent <RigidbodyPause> ().pause = false;

		// Requests an interstitial ahead of the ShowInterstitial calls made when the level pauses
		// or ends.
		Ad.RequestInterstitial  ();
	}

	/// <summary>
	/// Hides HUD panels UI[6] to UI[9] and the tutorial, and disables the main buttons. Turning off
	/// blocksRaycasts makes UI[6]'s child 2 ignore touches. The vehicle is not frozen here, so
	/// callers do that themselves.
	/// </summary>
	public void Stop_game()
	{

		btn_touch = true;
		UI [6].SetActive (false);
		UI [7].SetActive (false);
		UI [8].SetActive (false);
		UI [9].SetActive (false);
		UI [11].SetActive (false);
		UI [6].transform.GetChild(0).GetChild(0).gameObject.GetComponent<Button>().interactable = false;
		UI [6].transform.GetChild(1).gameObject.GetComponent<Button>().interactable = false;
		UI [6].transform.GetChild(2).gameObject.GetComponent <CanvasGroup>().blocksRaycasts = false;
		UI [7].transform.GetChild(0).gameObject.GetComponent<Button>().interactable = false;
	}

	/// <summary>
	/// Undoes Stop_game and closes the Escape panel UI[5] that Update opened, restoring camera
	/// sound and camera touch.
	/// </summary>
	public void Resume_game() {
		btn_touch = false;
		UI [6].SetActive (true);
		UI [7].SetActive (true);
		UI [8].SetActive (true);
		UI [9].SetActive (true);
		UI [6].transform.GetChild(0).GetChild(0).gameObject.GetComponent<Button>().interactable = true;
		UI [6].transform.GetChild(1).gameObject.GetComponent<Button>().interactable = true;
		UI [6].transform.GetChild(2).gameObject.GetComponent <CanvasGroup>().blocksRaycasts = true;
		UI [7].transform.GetChild(0).gameObject.GetComponent<Button>().interactable = true;
		UI [5].SetActive (false);
		main_camera_sound_off.enabled =true;
		camera_ob.GetComponent <SmoothCameraOrbit> ().notIgnoreTouch ();
	}
	/// <summary>
	/// Enables the same control set as the non-tutorial branch of game_start_sprite, which includes
	/// UI[7]'s child 8.
	/// </summary>
	public void disable_tutorial(){
		UI [11].SetActive (false);
		UI [6].transform.GetChild(0).GetChild(0).gameObject.GetComponent<Button>().interactable = true;
		UI [7].transform.GetChild(8).gameObject.GetComponent <Button>().interactable= true;
		UI [6].transform.GetChild(1).gameObject.GetComponent <Button>().interactable= true;
		UI [6].transform.GetChild(2).gameObject.GetComponent <CanvasGroup>().blocksRaycasts = true;
		UI [7].transform.GetChild(0).gameObject.GetComponent <Button>().interactable= true;
	}

	void Update () {
		
		// Runs before the other checks, every frame.
		Double_Tap ();
		// touch_screen is never cleared here, so during the tutorial this repeats on every frame
		// that has a touch.
		if (PlayerPrefs.GetInt ("Current Level") == 1 && PlayerPrefs.GetInt ("Tutorials")<4 && touch_screen) {
			if (Input.touchCount > 0) {
				print ("Entered in Touch Mode");
				UI [11].SetActive (false);
				UI [6].transform.GetChild (0).GetChild (0).gameObject.GetComponent <Button> ().interactable = true;
				UI [7].transform.GetChild (8).gameObject.GetComponent <Button> ().interactable = true;
				UI [6].transform.GetChild (1).gameObject.GetComponent <Button> ().interactable = true;
				UI [6].transform.GetChild (2).gameObject.GetComponent <CanvasGroup> ().blocksRaycasts = true;
				UI [7].transform.GetChild (0).gameObject.GetComponent <Button> ().interactable = true;
			}
		}
		// Catches the bar reaching full from any source. The flag keeps it to a single fail
		// coroutine.
		if (health_bar.GetComponent <Image> ().fillAmount == 1 && !level_failed_started) {
			StartCoroutine (level_failed_delay ());
		}

		 // In Unity the Android back button also reads as Escape. Once another panel has set
		 // some_UI_active, this branch is skipped.
		 if (Input.GetKey (KeyCode.Escape) && !some_UI_active) {

			UI [5].SetActive (true);
			main_camera_sound_off.enabled = false;
			camera_ob.GetComponent <SmoothCameraOrbit> ().IgnoreTouch ();
			Stop_game ();
		}

		// Path to the Parking component is child 1 of parking_parent, then that child's child 4.
		// It is re-read every frame, so it follows whichever object sits at index 1.
		if (parking_parent.transform.childCount > 1) {
			park = parking_parent.transform.GetChild (1).GetChild (4).GetComponent <Parking> ();
		}
	}

	public void btn_touch_true (){
		
		btn_touch = true;
	}
	public void btn_touch_false (){
		
		btn_touch = false;
	}

	/// <summary>
	/// Each touch that begins with a tapCount of 2 flips the headlights through Lights, and
	/// light_on records the state. Two such touches in one frame flip them twice, leaving the
	/// lights unchanged.
	/// </summary>
	public void Double_Tap()
	{
		if (!btn_touch) {
			for (int i = 0; i < Input.touchCount; i++) {
				if (Input.GetTouch (i).phase == TouchPhase.Began) {
					if (Input.GetTouch (i).tapCount == 2 && !btn_touch) {
						if (!light_on) {
							l.head_lights_on ();
							light_on = true;
						} else {
							l.head_lights_off ();
							light_on = false;
						}
					}
				}
			}
		}
	}
	void FixedUpdate()
	{
		// Tilt applies only in control scheme 2 after the countdown. Every other scheme zeroes
		// Tilt_steerAxis, so no tilt remains after switching schemes.
		if (PlayerPrefs.GetInt ("Control") == 2) {
			if (game_start) {
				Vector3 dir = Input.acceleration;
				VSI.Tilt_steerAxis = Mathf.Clamp (Input.GetAxis (SteerAxis), 1, -1) * dir.x;
			}

		} else {
			VSI.Tilt_steerAxis = 0;
		}
	}

	public void Retry()
	{
		// Current Level is left unchanged, so reloading the scene gives the same level.
		loader.LoadLevel("level");

	}
	public void Next()
	{
		loader.LoadLevel("level");
		// At level 20 nothing changes. For example, Current 7 and Unlock 7 both become 8, while
		// Current 3 and Unlock 9 become Current 4 with Unlock still 9.
		if (PlayerPrefs.GetInt ("Current Level") < 20){
			PlayerPrefs.SetInt ("Current Level", PlayerPrefs.GetInt ("Current Level")+1);
			if(PlayerPrefs.GetInt ("Current Level") > PlayerPrefs.GetInt ("Unlock Level"))
				{
				PlayerPrefs.SetInt ("Unlock Level", PlayerPrefs.GetInt ("Current Level"));
			}
		}		
	}
	public void Pause()
	{
		// Resume undoes each of these steps in the same set and passes true to data_receiving.
		Stoppers_animation_pause (true);
		UI [2].SetActive(true);
		VC.transform.GetComponent <RigidbodyPause> ().pause = true;
		VC.transform.GetComponent <VehicleAudio> ().enabled = false;
		t.data_receiving(false);
		UI [6].SetActive(false);
		UI [7].SetActive(false);
		main_camera_sound_off.enabled =false;
		some_UI_active = true;
		camera_ob.GetComponent <SmoothCameraOrbit> ().IgnoreTouch ();
		Ad.ShowInterstitial  ();
	}
	public void Time_(int a)
	{
	}

	public void parking_done_with_time (bool a){
		parking_done = a;
	}


	public void Resume() {
		Stoppers_animation_pause (false);
		UI[2].SetActive(false);
		t.data_receiving(true);
		VC.transform.GetComponent <RigidbodyPause>().pause = false;
		VC.transform.GetComponent <VehicleAudio> ().enabled = true;
		UI [6].SetActive(true);
		UI [7].SetActive(true);
		main_camera_sound_off.enabled =true;
		some_UI_active = false;
		camera_ob.GetComponent <SmoothCameraOrbit> ().notIgnoreTouch ();
		// A fresh interstitial is requested because Pause showed the previous one.
		Ad.RequestInterstitial  ();
	}
	public void quit_game()
	{
		Application.Quit();
	}

	public void Score()
	{
		// Writes the same "SCORE : n" text into every result panel, UI[0], UI[1], UI[3] and UI[4],
		// so whichever panel is open shows the current score.
		UI[0].transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "SCORE : " + PlayerPrefs.GetInt ("SCORE");
		UI[1].transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "SCORE : " + PlayerPrefs.GetInt ("SCORE");
		UI[3].transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "SCORE : " + PlayerPrefs.GetInt ("SCORE");
		UI[4].transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "SCORE : " + PlayerPrefs.GetInt ("SCORE");

	}
	public void Level(){
			loader.LoadLevel("Level Selection");
	}
	public void Menu()
	{
			loader.LoadLevel("Main Menu");

	}

	public void Controls_change(){
		// Both indicators are switched off before the scheme changes.
		l.left_indicator_off ();
		l.right_indicator_off ();
		// Cycles 1 to 2 to 3 and back to 1. An unsaved 0 steps up to 1, and anything above 3
		// resets to 1.
		if (PlayerPrefs.GetInt ("Control") < 3) {
			PlayerPrefs.SetInt ("Control", PlayerPrefs.GetInt ("Control") + 1);
		} else if (PlayerPrefs.GetInt ("Control") >= 3) {
			PlayerPrefs.SetInt ("Control",1);
		}
		print ("Control=" + PlayerPrefs.GetInt ("Control"));
		// Only UI[6]'s children 2 to 4 are swapped here, while UI[12] to UI[15] are set only in
		// game_start_sprite.
		if (PlayerPrefs.GetInt ("Control") == 1) {
			UI[6].transform.GetChild(2).gameObject.SetActive (true);
			UI[6].transform.GetChild(3).gameObject.SetActive (false);
			UI[6].transform.GetChild(4).gameObject.SetActive (false);		
		} else  if (PlayerPrefs.GetInt ("Control") == 2){
			UI[6].transform.GetChild(2).gameObject.SetActive (false);
			UI[6].transform.GetChild(3).gameObject.SetActive (true);
			UI[6].transform.GetChild(4).gameObject.SetActive (false);		
		} else if (PlayerPrefs.GetInt ("Control") == 3) {
			UI[6].transform.GetChild(2).gameObject.SetActive (false);
			UI[6].transform.GetChild(3).gameObject.SetActive (false);
			UI[6].transform.GetChild(4).gameObject.SetActive (true);		
		}
	}

	public void parkingleft(int a)
	{
		parking_left_ob = a;
	}

	/// <summary>
	/// For example, after parkingleft(3) the first two calls show 2 and then 1 and release the
	/// vehicle, and the third shows 0 and completes the level. A call past zero goes negative and
	/// never matches 0 again.
	/// </summary>
	public void parking_decrease ()
	{
		parking_left_ob --;
		if (parking_left_ob == 0)
		{
			UI[7].transform.GetChild(5).GetChild(0).GetComponent<Text>().text = "" + parking_left_ob;			
			// Must be set before level_completed, which does nothing unless all_parking_done is
			// true.
			all_parking_done = true;
			fot.gameover (all_parking_done);
			level_completed ();
			VSI.gameover (true);
		}
		else
		{
			UI[7].transform.GetChild(5).GetChild(0).GetComponent<Text>().text = "" + parking_left_ob;
			// After the vehicle controls are switched off, this switches them back on 1.5 seconds
			// later. fot's set_parking_active starts after 3 seconds and then repeats every 0.3
			// seconds.
			StartCoroutine (vehicle_control_allow_move_forword_backward ());
			fot.InvokeRepeating ("set_parking_active",3,.3f);
			VC.transform.GetComponent <RigidbodyPause> ().pause = false;
			VC.transform.GetComponent <VehicleAudio> ().enabled = true;
		}
	}

	IEnumerator vehicle_control_allow_move_forword_backward(){
		yield return new WaitForSeconds (1.5f);
		VSI.gameover (false);
	}
		
	public void time_up_invoking (){

	}

	public void time_up()
	{
		StartCoroutine (pause_time_pop_up ());
	}

	/// <summary>
	/// Waits half a second and skips the panel if lc is set, so a level already completed through
	/// lc_bool does not also show time-up.
	/// </summary>
	IEnumerator pause_time_pop_up(){
		yield return new WaitForSeconds (.5f);
		print ("lc" + lc);
		if (!lc) {
			// park must be set by this point, or this throws before the panel opens.
			park.times_up ();
			Stoppers_animation_pause (true);	
			main_camera_sound_off.enabled = false;
			UI [3].SetActive (true);
			camera_ob.GetComponent <SmoothCameraOrbit> ().IgnoreTouch ();
			some_UI_active = true;
			Stop_game ();	
			Score ();
			t.startime = false;

			VC.transform.GetComponent<RigidbodyPause> ().pause = true;
			VC.transform.GetComponent <VehicleAudio> ().enabled = false;
			Ad.ShowInterstitial  ();
		}
	}

	public void lc_bool()
	{
		if (all_parking_done) {
			lc = true;	
		}
	}

	public void level_completed()
	{
		if (all_parking_done ) {

			print (PlayerPrefs.GetInt ("Current Level"));
			// Level 20 goes to game_completed instead, which awards level times 200 coins, for
			// example 4000 at level 20. Other levels give +50 score and +200 coins.
			if (PlayerPrefs.GetInt ("Current Level") == 20 ) {
				game_completed ();		
			}
			else
			{
				print ("level completed");
				Stoppers_animation_pause (true);
				UI [0].SetActive (true);

					some_UI_active = true;
					Stop_game ();

					t.startime = false;

				PlayerPrefs.SetInt ("SCORE", PlayerPrefs.GetInt ("SCORE") + 50);
				PlayerPrefs.SetInt ("COINS", PlayerPrefs.GetInt ("COINS") + 200);
				Score ();
				VC.transform.GetComponent <RigidbodyPause> ().pause = true;
				VC.transform.GetComponent <VehicleAudio> ().enabled = false;
				main_camera_sound_off.enabled =false;
				camera_ob.GetComponent <SmoothCameraOrbit> ().IgnoreTouch ();
				// The HUD coin label is refreshed only on this branch.
				UI [7].transform.GetChild(1).GetChild(0).GetComponent <Text> ().text = ""+PlayerPrefs.GetInt ("COINS");
			}
				// Shown for both branches. game_completed itself shows no interstitial.
				Ad.ShowInterstitial  ();
		}
	}
	public void levelfailed()
	{
		Stoppers_animation_pause (true);
		UI[1].SetActive(true);
		some_UI_active = true;
		Stop_game();
		t.startime = false;
		Score ();
		VC.transform.GetComponent <RigidbodyPause> ().pause = true;
		VC.transform.GetComponent <VehicleAudio> ().enabled = false;
		camera_ob.GetComponent <SmoothCameraOrbit> ().IgnoreTouch ();
		main_camera_sound_off.enabled =false;
		Ad.ShowInterstitial  ();
	}
	public void game_completed()
	{
		Stoppers_animation_pause (true);
		main_camera_sound_off.enabled =false;
		UI[4].SetActive(true);
		some_UI_active = true;
		Stop_game();
		t.startime = false;

		PlayerPrefs.SetInt ("SCORE", PlayerPrefs.GetInt ("SCORE") + 50);
		PlayerPrefs.SetInt ("COINS", PlayerPrefs.GetInt ("COINS") + PlayerPrefs.GetInt ("Current Level") *200);
		Score ();
		camera_ob.GetComponent <SmoothCameraOrbit> ().IgnoreTouch ();
		VC.transform.GetComponent <RigidbodyPause> ().pause = true;
		VC.transform.GetComponent <VehicleAudio> ().enabled = false;
	}

	/// <summary>
	/// Each crash adds 0.35 to the bar: 0.35, 0.70, then 1.05, which Image clamps to 1. A full bar
	/// fails the level once, after one second.
	/// </summary>
	public void Health_system(){
		// A crash at a full bar only starts the fail coroutine, with no further fill or vibration.
		if (health_bar.GetComponent <Image> ().fillAmount == 1) {
			if (!level_failed_started)
				StartCoroutine (level_failed_delay ());
		} else {
			health_bar.GetComponent <Image> ().fillAmount += 0.35f;
			Handheld.Vibrate ();
		}
	}

	IEnumerator level_failed_delay(){
		// Set before the wait, so calls from Update or Health_system during the next second do not
		// start a second coroutine.
		level_failed_started = true;
		yield return new WaitForSeconds (1);
		levelfailed ();
	}
	#region Reverse Parking Camera and Other Related

	public void activate_sfc_script(){
		StartCoroutine (delay_01 ());
	}

	/// <summary>
	/// camera_change runs 0.05 seconds later, whereas Reverse_parking_txt_off calls it at once.
	/// </summary>
	IEnumerator delay_01(){
		yield return new WaitForSeconds (0.05f);
		camera_ob.GetComponent <SmoothFollowCSharp_> ().camera_change ();
	}

	public void reverse_parking_txt_on(){
		MSG.SetActive (true);
	}

	public void Reverse_parking_txt_off(){
		MSG.SetActive (false);
		camera_ob.GetComponent <SmoothFollowCSharp_> ().camera_change ();
		// Re-enables the same control set as disable_tutorial.
		UI [6].transform.GetChild(0).GetChild(0).gameObject.GetComponent<Button>().interactable = true;
		UI [7].transform.GetChild(8).gameObject.GetComponent <Button>().interactable= true;
		UI [6].transform.GetChild(1).gameObject.GetComponent <Button>().interactable= true;
		UI [6].transform.GetChild(2).gameObject.GetComponent <CanvasGroup>().blocksRaycasts = true;
		UI [7].transform.GetChild(0).gameObject.GetComponent <Button>().interactable= true;
	}
	#endregion
	#region Stoppers Animation pause and resume

	/// <summary>
	/// The parameter hides the field of the same name, so the field is never written.
	/// FindGameObjectsWithTag finds only active objects, and each tagged object must carry the
	/// matching Stopper or Stopper_2 component.
	/// </summary>
	public void Stoppers_animation_pause (bool animation_pause){
		if (animation_pause) {
			stopper_1 = GameObject.FindGameObjectsWithTag ("stopper_1");
			if (stopper_1.Length > 0) {
				for (int i = 0; i < stopper_1.Length; i++) {
					print ("stopper_1 : " + stopper_1.Length);
					stopper_1 [i].gameObject.GetComponent <Stopper> ().enabled = false;
				}
			} 
			stopper_2 = GameObject.FindGameObjectsWithTag ("stopper_2");
			if (stopper_2.Length > 0) {
				for (int i = 0; i < stopper_2.Length; i++) {
					print ("stopper_2 : " + stopper_2.Length);
					stopper_2 [i].gameObject.GetComponent <Stopper_2> ().enabled = false;
				}
			}
		} else {
			stopper_1 = GameObject.FindGameObjectsWithTag ("stopper_1");
			if (stopper_1.Length > 0) {
				for (int i = 0; i < stopper_1.Length; i++) {
					print ("stopper_1 : " + stopper_1.Length);
					stopper_1 [i].gameObject.GetComponent <Stopper> ().enabled = true;
				}
			} 
			stopper_2 = GameObject.FindGameObjectsWithTag ("stopper_2");
			if (stopper_2.Length > 0) {
				for (int i = 0; i < stopper_2.Length; i++) {
					print ("stopper_2 : " + stopper_2.Length);
					stopper_2 [i].gameObject.GetComponent <Stopper_2> ().enabled = true;
				}
			}
		}
	}

	#endregion
}
