/*
 * Tests drive the truck selection scene through the PlayerTest harness by seeding saved coins,
 * owned truck and chosen truck, starting the scene, issuing click and wait commands, then checking
 * labels, stored prefs, camera position and the loaded scene. Open must run first in each case,
 * because Next clicks a control of the started scene.
 */
using UnityEngine;
using Xunit;

public class TruckSelectTests : PlayerTest {
	/// <summary>
	/// The prefs and the static chosen truck are set before the scene starts, and the wait gives it
	/// time before any assert.
	/// </summary>
	void Open(int coins, int savedTruck, int chosen) {
		PlayerPrefs.SetInt("PLAYERMONEY", coins);
		PlayerPrefs.SetInt("SAVEDTRUCK", savedTruck);
		Upgrade.truckNo = chosen;
		Player.Start("truckupgrade");
		Run("wait 1.5");
	}

	void Next() {
		Run("click farward_texture");
		Run("wait 1");
	}

	[Fact]
	public void BuyTruckTwoThenChooseItOpensHelpOnFirstLevelOne() {
		GameController.currentLevel = 1;
		GameController.helprun = false;
		Open(50000, 0, 1);
		Next();
		Assert.Equal("BUY", Text("statusbutton"));
		Run("click truck_2");
		Assert.Equal("PURCHASED", Text("statusbutton"));
		// 50000 coins minus the 40000 price of truck 2 leaves 10000.
		Assert.Equal("10000", Text("Coins"));
		Assert.Equal(10000, PlayerPrefs.GetInt("PLAYERMONEY"));
		Assert.Equal(2, PlayerPrefs.GetInt("SAVEDTRUCK"));
		// A click on an owned truck chooses it, and level 1 with helprun false sends play to help.
		Run("click truck_2");
		Assert.Equal(2, Upgrade.truckNo);
		Assert.Equal("help", Scene);
	}

	[Fact]
	public void LabelsFollowChoiceOwnershipAndCoins() {
		Open(1000, 0, 1);
		Assert.Equal("FREE", Text("statusbutton2"));
		Assert.Equal("SELECTED", Text("statusbutton"));
		Next();
		Assert.Equal("$ 40000", Text("statusbutton2"));
		Assert.Equal("LOCKED", Text("statusbutton"));

		Open(1000, 2, 2);
		// Owned but not chosen reads AVAILABLE.
		Assert.Equal("AVAILABLE", Text("statusbutton"));
		Next();
		Assert.Equal("SELECTED", Text("statusbutton"));

		Open(1000, 2, 1);
		Next();
		Assert.Equal("AVAILABLE", Text("statusbutton"));
	}

	[Fact]
	public void NextAndBackStopAtTheEnds() {
		Open(0, 0, 1);
		Transform cam = Find("Main Camera").transform;
		// Six clicks try to run past the last truck; the camera and price must stay at the far
		// end.
		for (int i = 0; i < 6; i++) Next();
		Assert.Equal(-285.3843f, cam.position.x, 2);
		Assert.Equal("$ 650000", Text("statusbutton2"));
		for (int i = 0; i < 6; i++) {
			Run("click back_texture");
			Run("wait 1");
		}
		Assert.Equal(-243.55f, cam.position.x, 2);
		Assert.Equal("FREE", Text("statusbutton2"));
	}

	[Fact]
	public void TooFewCoinsBuysNothing() {
		// This is one coin below the 40000 price of truck 2.
		Open(39999, 0, 1);
		Next();
		Run("click truck_2");
		Assert.Equal("LOCKED", Text("statusbutton"));
		Assert.Equal(39999, PlayerPrefs.GetInt("PLAYERMONEY"));
		Assert.Equal(0, PlayerPrefs.GetInt("SAVEDTRUCK"));
		Assert.Equal("truckupgrade", Scene);
	}

	[Fact]
	public void ChoosingOutsideFirstLevelOneLoadsTheLevelAndHomeAndLogoWork() {
		GameController.currentLevel = 3;
		GameController.helprun = false;
		Open(0, 0, 2);
		Run("click truck_1");
		Assert.Equal(1, Upgrade.truckNo);
		Assert.Equal("level3", Scene);

		Open(0, 0, 1);
		Run("click elderialogo");
		Assert.Contains(Application.opened, u => u.Contains("arcade-portal.example"));
		Run("click homebtn_texture");
		Assert.Equal("menu", Scene);
	}
}
