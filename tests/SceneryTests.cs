/*
 * Checks scenery and presentation behaviour: camera modes and touch orbiting, the scrolling bay
 * arrow and pointer, the moving obstacles, traffic, the steering and wheel visuals, and
 * interstitial logging. Tests load a level through `Game.Play`, feed axes, touches and frames
 * through `Host`, and read transforms, components and console output.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests
{
	public SceneryTests() => Game.Fresh();

	/// <summary>
	/// Simulates a one-finger swipe of (+100, +20) pixels. The touch begins in one frame and moves
	/// in the next, keeping the same `fingerId` so both frames count as one drag.
	/// </summary>
	static void Drag()
	{
		Host.AddTouch(new Touch { position = new Vector2(800, 400), phase = TouchPhase.Began, fingerId = 1 });
		Host.Step(Game.Frame);
		Host.AddTouch(new Touch { position = new Vector2(900, 420), phase = TouchPhase.Moved, fingerId = 1 });
		Host.Step(Game.Frame);
	}

	[Fact]
	public void Orbit_camera_follows_the_car_and_a_drag_turns_it_unless_touch_is_ignored()
	{
		var gp = Game.Play(2);
		Transform camera = gp.camera_ob.transform, target = Game.Find<Health_System>().orbit_camera_target;
		Host.SetAxis("Vertical", 1);
		Game.Run(1);
		Vector3 offset = camera.position - target.position;
		// The orbit camera sits 8 units from its target. Its offset stays constant while following
		// and changes only when dragged.
		Assert.Equal(8, offset.magnitude, 3);
		Game.Run(0.5f);
		Assert.Equal(offset, camera.position - target.position);
		Drag();
		Assert.NotEqual(offset, camera.position - target.position);

		offset = camera.position - target.position;
		// While paused a drag leaves the camera alone, and after `Resume` it turns the camera
		// again.
		gp.Pause();
		Drag();
		Assert.Equal(offset, camera.position - target.position);
		gp.Resume();
		Drag();
		Assert.NotEqual(offset, camera.position - target.position);
	}

	[Fact]
	public void Camera_button_steps_through_three_follow_views_then_back_to_the_orbit()
	{
		var gp = Game.Play(2);
		var follow = gp.camera_ob.GetComponent<SmoothFollowCSharp_>();
		var orbit = gp.camera_ob.GetComponent<SmoothCameraOrbit>();
		// Each press moves the follow camera to the next target tag. A fourth press turns orbit
		// back on and shows a notice that has hidden itself 1 s later.
		foreach (string view in new[] { "cam1", "cam2", "cam3" })
		{
			gp.activate_sfc_script();
			Game.Run(0.1f);
			Assert.Equal((view, true, false), (follow.target.tag, follow.enabled, orbit.enabled));
		}
		gp.activate_sfc_script();
		Game.Run(0.1f);
		Assert.Equal((false, true, true, "Smooth Camera On"), (follow.enabled, orbit.enabled, gp.smooth_camera_txt.activeSelf, gp.smooth_camera_txt.GetComponent<Text>().text));
		Game.Run(1);
		Assert.False(gp.smooth_camera_txt.activeSelf);
	}

	[Fact]
	public void Reverse_levels_start_on_the_follow_camera_until_their_message_is_closed()
	{
		var gp = Game.Play(11);
		var follow = gp.camera_ob.GetComponent<SmoothFollowCSharp_>();
		var button = gp.UI[7].transform.GetChild(0).GetComponent<Button>();
		// Level 11 opens on the follow camera with its message shown and the panel-7 button
		// disabled. Closing the message targets cam1 and enables the button.
		Assert.Equal((true, false, true, false), (follow.enabled, gp.camera_ob.GetComponent<SmoothCameraOrbit>().enabled, gp.MSG.activeSelf, button.interactable));
		gp.Reverse_parking_txt_off();
		Assert.Equal((false, "cam1", true), (gp.MSG.activeSelf, follow.target.tag, button.interactable));
	}

	[Fact]
	public void Bay_arrow_scrolls_mirrored_on_reverse_levels_and_the_pointer_aims_at_the_bay_until_parked()
	{
		foreach (int level in new[] { 12, 1 })
		{
			Game.Fresh();
			var gp = Game.Play(level);
			var material = gp.parking_parent.transform.GetChild(1).GetChild(6).GetComponent<Renderer>().material;
			// The arrow scrolls at 0.5 texture units per second. Level 12 flips the texture's y
			// scale to -1 while level 1 keeps 1.
			Assert.Equal(Time.time * 0.5f, material.GetTextureOffset("_MainTex").y, 3);
			Assert.Equal(level == 12 ? -1 : 1, material.mainTextureScale.y);
		}
		var pointer = Game.Find<focus_on_target>().transform;
		Vector3 to_bay = (Game.Find<GamePlay>().parking_parent.transform.GetChild(1).position - pointer.position).normalized;
		// A dot product of 1 means the pointer faces the bay exactly.
		Assert.Equal(1, Vector3.Dot(pointer.forward, to_bay), 3);
		Game.Park(1, 2.2f);
		Game.Run(1);
		// After parking and one more second, the bay object at child 1 has been removed, leaving
		// only one child.
		Assert.Equal(1, Game.Find<GamePlay>().parking_parent.transform.childCount);
	}

	[Fact]
	public void Barrier_swings_with_waits_and_rises_when_the_car_touches_it()
	{
		Game.Play(1);
		var barrier = Game.Find<Stopper>().transform;
		Game.Run(3);
		// Raised at 89–90° after both 3 s and 6 s, the barrier is lowering by 7.5 s.
		Assert.InRange(barrier.localEulerAngles.z, 89, 90);
		Game.Run(3);
		Assert.InRange(barrier.localEulerAngles.z, 89, 90);
		Game.Run(1.5f);
		float lowering = barrier.localEulerAngles.z;
		Assert.InRange(lowering, 1, 89);
		// Reversing into the barrier for 2 s must raise its angle above where it was.
		Game.Park(-1, 2);
		Assert.True(barrier.localEulerAngles.z > lowering);
	}

	[Fact]
	public void Slider_moves_between_its_ends_and_its_sides_send_it_away_on_contact()
	{
		var gp = Game.Play(1);
		var slider = Game.Find<Stopper_2>().transform;
		// `max` starts below the range and `min` at its top end, so the first frames take over
		// both. Over 400 frames, x spans -1.5 to 0.
		float min = 0, max = -1;
		for (int i = 0; i < 400; i++, Host.Step(Game.Frame))
		{
			min = Math.Min(min, slider.localPosition.x);
			max = Math.Max(max, slider.localPosition.x);
		}
		Assert.InRange(min, -1.52f, -1.48f);
		Assert.InRange(max, -0.02f, 0.02f);

		// With the stoppers paused, x must not change over a whole second.
		gp.Stoppers_animation_pause(true);
		float x = slider.localPosition.x;
		Game.Run(1);
		Assert.Equal(x, slider.localPosition.x);
		gp.Stoppers_animation_pause(false);

		var car = Game.Find<VehicleController>().transform;
		// Touching one side pushes the slider up in x unless it already sits at the 0 end. The
		// other side pushes it down unless it sits at -1.5.
		Game.DriveUntil(-1, () => car.position.z < -11.8f);
		x = slider.localPosition.x;
		Host.Step(Game.Frame);
		Assert.True(slider.localPosition.x > x || x >= 0);
		Game.DriveUntil(-1, () => car.position.z < -17.8f);
		x = slider.localPosition.x;
		Host.Step(Game.Frame);
		Assert.True(slider.localPosition.x < x || x <= -1.5f);
	}

	[Fact]
	public void Traffic_spawns_and_the_steering_wheel_and_wheels_follow_the_car()
	{
		Game.Play(2);
		var ai = Game.Find<instantiate_AI>();
		Assert.Equal(ai.position[0].position, Game.Named("AI_car").transform.position);

		Host.SetAxis("Horizontal", 1);
		Host.Step(Game.Frame);
		Host.Step(Game.Frame);
		// A full right input held for two frames turns the steering wheel to 150°.
		Assert.Equal(150, Game.Find<VehicleVisuals>().steeringWheel.localEulerAngles.z, 2);

		var wheels = Game.Find<myWheelRotation>();
		// A 30° x rotation on the target wheel appears on the visual wheel as y = 30, with z held
		// at 270.
		wheels.TargetRotation.transform.GetChild(2).localRotation = Quaternion.Euler(30, 0, 0);
		Host.Step(Game.Frame);
		Vector3 angles = wheels.wheels.transform.GetChild(2).localEulerAngles;
		Assert.Equal((0, 30, 270), ((int)Math.Round(angles.x), (int)Math.Round(angles.y), (int)Math.Round(angles.z)));
	}

	[Fact]
	public void Interstitials_load_when_play_starts_and_on_resume_and_show_at_pause_and_results()
	{
		var log = new StringWriter();
		var console = Console.Out;
		Console.SetOut(log);
		try
		{
			var gp = Game.Play(1);
			gp.Pause();
			gp.Pause();
			gp.Resume();
			Game.Park(1, 2.2f);
		}
		finally
		{
			Console.SetOut(console);
		}
		// Across start, a double pause, resume and completion, "ad: interstitial" must be logged
		// exactly twice. The `finally` block restores the console even when a step throws.
		Assert.Equal(2, Regex.Matches(log.ToString(), "ad: interstitial").Count);
	}
}
