using UnityEngine;
using Xunit;

public class MenuTests
{
	public MenuTests() => Game.Fresh();

	[Fact]
	public void First_launch_writes_defaults_and_a_later_start_keeps_progress()
	{
		new GameObject("menu", typeof(LoadScene));
		Host.Step(Game.Frame);
		Assert.Equal(("True", 0, 1, 1, 1, 1, 0), (PlayerPrefs.GetString("_isLoginOnce"), PlayerPrefs.GetInt("COINS"), PlayerPrefs.GetInt("Unlock Level"),
			PlayerPrefs.GetInt("Current Level"), PlayerPrefs.GetInt("Tutorials"), PlayerPrefs.GetInt("Control"), PlayerPrefs.GetInt("Sound")));
		foreach (string car in new[] { "CarOnePurchased", "CarTwoPurchased", "CarThreePurchased" })
			Assert.Equal("No", PlayerPrefs.GetString(car));

		PlayerPrefs.SetInt("COINS", 500);
		PlayerPrefs.SetInt("Unlock Level", 4);
		new GameObject("menu again", typeof(LoadScene));
		Host.Step(Game.Frame);
		Assert.Equal((500, 4), (PlayerPrefs.GetInt("COINS"), PlayerPrefs.GetInt("Unlock Level")));
	}
}
