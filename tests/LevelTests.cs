/*
 * Plays level scenes through the Player command runner and checks the results. A test starts a
 * level, drags hand_1 and hand_2 onto the truck, clicks startdrive and waits simulated time, then
 * checks positions, GUI texts, GameController's static flags, saved prefs and the scene that is
 * loaded. The order matters, because clicking startdrive before the cars are on the truck leaves
 * the drive off.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : PlayerTest {
	static GameController Game { get { return GameController.obj; } }

	/// <summary>
	/// Every load sets helprun again, since the static field outlives a scene; Load(3) starts the
	/// scene named level3.
	/// </summary>
	static void Load(int level) {
		GameController.helprun = true;
		Player.Start("level" + level);
	}

	static void LoadCars() {
		Run("drag hand_1 TRUCK");
		Run("drag hand_2 TRUCK");
	}

	static void Drive(int level) {
		Load(level);
		LoadCars();
		Run("click startdrive");
	}

	[Fact]
	public void CarsCarriedOntoTheTruckThenItDrives() {
		Load(1);
		Run("click startdrive");
		Assert.False(GameController.startdrive);
		LoadCars();
		Assert.Equal(Find("hand_1").transform.position, Find("REDCAR").transform.position);
		Assert.True(Find("REDCAR").transform.position.z > Find("StartPoint").transform.position.z);
		Quaternion wheel = Find("wheel_fl").transform.rotation;
		float startX = Find("startdrive").transform.position.x;
		Run("click startdrive");
		Assert.True(GameController.startdrive);
		Assert.Equal(2, SmoothFollow.obj.currentView);
		Run("wait 2");
		// The two waited seconds show on the countdown as 00:58, and by then the truck has passed
		// z 30.
		Assert.Equal("00:58", Text("timertext"));
		Assert.True(Find("TRUCK").transform.position.z > 30);
		Assert.NotEqual(wheel, Find("wheel_fl").transform.rotation);
		Assert.True(Find("startdrive").transform.position.x > startX);
		Assert.True(Find("reset_begin").transform.position.x < -0.04f);
		// After 1.1 more seconds the view falls back to 1, and each cameraviews click then steps
		// it to 2, 3 and 1.
		Run("wait 1.1");
		Assert.Equal(1, SmoothFollow.obj.currentView);
		int[] views = new int[3];
		for (int i = 0; i < 3; i++) {
			Run("click cameraviews");
			views[i] = SmoothFollow.obj.currentView;
		}
		Assert.Equal(new[] { 2, 3, 1 }, views);
	}

	[Fact]
	public void PauseCloseHomeReplayAndReset() {
		Load(2);
		Run("click pausebtn");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Find("pausebg").activeInHierarchy);
		Run("click close_texture");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.Null(Find("pausebg"));
		Run("click pausebtn");
		Run("click replay_pause");
		Assert.Equal("level2", Scene);
		Assert.Equal(1, Time.timeScale);
		Run("click pausebtn");
		Run("click homebtn_pause");
		Assert.Equal("menu", Scene);

		Load(2);
		Run("drag hand_1 TRUCK");
		Run("click reset_begin");
		Assert.Equal(-6, Find("hand_1").transform.position.z);
	}

	[Fact]
	public void EachCoinTheTruckPassesAdds500AndPlaysTheCoinSound() {
		PlayerPrefs.SetInt("PLAYERMONEY", 1000);
		Drive(1);
		Run("wait 1.2");
		// The seeded 1000 plus one coin of 500 gives 1500; five seconds later two more coins make
		// 2500.
		Assert.Equal(1500, GameController.COINSCOLLECTED);
		AudioSource sound = Find("CoinSound").audio;
		Assert.Equal("coin", sound.clip.name);
		Assert.True(sound.isPlaying);
		Run("wait 5");
		Assert.Equal(2500, GameController.COINSCOLLECTED);
	}

	[Fact]
	public void PassingEndPointShowsLevelCompleteOnceAndSaves() {
		Drive(3);
		Run("wait 8");
		Assert.True(Find("lcbg").activeInHierarchy);
		int level = int.Parse(Text("LevelScore"));
		// The level 3 score lies between 3100 and 3499, and with empty prefs the total equals it;
		// the prefs are checked only after one more second.
		Assert.InRange(level, 3100, 3499);
		Assert.Equal(level.ToString(), Text("TotalScore"));
		Assert.Equal("1500", Text("Coins"));
		Assert.Equal(4, GameController.currentLevel);
		Run("wait 1");
		Assert.Equal(4, PlayerPrefs.GetInt("LEVELNO"));
		Assert.Equal(1500, PlayerPrefs.GetInt("PLAYERMONEY"));
		Assert.Equal(level, PlayerPrefs.GetInt("CT_TOTALSCORE"));
		Run("click playnext");
		Assert.Equal("truckupgrade", Scene);

		Drive(3);
		Run("wait 9");
		Run("click homebtn_texture");
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void LevelTenLoadsGameWinAndLevelNineDoesNot() {
		// Completing level 9 stays in level9, while completing level 10 loads gamewin.
		Drive(9);
		Run("wait 9");
		Assert.Equal("level9", Scene);
		Drive(10);
		Run("wait 9");
		Assert.Equal("gamewin", Scene);
	}

	[Fact]
	public void CarOnPathFailsAfter70FramesAndReplays() {
		Load(5);
		// The world point (0, -2, 0) is turned into screen pixels through the main camera so that
		// the drag drops hand_1 there; the level fails at once, but crashbg appears only after 70
		// frames.
		Vector3 path = Camera.main.WorldToScreenPoint(new Vector3(0, -2, 0));
		Run("drag hand_1 " + (int)path.x + " " + (int)path.y);
		Assert.True(GameController.LEVELFAIL);
		Assert.Null(Find("crashbg"));
		Player.Frames(70);
		Assert.True(Find("crashbg").activeInHierarchy);
		Assert.Equal("crashbg", Find("crashbg").guiTexture.texture.name);
		Assert.Equal("crash", Script<AudioSource>("GameController").clip.name);
		Assert.True(Find("TRUCK").rigidbody.isKinematic);
		Run("click replaybtn");
		Assert.Equal("level5", Scene);
	}

	[Fact]
	public void TimeUpFailsWithTheTimeUpPictureAndNeverCompletes() {
		Drive(1);
		// A two-second limit makes time run out within the four waited seconds; moving the truck
		// on afterwards must not complete the level.
		Game.time_to_complete = 2;
		Run("wait 4");
		Assert.True(GameController.timeup);
		Assert.Equal("timeup", Find("crashbg").guiTexture.texture.name);
		Assert.Equal("00:00", Text("timertext"));
		Find("TRUCK").rigidbody.isKinematic = false;
		Find("TRUCK").transform.position = new Vector3(0, 0, 200);
		Run("wait 1");
		Assert.False(GameController.LEVELCOMPLETE);
		Assert.Null(Find("lcbg"));
	}

	[Fact]
	public void CheckpointsCountOnlyInOrder() {
		Drive(1);
		Run("wait 5");
		Assert.True(Script<JPort>("port_0").passed);
		Assert.True(Script<JPort>("port_1").passed);

		Load(1);
		// Swapping the numbers makes port_1 the one expected first, and then only port_1 counts as
		// passed.
		Script<JPort>("port_0").nr = 1;
		Script<JPort>("port_1").nr = 0;
		LoadCars();
		Run("click startdrive");
		Run("wait 5");
		Assert.False(Script<JPort>("port_0").passed);
		Assert.True(Script<JPort>("port_1").passed);
	}

	[Fact]
	public void WallCollapsesOnlyOnAFastHitAndSparksScaleWithTheStrike() {
		Drive(1);
		Run("wait 3");
		Assert.Null(Script<JCollateralDamage>("wall"));
		Assert.False(Find("wall").rigidbody.isKinematic);
		ParticleEmitter spark = Engine.Objects.Last(o => o.name == "spark(Clone)").particleEmitter;
		// 15 squared times 10 is 2250, compared to one decimal place.
		Assert.Equal(15 * 15 * 10f, spark.minEmission, 1);
		Assert.True(spark.emit);

		Load(1);
		// At speed 4 the hit is too slow, so the wall keeps its script and stays kinematic.
		Script<TruckStarter>("TRUCK").speed = 4;
		LoadCars();
		Run("click startdrive");
		Run("wait 8");
		Assert.NotNull(Script<JCollateralDamage>("wall"));
		Assert.True(Find("wall").rigidbody.isKinematic);
	}

	[Fact]
	public void BirdPlaysOneOfItsSoundsNowAndThen() {
		Load(1);
		AudioSource bird = Find("bird").audio;
		// Steps one frame at a time until the bird plays, and gives up after 20000 frames.
		int frames = 0;
		while (!bird.isPlaying && frames++ < 20000) Player.Frames(1);
		Assert.True(bird.isPlaying);
	}
}
