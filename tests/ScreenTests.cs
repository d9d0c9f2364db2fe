/*
 * Starts the level select, help, game win and free cash scenes and checks where their buttons
 * lead. Static GameController fields are set before a scene starts, to give it a level, scores or
 * the menu flag. Current reports which carousel icon is shown, so that the tests can step the
 * carousel and wait a second for each move.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : PlayerTest {
	/// <summary>
	/// The shown icon is the GUITexture within 0.01 of (0.315, 0.19, 1) whose alpha is above 0.4.
	/// </summary>
	static string Current() {
		Vector3 at = new Vector3(.315f, .19f, 1);
		return Engine.Objects.First(o => o.guiTexture != null && (o.transform.position - at).magnitude < 0.01f && o.guiTexture.color.a > 0.4f).name;
	}

	[Fact]
	public void LevelSelectOpensTruckScreenForAnUnlockedLevel() {
		PlayerPrefs.SetInt("LEVELNO", 3);
		Player.Start("selectlevel");
		// With LEVELNO 3, seven locked-icon clones are made.
		Assert.Equal(7, Engine.Objects.Count(o => o.name == "icon_lock(Clone)"));
		Run("wait 2");
		Run("click farward_texture");
		Run("wait 1");
		Assert.Equal("icon_2_unlock", Current());
		Run("click icon_2_unlock");
		Assert.Equal(2, GameController.currentLevel);
		Assert.Equal("truckupgrade", Scene);
	}

	[Fact]
	public void LevelSelectCarouselBoundsLockedIconsAndHome() {
		PlayerPrefs.SetInt("LEVELNO", 3);
		Player.Start("selectlevel");
		Run("wait 2");
		Run("click back_texture");
		Run("wait 1");
		Assert.Equal("icon_1_unlock", Current());
		for (int i = 0; i < 11; i++) {
			Run("click farward_texture");
			Run("wait 1");
		}
		// Eleven forward clicks end on a locked icon, and a click at its place stays in
		// selectlevel.
		Assert.Equal("icon_lock(Clone)", Current());
		Run("click 595 329");
		Assert.Equal("selectlevel", Scene);
		Run("click homebtn_texture");
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void HelpFromMenuWaitsForTheSlidesElseGoesToLevelOne() {
		GameController.run_from_menu = true;
		Player.Start("help");
		// Coming from the menu, a tap before the slides finish is ignored; after six seconds, a
		// tap returns to the menu.
		Run("click 640 360");
		Assert.Equal("help", Scene);
		Run("wait 6");
		Run("click 640 360");
		Assert.Equal("menu", Scene);

		GameController.run_from_menu = false;
		Player.Start("help");
		Run("click 640 360");
		Assert.Equal("level1", Scene);
	}

	[Fact]
	public void GameWinAddsTheLevelScoreToTheTotal() {
		GameController.currentLevel = 4;
		GameController.TOTALSCORE = 1000;
		GameController.COINSCOLLECTED = 2500;
		Player.Start("gamewin");
		int level = int.Parse(Text("LevelScore"));
		Assert.InRange(level, 4100, 4499);
		// The level 4 score lies between 4100 and 4499 and is added to the preset total of 1000.
		Assert.Equal((1000 + level).ToString(), Text("TotalScore"));
		Assert.Equal("2500", Text("Coins"));
		Run("click moregames_lc");
		Assert.Contains(Application.opened, u => u.Contains("arcade-portal.example"));
		Run("click homebtn_texture");
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void FreeCashGivesEachBonusOncePerRun() {
		NewRun();
		GameController.COINSCOLLECTED = 100;
		Player.Start("freecash");
		Run("click icon_tgames");
		Assert.Contains(Application.opened, u => u.Contains("facebook.com"));
		Run("click icon2");
		Run("click icon3");
		Assert.Contains("market://details?id=com.calvivia.freeball3d2", Application.opened);
		Run("wait 4.8");
		// The bonuses arrive between 4.8 and 5.1 seconds: 100 plus 4500 gives 4600, which is also
		// saved.
		Assert.Equal("100", Text("Coins"));
		Run("wait 0.3");
		Assert.Equal("4600", Text("Coins"));
		Assert.Equal(4600, PlayerPrefs.GetInt("PLAYERMONEY"));

		Player.Start("freecash");
		Run("click icon_tgames");
		Run("click icon2");
		Run("click icon3");
		// Within the same run, the bonuses and links are not given again.
		Run("wait 6");
		Assert.Equal("4600", Text("Coins"));
		Assert.Empty(Application.opened);
		Run("click buycashbtn");
		Assert.Equal("buycash", Scene);
		Player.Start("freecash");
		Run("click homebtn_texture");
		Assert.Equal("menu", Scene);
	}
}
