/*
 * Plays the level scene through Game's helpers and checks how the car, lights, HUD and control
 * modes respond to input. Input arrives either as Host's simulated axes, keys, touches and
 * acceleration, followed by stepped frames, or as direct calls to VehicleStandardInput's on-screen
 * button handlers with a null event argument. PlayerPrefs are written before a scene loads,
 * because the setup checks expect the level to pick them up while loading.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests
{
	/// <summary>
	/// xUnit makes a new instance for every test, so each test starts after Game.Fresh has
	/// registered the scenes and reset Host.
	/// </summary>
	public DrivingTests() => Game.Fresh();

	/// <summary>
	/// Reads the text under one child of the HUD at UI[7]; the assertions use child 2 for the
	/// level, 5 for the vehicle number, 6 for speed and 7 for gear.
	/// </summary>
	static string Label(GamePlay gp, int child) => gp.UI[7].transform.GetChild(child).GetChild(0).GetComponent<Text>().text;

	[Fact]
	public void Level_setup_places_the_chosen_car_props_bay_and_timer_of_the_level()
	{
		PlayerPrefs.SetInt("Vehicle Number", 1);
		PlayerPrefs.SetString("CarOnePurchased", "Yes");
		var gp = Game.Play(3);
		var pp = Game.Find<PLAYER_POSITION>();
		Assert.Equal((false, true), (pp.player[0].gameObject.activeSelf, pp.player[1].gameObject.activeSelf));
		// Level 3 selects index 2 of each per-level array: start position, props, parking spot and
		// level time.
		Assert.Equal(pp.position[2].position, pp.player[1].position);
		Assert.Equal(pp.props[2].transform.position, Game.Named("props_3").transform.position);
		var bay = gp.parking_parent.transform.GetChild(1);
		Assert.Equal(pp.parking_position[2].position, bay.position);
		Assert.Equal(Color.blue, bay.GetChild(6).GetComponent<Renderer>().material.color);
		Assert.Equal(("1", "L : 3"), (Label(gp, 5), Label(gp, 2)));
		// Load steps two 0.02 s frames and Play then runs 3.1 s, so about 3.14 s have passed,
		// which is why the timer should sit 3 to 3.2 s below the level's full time.
		Assert.InRange(timer.timeLeft, pp.level_time[2] - 3.2f, pp.level_time[2] - 3);
	}

	[Fact]
	public void Car_one_is_only_chosen_once_bought()
	{
		PlayerPrefs.SetInt("Vehicle Number", 1);
		PlayerPrefs.SetString("CarOnePurchased", "No");
		Game.Play(1);
		var pp = Game.Find<PLAYER_POSITION>();
		Assert.Equal((true, false), (pp.player[0].gameObject.activeSelf, pp.player[1].gameObject.activeSelf));
	}

	[Fact]
	public void Countdown_holds_the_car_and_hides_the_HUD_then_the_tutorial_waits_for_a_touch()
	{
		PlayerPrefs.SetInt("Current Level", 1);
		PlayerPrefs.SetInt("Tutorials", 1);
		PlayerPrefs.SetInt("Control", 2);
		Game.Load("level");
		var gp = Game.Find<GamePlay>();
		var pause = Game.Find<RigidbodyPause>();
		Game.Run(0.5f);
		// Run(1) sits in the loop's increment, so it runs after each pass's checks; the checks
		// fall at about 0.54, 1.54 and 2.54 s, and those after the loop at about 3.54 s.
		for (int i = 0; i < 3; i++, Game.Run(1))
		{
			for (int j = 0; j < 3; j++)
				Assert.Equal(i == j, gp.UI[10].transform.GetChild(j).gameObject.activeSelf);
			Assert.Equal((true, false, false), (pause.pause, gp.UI[6].activeSelf, gp.UI[7].activeSelf));
		}
		Assert.Equal((false, true, true, true, 2), (pause.pause, gp.UI[6].activeSelf, gp.UI[7].activeSelf, gp.UI[11].activeSelf, PlayerPrefs.GetInt("Tutorials")));
		// Mode n shows only child n + 1 of UI[6], so mode 2 shows child 3.
		Assert.Equal((false, true, false), (gp.UI[6].transform.GetChild(2).gameObject.activeSelf, gp.UI[6].transform.GetChild(3).gameObject.activeSelf, gp.UI[6].transform.GetChild(4).gameObject.activeSelf));
		Assert.False(gp.UI[7].transform.GetChild(0).GetComponent<Button>().interactable);

		Host.AddTouch(new Touch { position = new Vector2(600, 300), phase = TouchPhase.Began, tapCount = 1 });
		Host.Step(Game.Frame);
		Assert.Equal((false, true), (gp.UI[11].activeSelf, gp.UI[7].transform.GetChild(0).GetComponent<Button>().interactable));
	}

	[Fact]
	public void Axis_and_on_screen_buttons_drive_steer_and_brake_with_speed_and_gear_labels()
	{
		var gp = Game.Play(2);
		var car = Game.Find<VehicleController>();
		var vsi = Game.Find<VehicleStandardInput>();
		// One second of full throttle should give a speed near 4; the label truncates speed times
		// 15, so a speed of 4.2 reads SPEED : 63.
		Host.SetAxis("Vertical", 1);
		Game.Run(1);
		Assert.InRange(car.speed, 3.5f, 4.5f);
		Assert.Equal(("SPEED : " + (int)(car.speed * 15), "GEAR: 3"), (Label(gp, 6), Label(gp, 7)));

		Host.SetAxis("Vertical", 0);
		vsi._brake_on(null);
		Game.Run(1);
		Assert.Equal((0f, "N", true), (car.speed, Label(gp, 7), gp.brake_sound.isPlaying));
		vsi._brake_off(null);
		Assert.False(gp.brake_sound.isPlaying);

		// Throttle with right steer should put the heading between 1 and 90 degrees; two seconds
		// of left steer then carry it past zero, where it reads 270 to 360.
		vsi._forward_on(null);
		vsi._right_on(null);
		Game.Run(1);
		Assert.True(car.speed > 1);
		Assert.InRange(car.transform.eulerAngles.y, 1, 90);
		vsi._right_off(null);
		vsi._left_on(null);
		Game.Run(2);
		Assert.InRange(car.transform.eulerAngles.y, 270, 360);
	}

	[Fact]
	public void Gear_reset_key_and_game_over_change_what_the_inputs_do()
	{
		var gp = Game.Play(2);
		var car = Game.Find<VehicleController>();
		var vsi = Game.Find<VehicleStandardInput>();
		// One gear_system call selects reverse, so forward input gives a negative speed, a flipped
		// gear icon, both reverse sounds and the R label.
		vsi.gear_system();
		vsi._forward_on(null);
		Game.Run(1);
		Assert.True(car.speed < -1);
		Assert.Equal((-1f, true, true, "R"), (gp.Gear.transform.localScale.y, gp.Gear.GetComponent<AudioSource>().isPlaying, gp.reverse_sound.GetComponent<AudioSource>().isPlaying, Label(gp, 7)));

		vsi._forward_off(null);
		Host.KeyDown(KeyCode.Return);
		Host.Step(Game.Frame);
		Host.KeyUp(KeyCode.Return);
		Host.Step(Game.Frame);
		Assert.Equal(0f, car.speed);
		Assert.False(gp.reverse_sound.GetComponent<AudioSource>().isPlaying);

		vsi.gear_system();
		vsi.gameover(true);
		vsi._forward_on(null);
		Game.Run(1);
		Assert.Equal(0f, car.speed);
	}

	[Fact]
	public void Lights_follow_steering_handbrake_and_double_taps()
	{
		var gp = Game.Play(2);
		var lights = Game.Find<Lights>();
		// Gives one character per light in array order: 1 where the material's shader is named
		// FX/Flare, 0 otherwise.
		string Lit() => string.Concat(System.Array.ConvertAll(lights.lights, l => l.GetComponent<Renderer>().material.shader?.name == "FX/Flare" ? "1" : "0"));
		void Tap()
		{
			Host.AddTouch(new Touch { position = new Vector2(600, 300), phase = TouchPhase.Began, tapCount = 2 });
			Host.Step(Game.Frame);
		}
		Host.SetAxis("Horizontal", 0.5f);
		Host.Step(Game.Frame);
		Assert.Equal("0010", Lit());
		// The turn-light threshold lies between 0.05 and 0.5: 0.5 right lights index 2, 0.5 left
		// lights index 1, and Jump alone lights index 0.
		Host.SetAxis("Horizontal", 0.05f);
		Host.Step(Game.Frame);
		Assert.Equal("0000", Lit());
		Host.SetAxis("Horizontal", -0.5f);
		Host.Step(Game.Frame);
		Assert.Equal("0100", Lit());
		Host.SetAxis("Horizontal", 0.05f);
		Host.SetAxis("Jump", 1);
		Host.Step(Game.Frame);
		Assert.Equal("1000", Lit());
		Host.SetAxis("Jump", 0);
		// A double tap lights index 3; after btn_touch_true a tap changes nothing, and after
		// btn_touch_false a tap turns it off again.
		Tap();
		Assert.Equal("0001", Lit());
		gp.btn_touch_true();
		Tap();
		Assert.Equal("0001", Lit());
		gp.btn_touch_false();
		Tap();
		Assert.Equal("0000", Lit());

		Host.SetAxis("Horizontal", 0.5f);
		Host.Step(Game.Frame);
		gp.Controls_change();
		Assert.Equal("0000", Lit());
	}

	[Fact]
	public void Control_modes_cycle_and_tilt_or_the_touch_wheel_steer()
	{
		var gp = Game.Play(2);
		var car = Game.Find<VehicleController>();
		// From mode 1 the presses cycle 2, 3, then back to 1; a fourth press gives mode 2 (tilt)
		// and a fifth gives mode 3 (touch wheel).
		foreach (int mode in new[] { 2, 3, 1 })
		{
			gp.Controls_change();
			Assert.Equal(mode, PlayerPrefs.GetInt("Control"));
			for (int child = 2; child <= 4; child++)
				Assert.Equal(child == mode + 1, gp.UI[6].transform.GetChild(child).gameObject.activeSelf);
		}

		// In mode 2, a sideways acceleration of 0.5 sets the steer input to 0.5 within two frames.
		gp.Controls_change();
		Host.SetAcceleration(new Vector3(0.5f, 0, 0));
		Game.Run(0.04f);
		Assert.Equal(0.5f, car.steerInput, 3);

		gp.Controls_change();
		Host.SetAcceleration(Vector3.zero);
		Game.Run(0.04f);
		var orbit = gp.camera_ob.transform;
		// In mode 3, a 100-pixel drag to the right from the first touch turns the wheel to x 0.25
		// and steers by 0.25, and the wheel finger must not move the camera orbit.
		Host.AddTouch(new Touch { position = new Vector2(170, 230), phase = TouchPhase.Began });
		Host.Step(Game.Frame);
		Host.AddTouch(new Touch { position = new Vector2(270, 130), phase = TouchPhase.Moved });
		Host.Step(Game.Frame);
		Host.Step(Game.Frame);
		Assert.Equal(0.25f, gp.wheel_trans.transform.position.x, 3);
		Assert.Equal(0.25f, car.steerInput, 3);
		Vector3 view = orbit.position;
		Host.AddTouch(new Touch { position = new Vector2(270, 129), phase = TouchPhase.Moved });
		Host.Step(Game.Frame);
		Assert.Equal(view, orbit.position);
		float turned = gp.wheel_trans.transform.position.x;
		Host.AddTouch(new Touch { position = new Vector2(270, 129), phase = TouchPhase.Stationary });
		Host.AddTouch(new Touch { position = new Vector2(100, 100), phase = TouchPhase.Ended, fingerId = 1 });
		Host.Step(Game.Frame);
		Host.AddTouch(new Touch { position = new Vector2(270, 129), phase = TouchPhase.Stationary });
		Host.Step(Game.Frame);
		Assert.Equal(turned, gp.wheel_trans.transform.position.x);
		// These further moves must leave the wheel between 0.2 and its earlier turn.
		foreach (var (x, y) in new[] { (400, 129), (170, 30), (171, 30) })
		{
			Host.AddTouch(new Touch { position = new Vector2(x, y), phase = TouchPhase.Moved });
			Host.Step(Game.Frame);
		}
		Assert.InRange(gp.wheel_trans.transform.position.x, 0.2f, turned);

		// Releasing the wheel returns it and the steering to zero; a second finger dragging on the
		// right then turns the camera orbit.
		Host.AddTouch(new Touch { position = new Vector2(270, 129), phase = TouchPhase.Ended });
		Game.Run(1);
		Assert.Equal((0f, 0f), (gp.wheel_trans.transform.position.x, car.steerInput));
		Host.AddTouch(new Touch { position = new Vector2(800, 400), phase = TouchPhase.Began, fingerId = 1 });
		Host.Step(Game.Frame);
		Host.AddTouch(new Touch { position = new Vector2(900, 400), phase = TouchPhase.Moved, fingerId = 1 });
		Host.Step(Game.Frame);
		Assert.NotEqual(view, orbit.position);
	}
}
