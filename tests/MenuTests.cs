/*
 * Checks the menu scenes: the defaults written on first launch, the scene changes made by the menu
 * buttons, the sound switch, the exit warnings, and the level and vehicle selection screens with
 * car buying. Each test starts from Game.Fresh and reaches a scene by name through Game.Load.
 * Progress is kept in PlayerPrefs, so each test writes the keys a scene reads before loading it
 * and reads the stored keys back afterwards. A scene change is confirmed by running 0.04 s and
 * then finding a component that belongs to the new scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests
{
	public MenuTests() => Game.Fresh();

	[Fact]
	public void First_launch_writes_defaults_and_a_later_start_keeps_progress()
	{
		// On a fresh start, one frame with LoadScene should write the defaults: login flag True,
		// COINS 0, Sound 0, the level, tutorial and control keys 1, and every car unbought.
		new GameObject("menu", typeof(LoadScene));
		Host.Step(Game.Frame);
		Assert.Equal(("True", 0, 1, 1, 1, 1, 0), (PlayerPrefs.GetString("_isLoginOnce"), PlayerPrefs.GetInt("COINS"), PlayerPrefs.GetInt("Unlock Level"),
			PlayerPrefs.GetInt("Current Level"), PlayerPrefs.GetInt("Tutorials"), PlayerPrefs.GetInt("Control"), PlayerPrefs.GetInt("Sound")));
		foreach (string car in new[] { "CarOnePurchased", "CarTwoPurchased", "CarThreePurchased" })
			Assert.Equal("No", PlayerPrefs.GetString(car));

		PlayerPrefs.SetInt("COINS", 500);
		PlayerPrefs.SetInt("Unlock Level", 4);
		// With the login flag already True, a second LoadScene must keep the changed progress.
		new GameObject("menu again", typeof(LoadScene));
		Host.Step(Game.Frame);
		Assert.Equal((500, 4), (PlayerPrefs.GetInt("COINS"), PlayerPrefs.GetInt("Unlock Level")));
	}

	[Fact]
	public void Main_menu_keeps_progress_on_a_later_load_and_reset_writes_the_defaults_again()
	{
		Game.Load("Main Menu");
		PlayerPrefs.SetInt("COINS", 700);
		PlayerPrefs.SetString("CarOnePurchased", "Yes");
		// Loading the menu again keeps the coins, while reset writes the defaults back and leaves
		// the login flag True.
		Game.Load("Main Menu");
		Assert.Equal(700, PlayerPrefs.GetInt("COINS"));

		Game.Find<LoadScene>().reset();
		Assert.Equal((0, "No", "True"), (PlayerPrefs.GetInt("COINS"), PlayerPrefs.GetString("CarOnePurchased"), PlayerPrefs.GetString("_isLoginOnce")));
	}

	[Fact]
	public void Navigation_buttons_load_their_scene_through_the_loader_with_the_button_sound()
	{
		Game.Load("Main Menu");
		// Each button is paired with a component of the scene it should open, in the order vehicle
		// selection, main menu, level selection, level.
		var presses = new (Action<LoadScene> press, Type shows)[] {
			(l => l.Go_vehicle_selection(), typeof(GameController)), (l => l.Go_main_menu(), typeof(sound_controll)),
			(l => l.Go_level_selection(), typeof(level_num)), (l => l.Go_level(), typeof(GamePlay)) };
		foreach (var (press, shows) in presses)
		{
			var ls = Game.Find<LoadScene>();
			press(ls);
			Assert.True(ls.btn_on.isPlaying || ls.btn_off.isPlaying);
			Game.Run(0.04f);
			Assert.NotNull(Object.FindObjectOfType(shows));
		}

		var gp = Game.Find<GamePlay>();
		// Retry must load a fresh level, so a different GamePlay is found; Level then opens level
		// selection, and Menu opens the main menu.
		gp.Retry();
		Game.Run(0.04f);
		Assert.NotSame(gp, Game.Find<GamePlay>());
		Game.Find<GamePlay>().Level();
		Game.Run(0.04f);
		Assert.NotNull(Game.Find<level_num>());
		Game.Find<level_num>().set_CurrentLevel_1();
		Game.Load("level");
		Game.Find<GamePlay>().Menu();
		Game.Run(0.04f);
		Assert.NotNull(Game.Find<sound_controll>());
	}

	[Fact]
	public void More_games_opens_the_store_page()
	{
		Game.Load("Main Menu");
		Game.Find<LoadScene>().More_Games();
		Assert.StartsWith("https://play.google.com/store/apps/dev", Host.opened_url);
	}

	[Fact]
	public void Sound_off_pauses_audio_is_stored_and_silences_the_music_on_the_next_menu()
	{
		Game.Load("Main Menu");
		var sc = Game.Find<sound_controll>();
		// Sound off pauses the audio listener, swaps the on and off buttons and stores Sound as 1;
		// on the next load the music source is disabled.
		sc.sound_off();
		Assert.Equal((true, false, true, 1), (AudioListener.pause, sc.soundon_btn.activeSelf, sc.soundoff_btn.activeSelf, PlayerPrefs.GetInt("Sound")));

		Game.Load("Main Menu");
		Assert.False(Game.Named("music").GetComponent<AudioSource>().enabled);
		sc = Game.Find<sound_controll>();
		sc.sound_on();
		Assert.Equal((false, true, false, 0), (AudioListener.pause, sc.soundon_btn.activeSelf, sc.soundoff_btn.activeSelf, PlayerPrefs.GetInt("Sound")));
	}

	[Fact]
	public void Escape_shows_the_exit_warning_in_each_screen_and_cancel_or_exit_answer_it()
	{
		Game.Load("Main Menu");
		var menu = Game.Find<warning>();
		// The key is pressed, one frame runs, then it is released; the warning shows and main[0]
		// hides, Cancel reverses this, and Exit sets Host's quit request.
		Host.KeyDown(KeyCode.Escape);
		Host.Step(Game.Frame);
		Host.KeyUp(KeyCode.Escape);
		Assert.Equal((true, false), (menu.warning_panel.activeSelf, menu.main[0].activeSelf));
		menu.main_menu_Cancel();
		Assert.Equal((false, true), (menu.warning_panel.activeSelf, menu.main[0].activeSelf));
		menu.main_menu_Exit();
		Assert.True(Host.quit_asked);

		// The other two screens use objects named ui and warning_panel; their Exit leads back to
		// the main menu, identified by its sound_controll.
		foreach (string scene in new[] { "Vehicle Selection", "Level Selection" })
		{
			Game.Load(scene);
			var ui = Game.Named("ui");
			Host.KeyDown(KeyCode.Escape);
			Host.Step(Game.Frame);
			Host.KeyUp(KeyCode.Escape);
			var panel = Game.Named("warning_panel");
			Assert.Equal((true, false), (panel.activeSelf, ui.activeSelf));
			if (scene == "Level Selection") Game.Find<warning_for_level_selection>().level_selection_Cancel();
			else Game.Find<warning_for_vehicle_selection>().vehicle_selection_Cancel();
			Assert.Equal((false, true), (panel.activeSelf, ui.activeSelf));
			if (scene == "Level Selection") Game.Find<warning_for_level_selection>().level_selection_Exit();
			else Game.Find<warning_for_vehicle_selection>().vehicle_selection_Exit();
			Game.Run(0.04f);
			Assert.NotNull(Game.Find<sound_controll>());
		}
	}

	[Fact]
	public void Level_selection_labels_the_buttons_and_opens_only_the_unlocked_levels()
	{
		PlayerPrefs.SetString("_isLoginOnce", "True");
		// With three levels unlocked, the 20 buttons are labelled 1 to 20 and only the first three
		// are interactable.
		PlayerPrefs.SetInt("Unlock Level", 3);
		Game.Load("Level Selection");
		var ln = Game.Find<level_num>();
		for (int i = 0; i < 20; i++)
		{
			Assert.Equal("" + (i + 1), ln.levels[i].transform.GetChild(0).GetComponent<Text>().text);
			Assert.Equal(i < 3, ln.levels[i].GetComponent<Button>().interactable);
		}
		ln.set_CurrentLevel_17();
		Assert.Equal(17, PlayerPrefs.GetInt("Current Level"));
	}

	[Fact]
	public void Vehicle_selection_steps_between_cars_and_flies_the_camera_to_each()
	{
		PlayerPrefs.SetString("_isLoginOnce", "True");
		PlayerPrefs.SetInt("COINS", 1234);
		// A stored vehicle number of 5 comes back as 0 after loading, and the coin label shows
		// 1234.
		PlayerPrefs.SetInt("Vehicle Number", 5);
		Game.Load("Vehicle Selection");
		var gc = Game.Find<GameController>();
		Assert.Equal(("1234", 0), (gc.UI[3].GetComponent<Text>().text, PlayerPrefs.GetInt("Vehicle Number")));

		// Next moves to car 1, priced 2000: the previous button unlocks, the next button locks and
		// UI[4] appears; Prev reverses each of these, and car 0 reads FREE.
		gc.Next_btn();
		Assert.Equal((1, "2000", true, false, true), (PlayerPrefs.GetInt("Vehicle Number"), gc.UI[2].GetComponent<Text>().text,
			gc.UI[0].GetComponent<Button>().interactable, gc.UI[1].GetComponent<Button>().interactable, gc.UI[4].activeSelf));
		Game.Run(3);
		Assert.True((Camera.main.transform.position - gc.cam[1].position).magnitude < 0.01f);

		gc.Prev_btn();
		Assert.Equal((0, "FREE", false, true, false), (PlayerPrefs.GetInt("Vehicle Number"), gc.UI[2].GetComponent<Text>().text,
			gc.UI[0].GetComponent<Button>().interactable, gc.UI[1].GetComponent<Button>().interactable, gc.UI[4].activeSelf));
	}

	[Fact]
	public void Buying_car_one_needs_2000_coins_and_only_once()
	{
		PlayerPrefs.SetString("_isLoginOnce", "True");
		// 1999 coins is one short of the price, so the purchase is refused and nothing is stored.
		PlayerPrefs.SetInt("COINS", 1999);
		Game.Load("Vehicle Selection");
		var gc = Game.Find<GameController>();
		gc.Next_btn();
		gc.check_LockIcon();
		Assert.Equal(("You have insufficient coins", 1999), (gc.UI[7].GetComponent<Text>().text, PlayerPrefs.GetInt("COINS")));
		Assert.NotEqual("Yes", PlayerPrefs.GetString("CarOnePurchased"));

		PlayerPrefs.SetInt("COINS", 2000);
		// With exactly 2000 the purchase leaves 0 coins and hides UI[4]; a second attempt is
		// refused as already bought.
		gc.check_LockIcon();
		Assert.Equal((0, "Yes", false, "0"), (PlayerPrefs.GetInt("COINS"), PlayerPrefs.GetString("CarOnePurchased"), gc.UI[4].activeSelf, gc.UI[3].GetComponent<Text>().text));
		gc.check_LockIcon();
		Assert.Equal("You have already puchased this car", gc.UI[7].GetComponent<Text>().text);
	}
}
