/*
 * Starts the menu scene and checks its seeded prefs, its coin text, its link and scene buttons,
 * the fullscreen toggle and the scrolling backdrop with its turning wheels.
 */
using UnityEngine;
using Xunit;

public class MenuTests : PlayerTest {
	[Fact]
	public void MenuSeedsPrefsShowsCoinsAndPlayOpensLevelSelect() {
		PlayerPrefs.SetInt("PLAYERMONEY", 700);
		Player.Start("menu");
		Assert.Equal("false", PlayerPrefs.All()["NoAdsDone"]);
		Assert.Equal("0", PlayerPrefs.All()["Score"]);
		Assert.Equal("700", Text("Coins"));
		Run("wait 3");
		Run("click play_texture");
		Assert.Equal("selectlevel", Scene);
	}

	[Fact]
	public void HelpSettingsAndMoreGamesButtons() {
		Player.Start("menu");
		Run("wait 3");
		Run("click moregames_texture");
		Run("click gamesevrytimelogo");
		// Both buttons open a link to the same portal, so two links are counted.
		Assert.Equal(2, Application.opened.FindAll(u => u.Contains("arcade-portal.example")).Count);
		Run("click settings_texture");
		Assert.Equal("settings", Scene);

		Player.Start("menu");
		Run("wait 3");
		// run_from_menu is cleared first so that the test can see the help button set it.
		GameController.run_from_menu = false;
		Run("click helpbutton");
		Assert.Equal("help", Scene);
		Assert.True(GameController.run_from_menu);
	}

	[Fact]
	public void FullscreenToggleBackdropWrapAndWheels() {
		Player.Start("menu");
		Run("click fullscreen");
		Assert.True(Screen.fullScreen);
		Run("click windowed");
		Assert.False(Screen.fullScreen);

		Transform city = Find("city").transform;
		float x = city.position.x;
		Quaternion front = Find("wheel_front").transform.rotation, back = Find("wheel_back").transform.rotation;
		Player.Frames(1);
		// One frame moves the city 3 units to the left; placed at x -406, it wraps to -215.
		Assert.Equal(x - 3, city.position.x, 3);
		Assert.NotEqual(front, Find("wheel_front").transform.rotation);
		Assert.NotEqual(back, Find("wheel_back").transform.rotation);
		city.position = new Vector3(-406, 0, 50);
		Player.Frames(1);
		Assert.Equal(-215, city.position.x);
	}
}
