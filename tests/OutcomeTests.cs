/*
 * Checks end-of-level outcomes: completing a bay, missing it, running out of time, crashing,
 * falling into the pit and pausing. Each test drives the scene through `Game` and `Host`, then
 * reads the resulting state from `GamePlay.UI` panels, `PlayerPrefs` keys and
 * `RigidbodyPause.pause`. The panels used are 0 for completion, 1 for failure, 2 for pause, 3 for
 * time-up, 4 after the final level, and 5/6 for the escape flow.
 */
using System;
using System.IO;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OutcomeTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so every test starts from `Game.Fresh()`.
	/// </summary>
	public OutcomeTests() => Game.Fresh();

	/// <summary>
	/// Reads the score label found at child path 2/3/0 under the given panel.
	/// </summary>
	static string Score(GamePlay gp, int panel) => gp.UI[panel].transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text;

	[Fact]
	public void Stopping_inside_the_bay_completes_the_level()
	{
		PlayerPrefs.SetInt("COINS", 100);
		var gp = Game.Play(1);
		var floor = gp.parking_parent.transform.GetChild(1).GetChild(6).gameObject;
		var parking = gp.parking_parent.transform.GetChild(1).GetChild(4).GetComponent<Parking>();
		Game.Park(1, 2.2f);
		Assert.Same(parking.mats[1], floor.GetComponent<Renderer>().material);
		Assert.True(gp.victory_sound.isPlaying);
		// COINS goes from 100 to 300, so completing level 1 adds 200; panel 7 then shows the new
		// total.
		Assert.Equal((true, "SCORE : 50", 300, "300", "0"), (gp.UI[0].activeSelf, Score(gp, 0), PlayerPrefs.GetInt("COINS"),
			gp.UI[7].transform.GetChild(1).GetChild(0).GetComponent<Text>().text, gp.UI[7].transform.GetChild(5).GetChild(0).GetComponent<Text>().text));
		Assert.True(Game.Find<RigidbodyPause>().pause);
	}

	/// <summary>
	/// Resets the game itself because one test calls it several times. It returns whether the
	/// completion panel came up.
	/// </summary>
	static bool Parks(int level, float axis, float seconds, Action<GamePlay> before = null)
	{
		Game.Fresh();
		var gp = Game.Play(level);
		before?.Invoke(gp);
		Game.Park(axis, seconds);
		return gp.UI[0].activeSelf;
	}

	[Fact]
	public void Parking_needs_a_stop_inside_the_lines_in_time_and_on_reverse_levels_backwards()
	{
		// Driving forward for 2.2 s stops in the bay, while 2.4 s overshoots it.
		Assert.False(Parks(1, 1, 2.4f));
		// Calling `times_up` first blocks completion, even though the stop lands in the bay.
		Assert.False(Parks(1, 1, 2.2f, gp => gp.parking_parent.transform.GetChild(1).GetChild(4).GetComponent<Parking>().times_up()));
		Assert.True(Parks(11, -1, 2.2f));
		// On reverse level 11, driving forward with the car unrotated does not complete the level.
		Assert.False(Parks(11, 1, 2.2f, gp => Game.Find<VehicleController>().transform.rotation = Quaternion.identity));
		// On level 1, a car turned 180° completes the level while reversing.
		Assert.True(Parks(1, -1, 2.2f, gp => Game.Find<VehicleController>().transform.rotation = Quaternion.Euler(0, 180, 0)));

		// Rolling through the bay at more than 8.5 speed without stopping must not complete the
		// level.
		Game.Fresh();
		var coasting = Game.Play(1);
		Game.DriveUntil(1, () => Game.Find<VehicleController>().speed > 8.5f);
		Game.DriveUntil(0, () => Game.Find<VehicleController>().transform.position.z > 20 || coasting.UI[0].activeSelf);
		Assert.False(coasting.UI[0].activeSelf);
	}

	[Fact]
	public void Next_moves_on_one_level_and_unlocks_it()
	{
		var gp = Game.Play(1);
		Game.Park(1, 2.2f);
		gp.Next();
		// Lets the next level load, so the `GamePlay` found afterwards is a new instance.
		Game.Run(0.04f);
		Assert.Equal((2, 2), (PlayerPrefs.GetInt("Current Level"), PlayerPrefs.GetInt("Unlock Level")));
		Assert.NotSame(gp, Game.Find<GamePlay>());
	}

	[Fact]
	public void Next_never_lowers_the_unlock_nor_passes_level_20_which_ends_the_game()
	{
		var gp = Game.Play(3);
		// With unlock already at 7, finishing level 3 makes the current level 4 and leaves the
		// unlock at 7.
		PlayerPrefs.SetInt("Unlock Level", 7);
		gp.Next();
		Assert.Equal((4, 7), (PlayerPrefs.GetInt("Current Level"), PlayerPrefs.GetInt("Unlock Level")));

		Game.Fresh();
		PlayerPrefs.SetInt("COINS", 100);
		gp = Game.Play(20);
		Game.Park(1, 2.2f);
		// Level 20 shows panel 4 instead of the completion panel, and adds 4000 coins (100 →
		// 4100).
		Assert.Equal((false, true, 4100), (gp.UI[0].activeSelf, gp.UI[4].activeSelf, PlayerPrefs.GetInt("COINS")));
		gp.Next();
		Assert.Equal((20, 20), (PlayerPrefs.GetInt("Current Level"), PlayerPrefs.GetInt("Unlock Level")));
	}

	[Fact]
	public void Time_up_shows_its_panel_half_a_second_after_the_timer_ends()
	{
		var gp = Game.Play(1);
		var label = Game.Named("timer").GetComponent<Text>();
		Assert.Equal(" 26", label.text);
		// The label starts at " 26" and reads " 0" after 26.9 s. The panel is still hidden at 27.0
		// s and visible by 27.5 s.
		Game.Run(26.9f);
		Assert.Equal(" 0", label.text);
		Game.Run(0.1f);
		Assert.False(gp.UI[3].activeSelf);
		Game.Run(0.5f);
		Assert.Equal((true, "SCORE : 0", true), (gp.UI[3].activeSelf, Score(gp, 3), Game.Find<RigidbodyPause>().pause));
	}

	[Fact]
	public void Time_up_panel_is_skipped_when_the_level_completes_in_the_last_half_second()
	{
		var gp = Game.Play(1);
		Host.SetAxis("Vertical", 1);
		Game.Run(2.2f);
		// `timeLeft` is set on the type, so this shortens the running countdown to 0.6 s just
		// before the car stops.
		timer.timeLeft = 0.6f;
		Game.Park(0, 0, 1.5f);
		Assert.Equal((true, false), (gp.UI[0].activeSelf, gp.UI[3].activeSelf));
	}

	[Fact]
	public void Three_crashes_fill_the_health_bar_and_fail_the_level_a_second_later()
	{
		var gp = Game.Play(1);
		var bar = gp.health_bar.GetComponent<Image>();
		var car = Game.Find<VehicleController>().transform;
		Game.DriveUntil(-1, () => bar.fillAmount > 0);
		// Each crash adds 0.35 to the fill and one vibration; the third crash clamps the fill to 1
		// instead of 1.05.
		Assert.Equal((0.35f, 1), (bar.fillAmount, Host.vibrations));
		// Backs off, then drives forward into a second obstacle, moves past it, and reverses into
		// a third.
		Game.DriveUntil(-1, () => car.position.z < -9);
		Game.DriveUntil(1, () => bar.fillAmount > 0.35f);
		Game.DriveUntil(1, () => car.position.z > -2);
		Game.DriveUntil(-1, () => bar.fillAmount > 0.7f);
		Assert.Equal((1f, 3), (bar.fillAmount, Host.vibrations));
		Game.Run(0.9f);
		Assert.False(gp.UI[1].activeSelf);
		Game.Run(0.2f);
		Assert.Equal((true, "SCORE : 0", true), (gp.UI[1].activeSelf, Score(gp, 1), Game.Find<RigidbodyPause>().pause));
		// Captures console output for one second after the failure panel and checks that nothing
		// logs "stopper_1".
		var console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		Game.Run(1);
		Console.SetOut(console);
		Assert.DoesNotContain("stopper_1", log.ToString());
	}

	[Fact]
	public void Driving_into_the_pit_fails_the_level_at_once()
	{
		var gp = Game.Play(1);
		Game.DriveUntil(-1, () => gp.UI[1].activeSelf);
		Assert.True(gp.UI[1].activeSelf);
		// The failure is expected while the car is still between z = -30 and -23.
		Assert.InRange(Game.Find<VehicleController>().transform.position.z, -30, -23);
	}

	[Fact]
	public void Pause_holds_everything_until_resume_and_escape_opens_the_exit_panel()
	{
		var gp = Game.Play(1);
		var stopper = Game.Find<Stopper>();
		gp.Pause();
		Assert.Equal((true, true, false, false), (gp.UI[2].activeSelf, Game.Find<RigidbodyPause>().pause, Game.Find<timer>().startime, stopper.enabled));
		gp.Resume();
		Assert.Equal((false, false, true, true), (gp.UI[2].activeSelf, Game.Find<RigidbodyPause>().pause, Game.Find<timer>().startime, stopper.enabled));

		// Holds Escape for exactly one frame, so a single key press is handled.
		Host.KeyDown(KeyCode.Escape);
		Host.Step(Game.Frame);
		Host.KeyUp(KeyCode.Escape);
		Assert.Equal((true, false), (gp.UI[5].activeSelf, gp.UI[6].activeSelf));
		gp.Resume_game();
		Assert.Equal((false, true), (gp.UI[5].activeSelf, gp.UI[6].activeSelf));
		gp.quit_game();
		Assert.True(Host.quit_asked);
	}
}
