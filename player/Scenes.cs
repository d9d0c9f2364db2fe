// Builds, in code, each scene that the game loads: the objects that its scripts look up by name (GUI textures at
// scale zero, GUI texts), the scripts themselves, and the fields that the engine's inspector would set.
using UnityEngine;
using System.Collections.Generic;

public static class Scenes {
	public static void Build(string scene) {
		switch (scene) {
			case "promo": new GameObject("ImageLoader").AddComponent<ImageLoader>(); break;
			case "menu": Menu(); break;
			case "selectlevel": SelectLevel(); break;
			case "truckupgrade": TruckUpgrade(); break;
			case "help": Textures("loading", "help_01", "help_02", "help_03", "help_04", "help_05"); new GameObject("HelpScript").AddComponent<HelpScript>(); break;
			case "gamewin": GameWin(); break;
			case "freecash": FreeCash(); break;
			default:
				if (scene.StartsWith("level")) Level();
				break; // settings and buycash hold nothing
		}
	}

	static GameObject Texture(string name) {
		GameObject go = new GameObject(name);
		go.AddComponent<GUITexture>().texture = new Texture2D(name, new byte[0]);
		go.transform.localScale = Vector3.zero;
		return go;
	}

	static void Textures(params string[] names) {
		foreach (string name in names) Texture(name);
	}

	static void Texts(params string[] names) {
		foreach (string name in names) new GameObject(name).AddComponent<GUIText>();
	}

	// a logo that no script places
	static void Logo(string name) {
		GameObject logo = Texture(name);
		logo.guiTexture.pixelInset = new Rect(0, 0, 150, 80);
		logo.transform.position = new Vector3(0.15f, 0.88f, 1);
	}

	static GameObject Body(string name, Vector3 position, Vector3 size, bool kinematic) {
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.AddComponent<BoxCollider>().size = size;
		go.AddComponent<Rigidbody>().isKinematic = kinematic;
		return go;
	}

	static GameObject Part(string name, Transform parent, Vector3 offset) {
		GameObject go = new GameObject(name);
		go.transform.position = parent.position + offset;
		go.transform.parent = parent;
		return go;
	}

	static void Menu() {
		Textures("title", "play_texture", "moregames_texture", "helpbutton", "settings_texture", "buycashbtn", "moneybag");
		Logo("gamesevrytimelogo");
		Texts("Coins");
		GameObject city = new GameObject("city");
		city.transform.position = new Vector3(-215, 0, 50);
		city.AddComponent<MenuCityMoment>();
		GameObject wheel = new GameObject("wheel_front");
		wheel.AddComponent<menuwheelrotations>().speed = 6;
		new GameObject("wheel_back").AddComponent<WheelRotater>();
		JSwitchFS fs = new GameObject("fullscreen_switch").AddComponent<JSwitchFS>();
		fs.toFS = new Texture2D("fullscreen", new byte[0]);
		fs.toWin = new Texture2D("windowed", new byte[0]);
		new GameObject("MenuController").AddComponent<MenuController>();
	}

	static void SelectLevel() {
		Logo("gamesevrytimelogo");
		Textures("selectlevel_bg", "homebtn_texture", "moregames_texture", "farward_texture", "back_texture", "icon_lock");
		for (int i = 1; i <= 10; i++) Texture("icon_" + i + "_unlock");
		new GameObject("SelectLevelScript").AddComponent<SelectLevelScript>();
	}

	static void TruckUpgrade() {
		Textures("loading", "selecttruck_title", "farward_texture", "back_texture", "homebtn_texture", "store_texture",
			"selectbuttonbg", "selectbuttonbg2", "moneybag");
		Logo("elderialogo");
		Texts("statusbutton", "statusbutton2", "Coins");
		float[] xs = { -243.55f, -253.46f, -264.13f, -275.0219f, -285.3843f };
		GameObject cam = new GameObject("Main Camera");
		cam.transform.position = new Vector3(xs[0], 2, 24.03f);
		for (int i = 0; i < 5; i++) {
			GameObject truck = new GameObject("truck_" + (i + 1));
			truck.transform.position = new Vector3(xs[i], 1, 30);
			truck.AddComponent<BoxCollider>().size = new Vector3(3, 2, 6);
		}
		new GameObject("UpgradeController").AddComponent<UpgradeController>().cam = cam.AddComponent<Camera>();
	}

	static void GameWin() {
		Textures("gamewinpagebg", "lcCar", "moregames_lc", "homebtn_texture");
		Logo("gamesevrytimelogo");
		Texts("TotalScore", "LevelScore", "Coins");
		new GameObject("GameWinScript").AddComponent<GameWinScript>();
	}

	static void FreeCash() {
		Textures("pagebg", "icon_tgames", "icon2", "icon3", "text1", "text2", "text3", "homebtn_texture", "buycashbtn", "moneybag");
		Texts("Coins");
		new GameObject("FreeCashScript").AddComponent<FreeCashScript>();
	}

	// the road runs along +z: the truck waits after StartPoint with the cars and their hands behind it, coins,
	// checkpoints and a wall stand on the way to EndPoint, and path is the ground below
	static void Level() {
		Textures("cameraviews", "startdrive", "reset_begin", "pausebtn", "pauseblackbg", "pausebg", "replay_pause",
			"homebtn_pause", "moregames_pause", "close_texture", "PlayButton", "PlayButton2", "timerbg",
			"blackbg", "crashbg", "moregames_texture", "replaybtn",
			"blackbg2", "lcbg", "lcCar", "moregames_lc", "playnext", "homebtn_texture");
		Logo("elderialogo");
		Texts("timertext", "TotalScore", "LevelScore", "Coins");
		new GameObject("StartPoint").transform.position = Vector3.zero;
		new GameObject("EndPoint").transform.position = new Vector3(0, 0, 120);
		GameObject path = new GameObject("path");
		path.transform.position = new Vector3(0, -2, 50);
		path.AddComponent<BoxCollider>().size = new Vector3(30, 2, 160);

		GameObject truck = Body("TRUCK", new Vector3(0, 0, 10), new Vector3(3, 3, 10), false);
		truck.GetComponent<BoxCollider>().center = new Vector3(0, 1.5f, 0);
		truck.AddComponent<FixedJoint>();
		truck.AddComponent<TruckStarter>();
		BoxCollider bed = Part("tcolliders", truck.transform, Vector3.zero).AddComponent<BoxCollider>();
		bed.isTrigger = true;
		bed.center = new Vector3(0, 0.5f, 0);
		bed.size = new Vector3(3, 1, 10);
		RotateWheels wheels = truck.AddComponent<RotateWheels>();
		WheelCollider[] colliders = new WheelCollider[4];
		Transform[] meshes = new Transform[4];
		string[] corners = { "fl", "fr", "bl", "br" };
		for (int i = 0; i < 4; i++) {
			Vector3 at = new Vector3(i % 2 == 0 ? -1.5f : 1.5f, 0.5f, i < 2 ? 4 : -4);
			colliders[i] = Part("wheelcollider_" + corners[i], truck.transform, at).AddComponent<WheelCollider>();
			meshes[i] = Part("wheel_" + corners[i], truck.transform, at).transform;
		}
		wheels.flc = colliders[0]; wheels.frc = colliders[1]; wheels.blc = colliders[2]; wheels.brc = colliders[3];
		wheels.flw = meshes[0]; wheels.frw = meshes[1]; wheels.blw = meshes[2]; wheels.brw = meshes[3];
		GameObject spark = new GameObject("spark");
		spark.AddComponent<ParticleEmitter>();
		spark.SetActive(false);
		JCollide sparks = truck.AddComponent<JCollide>();
		sparks.prefab = spark;
		sparks.handleMe = truck.collider;

		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		cam.transform.position = truck.transform.position + new Vector3(25, 4, 0);
		cam.transform.rotation = Quaternion.Euler(0, -90, 0);
		cam.AddComponent<SmoothFollow>().target = truck.transform;

		GameController game = new GameObject("GameController").AddComponent<GameController>();
		game.gameObject.AddComponent<AudioSource>();
		game.preplaysound = new AudioClip("preplay", 30);
		game.playbg = new AudioClip("playbg", 60);
		game.crashsound = new AudioClip("crash", 2);
		game.levelcompletesound = new AudioClip("levelcomplete", 3);
		game.go_sound = new AudioClip("go", 1);
		game.time_to_complete = 60;
		string[] cars = { "REDCAR", "YELLOWCAR" };
		for (int i = 0; i < cars.Length; i++) {
			GameObject car = Body(cars[i], new Vector3(0, 1, -6 - 6 * i), new Vector3(2, 1.5f, 3), false);
			car.AddComponent<CarCollChecker>();
			GameObject hand = Body("hand_" + (i + 1), new Vector3(0, 6, -6 - 6 * i), Vector3.one, false);
			hand.AddComponent<HandDrag>().dragobj = car;
			game.CARS.Add(hand);
		}
		new GameObject("LEVELFAIL").AddComponent<LevelFailScript>();
		new GameObject("LEVELCOMPLETE").AddComponent<LevelCompleteScript>();

		for (int i = 1; i <= 3; i++) {
			GameObject coin = new GameObject("coin_" + i);
			coin.transform.position = new Vector3(0, 0.5f, 30 * i);
			coin.AddComponent<BoxCollider>().isTrigger = true;
			coin.AddComponent<CoinRotationAndCollect>();
		}
		PlayCoinSound coins = new GameObject("CoinSound").AddComponent<PlayCoinSound>();
		coins.gameObject.AddComponent<AudioSource>();
		coins.coinsound = new AudioClip("coin", 0.5f);
		new GameObject("ShareFact").AddComponent<ShareFactScript>();
		GameObject bird = new GameObject("bird");
		bird.AddComponent<AudioSource>();
		bird.AddComponent<JBird>().sounds = new[] { new AudioClip("bird_1", 2), new AudioClip("bird_2", 2) };

		JFinish finish = new GameObject("finish").AddComponent<JFinish>();
		finish.who = truck.rigidbody;
		for (int i = 0; i < 2; i++) {
			GameObject port = new GameObject("port_" + i);
			port.transform.position = new Vector3(0, 6, 25 + 45 * i);
			BoxCollider gate = port.AddComponent<BoxCollider>();
			gate.isTrigger = true;
			gate.size = new Vector3(10, 8, 1);
			JPort checkpoint = port.AddComponent<JPort>();
			checkpoint.finish = finish;
			checkpoint.nr = i;
		}
		Body("wall", new Vector3(0, 1.5f, 45), new Vector3(4, 3, 1), true).AddComponent<JCollateralDamage>();
	}
}
