/*
 * Builds each level's objects in code and wires the fields and button targets that a scene file
 * would otherwise hold. RegisterAll hands Host one builder per level name. Every builder calls
 * Persistent first, so the kept managers exist before anything else, then creates a UI root and
 * attaches the game's scripts. Venue builds the lane, ball and ten pins, then the in-game menu;
 * Fireworks and Scenery add per-venue parts chosen by comparing the level name. Later steps read
 * fields that earlier steps set, such as the camera, sky and pin set, so the build order matters.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part: builds each level's objects the way its scene would, wires the fields the
/// scene would set, and leaves the rest to the game's scripts. Art is blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// These exact strings are the registered level names, and Venue, Fireworks, VenueSetup and
	/// Scenery compare against them to pick each venue's parts. A renamed entry would quietly fall
	/// into VenueSetup's final else branch and get no Scenery match.
	/// </summary>
	public static readonly string[] Venues = {
		"Bowling_beach", "Bowling_garden", "Bowling_desert", "Bowling_space_violet",
		"Bowling_space_challenge", "Bowling_sky_island_rope", "Bowling_scific_big", "Bowling_undersea"
	};

	public static void RegisterAll()
	{
		// The main menu's builder is passed as a method group; the venues need a lambda because
		// each one must carry its own level name.
		Host.RegisterLevel("MainMenu", MainMenu);
		foreach (string venue in Venues) {
			// Each lambda captures this per-iteration copy, so every registered builder builds the
			// venue it was registered under rather than a shared loop value.
			string name = venue;
			Host.RegisterLevel(name, () => Venue(name));
		}
		Host.RegisterLevel("PinSetSelection", PinSetSelectionLevel);
	}

	// ---- small builders ----
	public static GameObject Obj(string name, GameObject parent, float x = 0f, float y = 0f, float z = 0f)
	{
		// The parent is set before localPosition, so x, y and z are offsets from the parent. For
		// example, Obj("grid", view, -0.4f, 0.4f) sits 0.4 left of and 0.4 above view. With a null
		// parent the object sits at the root and the offsets are world coordinates.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Hidden(string name, GameObject parent, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject go = Obj(name, parent, x, y, z);
		// The object is deactivated only after it is made, so callers can still add components and
		// children to it. Those children stay inactive with it until something activates it.
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// The handler is named as a string and sent by name when the button is tapped, so the compiler
	/// never checks it against the target's methods.
	/// </summary>
	static GameObject Button(GameObject parent, string name, MonoBehaviour target, string method)
	{
		GameObject go = Obj(name, parent);
		HostButton button = go.AddComponent<HostButton>();
		button.target = target;
		button.method = method;
		return go;
	}

	static UIToggle Toggle(GameObject parent, string name, MonoBehaviour target, string method, int group)
	{
		// UIToggle sits on the same object as HostButton, so HostButton.Tap finds it with
		// GetComponent and switches it before calling the handler. Group 0 toggles flip
		// independently. Toggles sharing a nonzero group act as one choice: tapping the one
		// already on does nothing, and tapping another switches the old one off and calls both
		// handlers.
		UIToggle toggle = Button(parent, name, target, method).AddComponent<UIToggle>();
		toggle.group = group;
		return toggle;
	}

	static UILabel Label(GameObject parent, string name, string text = "")
	{
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Gives the renderer `slots` materials, each a new Material named by the string. Pins use 3
	/// slots; everything else uses 1.
	/// </summary>
	static Renderer Blank(GameObject go, string material, int slots = 1)
	{
		Renderer r = go.AddComponent<Renderer>();
		Material[] mats = new Material[slots];
		for (int i = 0; i < slots; i++) mats[i] = new Material(material);
		r.materials = mats;
		return r;
	}

	static BoxCollider Box(GameObject go, float sx, float sy, float sz)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(sx, sy, sz);
		return box;
	}

	/// <summary>Layout markers named prefix + each screen ratio, each at its own x.</summary>
	static GameObject[] Markers(GameObject parent, string prefix)
	{
		// names and xs are paired by index and must stay the same length, because the loop runs
		// over names.Length. All markers sit at y 0.8. The array comes back in names order, so
		// callers read [0] as 3_4 through [5] as default_2_3.
		string[] names = { "3_4", "9_16", "10_16", "480_800", "600_1200", "default_2_3" };
		float[] xs = { 1.33f, 1.77f, 1.6f, 1.66f, 1.7f, 1.5f };
		GameObject[] markers = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) markers[i] = Obj(prefix + names[i], parent, xs[i], 0.8f);
		return markers;
	}

	// ---- what every level has: the kept managers, built once as a preload scene would ----
	public static void Persistent()
	{
		// Only Manager is looked for. The first level built creates all three roots; they survive
		// loads, so every later builder finds the Manager and returns, and the ball and pin
		// managers are never duplicated.
		if (Object.FindObjectOfType<Manager>() != null) return;
		GameObject manager = new GameObject("Manager");
		manager.AddComponent<Manager>();

		GameObject balls = new GameObject("BallManager");
		BallManager ballManager = balls.AddComponent<BallManager>();
		// The three names fix the size of both effect arrays, and the loop count 3 must match
		// them.
		ballManager.names = new string[] { "Classic", "Marble", "Fire" };
		ballManager.effects = new GameObject[3];
		ballManager.effects_display = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Each ball gets a hidden in-game object and a hidden display object, both with a
			// material named after the ball.
			ballManager.effects[i] = Hidden(ballManager.names[i] + " ball", balls);
			Blank(ballManager.effects[i], ballManager.names[i]);
			ballManager.effects_display[i] = Hidden(ballManager.names[i] + " display", balls);
			Blank(ballManager.effects_display[i], ballManager.names[i]);
		}
		// Only the third ball, "Fire", gets a particle emitter, as a child of its hidden effect
		// object.
		Obj("flames", ballManager.effects[2]).AddComponent<ParticleEmitter>();

		GameObject pins = new GameObject("PinManager");
		PinManager pinManager = pins.AddComponent<PinManager>();
		pinManager.names = new string[] { "White", "Gold", "Neon" };
		pinManager.mats = new Material[3];
		pinManager.colars = new Material[3];
		for (int i = 0; i < 3; i++) {
			// Each pin style gets two materials by index, one for the pin and one for its collar,
			// named after the style.
			pinManager.mats[i] = new Material(pinManager.names[i] + " pin");
			pinManager.colars[i] = new Material(pinManager.names[i] + " collar");
		}
		// An empty array rather than null, so code that loops over the effects simply finds none.
		pinManager.effects = new GameObject[0];

		// Only the three roots are marked, and their children survive level loads with them.
		Object.DontDestroyOnLoad(manager);
		Object.DontDestroyOnLoad(balls);
		Object.DontDestroyOnLoad(pins);
	}

	// ---- MainMenu ----
	static void MainMenu()
	{
		// Persistent runs before any menu script is attached, so the Manager already exists when
		// GameModeScript's Start reads its saved modes.
		Persistent();
		GameObject root = Obj("UI Root", null);
		MainMenuScript menu = root.AddComponent<MainMenuScript>();
		// This one blank texture is also handed to SocialScript, so both read the same image.
		menu.BP2_image = new Texture2D(256, 256);

		menu.mainMenuWindow = Obj("mainMenuWindow", root);
		// Every main-menu button targets MainMenuScript and names its handler; HostButton sends
		// that name when the button is tapped.
		Button(menu.mainMenuWindow, "GameModeButton", menu, "OnGameMode");
		Button(menu.mainMenuWindow, "PlayButton", menu, "OnSelectLocation");
		Button(menu.mainMenuWindow, "HighScoreButton", menu, "OnHighScore");
		Button(menu.mainMenuWindow, "HelpButton", menu, "OnHelp");
		Button(menu.mainMenuWindow, "AboutButton", menu, "OnAboutWindow");
		Button(menu.mainMenuWindow, "RateButton", menu, "OnRateItButton");
		Button(menu.mainMenuWindow, "LeaderboardButton", menu, "OnLeaderboardButton");
		Button(menu.mainMenuWindow, "AchievementButton", menu, "OnAchievementButton");

		menu.gameModeWindow = Obj("gameModeWindow", root);
		// The player-mode toggles share group 1 and the CPU levels share group 2, so one of each
		// can be on. HostButton calls the handler of the toggle switched off too, which is why
		// GameModeScript acts only when the toggle's value is true.
		GameModeScript mode = menu.gameModeWindow.AddComponent<GameModeScript>();
		mode.singleButton = Toggle(menu.gameModeWindow, "SingleToggle", mode, "OnSingleButton", 1);
		mode.twoPlayersButton = Toggle(menu.gameModeWindow, "TwoPlayersToggle", mode, "OnTwoPlayersButton", 1);
		mode.threePlayersButton = Toggle(menu.gameModeWindow, "ThreePlayersToggle", mode, "OnThreePlayersButton", 1);
		mode.fourPlayersButton = Toggle(menu.gameModeWindow, "FourPlayersToggle", mode, "OnFourPlayersButton", 1);
		mode.cpuButton = Toggle(menu.gameModeWindow, "CPUToggle", mode, "OnCPUButton", 1);
		mode.easyButton = Toggle(menu.gameModeWindow, "EasyToggle", mode, "OnEasyButton", 2);
		mode.challengingButton = Toggle(menu.gameModeWindow, "ChallengingToggle", mode, "OnChallengingButton", 2);
		mode.hardToWinButton = Toggle(menu.gameModeWindow, "HardToWinToggle", mode, "OnHardToWinButton", 2);
		// Next is a plain button that targets the menu, not GameModeScript, so leaving the window
		// is handled by the menu.
		Button(menu.gameModeWindow, "NextButton", menu, "OnNextFromGameMode");

		menu.selectLocationWindow = Obj("selectLocationWindow", root);
		// The location window's script gets a back-reference to the menu, wired here just as a
		// scene would wire it.
		menu.selectLocationWindow.AddComponent<LocationSelectionScript>().menuScript = menu;
		menu.scenesGroup = Obj("scenesGroup", menu.selectLocationWindow);
		// Each row holds the button name, the menu handler it calls, and the caption stored as
		// locName. GetLength(0) gives the 8 rows.
		string[,] locations = {
			{ "BeachButton", "OnIsland", "BEACH" }, { "GardenButton", "OnGarden", "GARDEN" },
			{ "DesertButton", "OnDesert", "DESERT" }, { "SpaceButton", "OnSpace", "SPACE" },
			{ "SpaceChallengeButton", "OnSpaceChallenge", "SPACE CHALLENGE" }, { "BridgeButton", "OnBridge", "BRIDGE" },
			{ "ScificButton", "OnScific", "SCIFIC" }, { "UnderseaButton", "OnUndersea", "UNDERSEA" }
		};
		for (int i = 0; i < locations.GetLength(0); i++) {
			GameObject item = Button(menu.scenesGroup, locations[i, 0], menu, locations[i, 1]);
			LocationItemSelection selection = item.AddComponent<LocationItemSelection>();
			selection.locName = locations[i, 2];
			// Each location's tick starts hidden, so no location looks selected until a script
			// shows a tick.
			selection.tickMark = Hidden("tick", item).transform;
		}
		// Both locks start hidden under the same group as the location buttons.
		menu.lock_scific = Hidden("lock_scific", menu.scenesGroup);
		menu.lock_undersea = Hidden("lock_undersea", menu.scenesGroup);
		Button(menu.selectLocationWindow, "BackButton", menu, "OnSelectLocationBack");

		menu.highScoreWindow = Obj("highScoreWindow", root);
		menu.helpWindow = Obj("helpWindow", root);
		menu.aboutWindow = Obj("aboutWindow", root);
		// SocialScript lives on the about window, and the Facebook and Twitter buttons target it
		// rather than the menu.
		SocialScript social = menu.aboutWindow.AddComponent<SocialScript>();
		social.BPimage = menu.BP2_image;
		Button(menu.aboutWindow, "FacebookButton", social, "OnFacebook");
		Button(menu.aboutWindow, "TwitterButton", social, "OnTwitter");
		menu.quitAppDlg = Obj("quitAppDlg", root);
		Button(menu.quitAppDlg, "YesButton", menu, "OnYesQuitDlg");
		Button(menu.quitAppDlg, "NoButton", menu, "OnNoQuitDlg");
		menu.shareWindow = Obj("shareWindow", root);
		menu.fullVersionDlg = Obj("fullVersionDlg", root);
		Button(menu.fullVersionDlg, "YesButton", menu, "OnYesFullVersionButton");
		Button(menu.fullVersionDlg, "NoButton", menu, "OnNoFullVersionButton");
		menu.loadingBanner = Obj("loadingBanner", root);
		Label(menu.loadingBanner, "LoadingLabel", "Loading...");
		menu.bannerAndPins = Obj("bannerAndPins", root);
		// The info button calls the same OnAboutWindow handler as the AboutButton inside
		// mainMenuWindow.
		menu.infoButton = Button(root, "InfoButton", menu, "OnAboutWindow");
		menu.shareButton = Button(root, "ShareButton", menu, "OnShareWindow");
		menu.moreGameButton = Button(root, "MoreGamesButton", menu, "OnMoreGames");
		menu.FPS = Obj("FPS", root);

		// The markers hang under their own unparented Anchors root, not under the UI root, so they
		// stay active whatever the menu shows.
		GameObject[] right = Markers(Obj("Anchors", null), "right_");
		menu.right_3_4 = right[0];
		menu.right_9_16 = right[1];
		menu.right_10_16 = right[2];
		menu.right_480_800 = right[3];
		menu.right_600_1200 = right[4];
		menu.right_default_2_3 = right[5];
	}

	// ---- the pin-set selection level ----
	static void PinSetSelectionLevel()
	{
		Persistent();
		GameObject root = Obj("UI Root", null);
		PinSetSelection selection = root.AddComponent<PinSetSelection>();
		selection.ballsView = BallGrid(root);
		// Both grids are built active; which one shows is left to PinSetSelection's handlers.
		selection.pinsView = PinGrid(root);
		Button(root, "BallsButton", selection, "OnBallsButton");
		Button(root, "PinsButton", selection, "OnPinsButton");
		Button(root, "BackButton", selection, "OnBackButton");
	}

	/// <summary>The ball grid: one cell a ball, each with its tick and its "ball display".</summary>
	static GameObject BallGrid(GameObject parent)
	{
		// The grid sits at (-0.4, 0.4) inside the view with 0.4 by 0.4 cells. The view carries the
		// adder script and the draggable camera.
		GameObject view = Obj("ballView", parent);
		AddBallToGrid adder = view.AddComponent<AddBallToGrid>();
		adder.grid = Obj("grid", view, -0.4f, 0.4f);
		adder.g = adder.grid.AddComponent<UIGrid>();
		adder.g.cellWidth = adder.g.cellHeight = 0.4f;
		adder.uiDraggableCamera = view.AddComponent<UIDraggableCamera>();
		for (int i = 0; i < 3; i++) {
			GameObject cell = Obj("ball_" + (i + 1), adder.grid);
			// The cell's HostButton has no target, so a tap only sends OnClick to the cell's own
			// scripts, which here means BallSelection.
			cell.AddComponent<HostButton>();
			cell.AddComponent<BallSelection>().tickMark = Obj("tick", cell).transform;
			// Each cell gets a tick child and a "ball display" child with a blank one-slot
			// material.
			Blank(Obj("ball display", cell), "blank");
		}
		return view;
	}

	/// <summary>
	/// Built the same way as the ball grid, but with pins_N cells, PinSelection, and a "pin" child
	/// carrying three material slots like a real pin.
	/// </summary>
	static GameObject PinGrid(GameObject parent)
	{
		GameObject view = Obj("pinView", parent);
		AddPinToGrid adder = view.AddComponent<AddPinToGrid>();
		adder.grid = Obj("grid", view, -0.4f, 0.4f);
		adder.g = adder.grid.AddComponent<UIGrid>();
		adder.g.cellWidth = adder.g.cellHeight = 0.4f;
		adder.uiDraggableCamera = view.AddComponent<UIDraggableCamera>();
		for (int i = 0; i < 3; i++) {
			GameObject cell = Obj("pins_" + (i + 1), adder.grid);
			cell.AddComponent<HostButton>();
			cell.AddComponent<PinSelection>().tickMark = Obj("tick", cell).transform;
			Blank(Obj("pin", cell), "blank", 3);
		}
		return view;
	}

	// ---- a venue ----
	static readonly float[,] PinSpots = {
		{ 0f, -60f }, { -0.6f, -61f }, { 0.6f, -61f }, { -1.2f, -62f }, { 0f, -62f },
		{ 1.2f, -62f }, { -1.8f, -63f }, { -0.6f, -63f }, { 0.6f, -63f }, { 1.8f, -63f }
	};

	static void Venue(string level)
	{
		Persistent();
		// Hidden and unparented, so the ball and firework objects placed under it stay inactive.
		GameObject prefabs = Hidden("Prefabs", null);

		GameObject player = Obj("Player", null);
		BowlingScript bowling = player.AddComponent<BowlingScript>();
		bowling.sky = Obj("Sky", null).AddComponent<TOD_Sky>();
		// Only the beach, desert and garden venues enable the noon and sunset switch.
		bowling.enableSunSunset = level == "Bowling_beach" || level == "Bowling_desert" || level == "Bowling_garden";
		bowling.noonSetup = Obj("noonSetup", null);
		// Noon starts active and sunset hidden.
		bowling.sunsetSetup = Hidden("sunsetSetup", null);
		bowling.HUD = Obj("HUD", null);
		bowling.FPS = Obj("FPS", null);

		// At (0, 2.5, 7), pitched down 15 degrees and turned 180 degrees about y, the camera faces
		// negative z, down the lane toward the pins at z -60 to -63.
		GameObject mainCamera = Obj("Main Camera", null, 0f, 2.5f, 7f);
		mainCamera.transform.rotation = Quaternion.Euler(15f, 180f, 0f);
		// The tag lets code find this camera by its "MainCamera" tag.
		mainCamera.tag = "MainCamera";
		bowling.mainCamera = mainCamera.AddComponent<Camera>();
		// The destination camera is hidden and shares the main camera's rotation but not its
		// position.
		GameObject destCamera = Hidden("Dest Camera", null);
		destCamera.transform.rotation = Quaternion.Euler(15f, 180f, 0f);
		bowling.destCamera = destCamera.AddComponent<Camera>();

		// Centred at z -30 with length 70, the lane runs from z 5 to -65, covering the launch base
		// at 0 and the back pins at -63. At y -0.1 with height 0.2, its top surface lies at y 0.
		GameObject lane = Obj("Alley", null, 0f, -0.1f, -30f);
		lane.tag = "Alley";
		Box(lane, 4f, 0.2f, 70f);
		GameObject launchBase = Obj("LaunchBase", null, 0f, 0f, 0f);
		Box(launchBase, 6f, 0.4f, 6f);
		bowling.lauchBase = launchBase.transform;
		bowling.startObject = Obj("StartPoint", null, 0f, 0.3f, 0f).transform;
		// The control limit line marks z -20, a third of the way from the start to the head pin.
		bowling.ControlLimitLine = Obj("ControlLimitLine", null, 0f, 0f, -20f).transform;

		// The ball is a child of the hidden Prefabs root, so it starts inactive; it gets a 7 kg
		// body, a box collider, a trail and a blank material.
		GameObject ball = Obj("Ball", prefabs);
		ball.AddComponent<BallScript>();
		ball.AddComponent<Rigidbody>().mass = 7f;
		Blank(ball, "ball");
		ball.AddComponent<TrailRenderer>();
		Box(ball, 0.5f, 0.5f, 0.5f);
		bowling.ballObject = ball.transform;
		// start_kinematic is set to true here.
		bowling.start_kinematic = true;

		bowling.bowlingSetGroup = Obj("BowlingSetGroup", null);
		GameObject set = Obj("BowlingSet", bowling.bowlingSetGroup);
		BowlingSetScript pins = set.AddComponent<BowlingSetScript>();
		pins.bowlingScript = bowling;
		pins.ballHit = new AudioClip();
		for (int i = 0; i < 10; i++) {
			// Row i of PinSpots gives pin i+1 its x and z. For example, pin_1 sits at (0, 0, -60)
			// and pin_5 at (0, 0, -62). Each row steps 1 further back and 0.6 to each side,
			// forming rows of 1, 2, 3 and 4 pins.
			GameObject pin = Obj("pin_" + (i + 1), set, PinSpots[i, 0], 0f, PinSpots[i, 1]);
			pin.tag = "BowlingPin";
			// Each pin points back at the set script, and its tag is "BowlingPin".
			pin.AddComponent<BowlingPinScript>().bowlingSet = pins;
			pin.AddComponent<Rigidbody>().mass = 1.5f;
			Blank(pin, "pin", 3);
			pin.AddComponent<TrailRenderer>();
			pin.AddComponent<AudioSource>();
			Box(pin, 0.3f, 1f, 0.3f);
			// The start positions keep each pin's x and z but raise y to 10. StartLocs is written
			// by index, not allocated here.
			pins.StartLocs[i] = new Vector3(PinSpots[i, 0], 10f, PinSpots[i, 1]);
		}
		bowling.bowlingSet = pins;

		// InGame reads bowling.mainCamera, and VenueSetup reads the sky and the pin set group, so
		// these calls must stay after those fields are set. MovingBase, reached through Scenery,
		// needs bowling.bowlingSet.
		bowling.inGameMenuScript = InGame(bowling);
		Fireworks(level, bowling, prefabs);
		Scenery(level, bowling, prefabs);
	}

	/// <summary>The end-of-game show: timed fireworks in the garden, elsewhere lights, setup, reward and generator.</summary>
	static void Fireworks(string level, BowlingScript bowling, GameObject prefabs)
	{
		// The whole show starts hidden under one root, stored on the player script.
		GameObject all = bowling.fireworkAll = Hidden("Fireworks", null);
		// The garden uses timed rockets and returns early, so it never gets the night setup, the
		// generator or the reward.
		if (level == "Bowling_garden") {
			FireworksControlScript timed = all.AddComponent<FireworksControlScript>();
			timed.bowlingScript = bowling;
			timed.fw = new GameObject[] { Hidden("rocket_1", all), Hidden("rocket_2", all), Hidden("rocket_3", all) };
			// The delays and durations are indexed like fw: rocket 2 starts after 1 second and
			// rocket 3 after 2 seconds, and each runs 2 seconds.
			timed.delays = new float[] { 0f, 1f, 2f };
			timed.durations = new float[] { 2f, 2f, 2f };
			timed.all_delay = 1f;
			timed.scoreText = Label(all, "score");
			return;
		}
		FireworkModeScript mode = all.AddComponent<FireworkModeScript>();
		// The normal lights start active and unparented, while the firework lights start hidden
		// under the show root.
		mode.normal_lights = Obj("normalLights", null);
		mode.firework_lights = Hidden("fireworkLights", all);
		mode.firework_setups = Hidden("fireworkSetup", all);
		VenueSetup(level, mode.firework_setups, bowling);

		// The generator sits at (0, 20, -60), 20 above the head pin. It spawns from the three
		// firework objects under Prefabs within the 20 by 10 widths.
		mode.firework = Hidden("fireworkShow", all, 0f, 20f, -60f);
		FireworkGeneratorScript generator = mode.firework.AddComponent<FireworkGeneratorScript>();
		generator.bowlingScript = bowling;
		generator.firework_sound = new AudioClip();
		mode.firework.AddComponent<AudioSource>();
		generator.createThis = new Transform[3];
		for (int i = 0; i < 3; i++) generator.createThis[i] = Obj("firework_" + (i + 1), prefabs).transform;
		generator.xWidth = 20f;
		generator.yWidth = 10f;
		generator.fireworkExtra = Hidden("fireworkExtra", all);

		// The reward holds six hidden variants, three score bands each with a fast version.
		mode.firework_reward = Hidden("fireworkReward", all);
		MasterFireworkControl reward = mode.firework_reward.AddComponent<MasterFireworkControl>();
		reward.firework_less_100 = Hidden("less_100", mode.firework_reward);
		reward.firework_100_200 = Hidden("100_200", mode.firework_reward);
		reward.firework_200_300 = Hidden("200_300", mode.firework_reward);
		reward.firework_less_100_fast = Hidden("less_100_fast", mode.firework_reward);
		reward.firework_100_200_fast = Hidden("100_200_fast", mode.firework_reward);
		reward.firework_200_300_fast = Hidden("200_300_fast", mode.firework_reward);
	}

	/// <summary>Each venue's night setup for the fireworks: what it hides, its night material, no fog.</summary>
	static void VenueSetup(string level, GameObject setup, BowlingScript bowling)
	{
		// The pin group and sky are read from fields that Venue set before calling Fireworks.
		GameObject set = bowling.bowlingSetGroup;
		GameObject sky = bowling.sky.gameObject;
		// The branches compare the exact level name. Garden never arrives here, so the final else
		// serves the two space venues.
		if (level == "Bowling_beach") {
			BeachFireworkSetupScript beach = setup.AddComponent<BeachFireworkSetupScript>();
			beach.island = Obj("island", null);
			// The island gets a day material on its renderer; the night material is kept apart for
			// the setup script.
			Blank(beach.island, "island day");
			beach.nightMat = new Material("island night");
			beach.water = Obj("water", null);
			beach.sky = sky;
			beach.bowlingSet = set;
		} else if (level == "Bowling_desert") {
			DesertFireworkSetupScript desert = setup.AddComponent<DesertFireworkSetupScript>();
			desert.nightMat = new Material("desert night");
			desert.sky = sky;
			desert.bowlingSet = set;
		} else if (level == "Bowling_scific_big") {
			ScificFireworkSetupScript scific = setup.AddComponent<ScificFireworkSetupScript>();
			scific.hallSetup = Obj("hall", null);
			scific.bowlingSet = set;
			scific.mainCamera = bowling.mainCamera;
			// Scific gets the main camera and a dark blue colour instead of a sky and a night
			// material.
			scific.c = new Color(0.05f, 0.05f, 0.2f);
		} else if (level == "Bowling_sky_island_rope") {
			SkyIslandFireworkSetupScript island = setup.AddComponent<SkyIslandFireworkSetupScript>();
			island.sky = sky;
			island.light = Obj("light", null);
			island.bowlingSet = set;
		} else if (level == "Bowling_undersea") {
			UnderseaFireworkSetupScript undersea = setup.AddComponent<UnderseaFireworkSetupScript>();
			undersea.waterFX = Obj("waterFX", null);
			undersea.bowlingSet = set;
		} else {
			SpaceFireworkSetupScript space = setup.AddComponent<SpaceFireworkSetupScript>();
			space.light = Obj("light", null);
			space.bowlingSet = set;
		}
	}

	/// <summary>What moves or waits in each venue, as its fields say it belongs.</summary>
	static void Scenery(string level, BowlingScript bowling, GameObject prefabs)
	{
		if (level == "Bowling_beach") {
			// The beach adds PerfDeviceScript to the player object itself, with a wind zone
			// object.
			bowling.gameObject.AddComponent<PerfDeviceScript>().windZone = Obj("windZone", null);
		} else if (level == "Bowling_desert") {
			ScoreParticleControlScript particles = Obj("scoreParticles", null).AddComponent<ScoreParticleControlScript>();
			// The two sparkles start hidden, and their delays and durations pair by index: the
			// second starts after 1 second.
			particles.fw = new GameObject[] { Hidden("sparkle_1", particles.gameObject), Hidden("sparkle_2", particles.gameObject) };
			particles.delays = new float[] { 0f, 1f };
			particles.durations = new float[] { 1f, 1f };
		} else if (level == "Bowling_space_violet" || level == "Bowling_space_challenge") {
			ShootingStarsScript stars = Obj("shootingStars", null).AddComponent<ShootingStarsScript>();
			// Shooting stars use a hidden star transform and the two points p1 and p2.
			stars.star = Hidden("star", stars.gameObject).transform;
			stars.p1 = new Vector3(-50f, 30f, -100f);
			stars.p2 = new Vector3(50f, 60f, -20f);
			GameObject ship = Obj("spaceShip", null, 0f, 40f, -80f);
			Blank(ship, "ship");
			SpaceShipScript shipScript = ship.AddComponent<SpaceShipScript>();
			shipScript.spaceShipMaterials = new Material[] { new Material("ship red"), new Material("ship blue") };
			// paths holds references to the ship script's own four arrays, so each write fills
			// those arrays. Each must already hold at least 5 entries. For example, p = 1 and i =
			// 2 give (0, 45, -80).
			Vector3[][] paths = { shipScript.path_1, shipScript.path_2, shipScript.path_3, shipScript.path_4 };
			for (int p = 0; p < 4; p++)
				for (int i = 0; i < 5; i++) paths[p][i] = new Vector3(-40f + 20f * i, 40f + 5f * p, -80f);
			// Only the space challenge venue also gets the moving pin base.
			if (level == "Bowling_space_challenge") MovingBase(bowling);
		} else if (level == "Bowling_sky_island_rope") {
			// The island starts at (30, 0, -40) and turns about a centre at (0, 0, -40), 30 units
			// away, at speed 10.
			RotateBaseScript island = Obj("floatingIsland", null, 30f, 0f, -40f).AddComponent<RotateBaseScript>();
			island.RotOriginObj = Obj("islandCentre", null, 0f, 0f, -40f);
			island.speed = 10f;
			// Play starts paused. HostAnimation sends "tourStartTrigger" to the tour object at
			// start and "tourEndTrigger" after 4 seconds, and TourScript on the same object
			// receives both.
			bowling.isPause = true;
			GameObject tour = Obj("tourCamera", null);
			tour.AddComponent<TourScript>().bowlingScript = bowling;
			tour.AddComponent<HostAnimation>().length = 4f;
		} else if (level == "Bowling_scific_big") {
			bowling.hasLowerFloor = true;
			// The lower floor starts at y -10 below the pin area, and toLoc lifts it to y -0.2.
			MoveLowerFloorScript floor = Obj("lowerFloor", null, 0f, -10f, -60f).AddComponent<MoveLowerFloorScript>();
			floor.player = bowling;
			floor.toLoc = new Vector3(0f, -0.2f, -60f);
		} else if (level == "Bowling_undersea") {
			GameObject bubbles = Obj("bubbles", null);
			bubbles.AddComponent<ParticleEmitter>();
			bubbles.AddComponent<ParticleScaleScript>().particleScale = 2f;
			// The buoy's trans field points at its own transform.
			FixPositionScript buoy = Obj("buoy", null, 3f, 1f, -30f).AddComponent<FixPositionScript>();
			buoy.trans = buoy.transform;
		}
	}

	/// <summary>The pins' base moves from side to side along its path while a ball rolls.</summary>
	static void MovingBase(BowlingScript bowling)
	{
		BowlingSetScript pins = bowling.bowlingSet;
		GameObject movingBase = Obj("movingBase", bowling.bowlingSetGroup);
		// The pin set is moved under the moving base, so carrying the base carries the pins. The
		// base itself stays inside the pin group.
		pins.transform.parent = movingBase.transform;
		SWS.PathManager path = Obj("basePath", null).AddComponent<SWS.PathManager>();
		// The path has two waypoints, at x -2 and x 2, and minimalMove runs the base between them
		// at speed 2.
		path.waypoints = new Transform[] { Obj("left", path.gameObject, -2f).transform, Obj("right", path.gameObject, 2f).transform };
		SWS.minimalMove move = movingBase.AddComponent<SWS.minimalMove>();
		move.pathContainer = path;
		move.speed = 2f;
		// The pin set and the player script are both flagged, and the pin set also gets the base
		// object and its path.
		pins.isMovingBase = bowling.isMovingBase = true;
		pins.movingBaseObj = movingBase;
		pins.movingPath = path;
	}

	static InGameMenu InGame(BowlingScript bowling)
	{
		GameObject root = Obj("UI Root", null);
		InGameMenu menu = root.AddComponent<InGameMenu>();
		menu.bowlingScript = bowling;
		// The menu takes the camera already stored on the player script, so Venue must set
		// mainCamera before calling InGame.
		menu.mainCamera = bowling.mainCamera;
		menu.BP2_image = new Texture2D(256, 256);

		menu.scoreDisplay = Obj("scoreDisplay", root, 0f, 0.2f);
		menu.scoreTableScript = ScoreTable(menu.scoreDisplay);
		menu.scoreTableMultiPos = Obj("scoreTableMultiPos", root);
		menu.playerNameTurn = Label(root, "playerNameTurn");
		menu.tapToPlayButton = Button(root, "TapToPlayButton", menu, "OnTapToPlay");
		// The tap-to-play button is built, then hidden at once.
		menu.tapToPlayButton.SetActive(false);

		menu.trianglePins = Obj("trianglePins", root);
		PinsDisplayScript triangle = menu.trianglePins.AddComponent<PinsDisplayScript>();
		// These writes go into PinsDisplayScript.pins by index 0 to 9, one object per pin, so that
		// array must hold 10 entries.
		for (int i = 0; i < 10; i++) triangle.pins[i] = Obj("pin_" + (i + 1), menu.trianglePins);

		menu.pinCountScript = Obj("pinCount", root).AddComponent<PintCountScript>();
		menu.pinCountScript.countGroup = Obj("countGroup", menu.pinCountScript.gameObject);
		Label(menu.pinCountScript.countGroup, "count");
		// The pin count grows to twice its size and then shrinks back to normal size instead of to
		// zero.
		menu.pinCountScript.scaleToSize = Vector3.one * 2f;
		menu.pinCountScript.scaleDownSize = Vector3.one;
		menu.strikeNamesScript = Obj("strikeName", root).AddComponent<StrikeNamesScript>();
		menu.strikeNamesScript.banner = Hidden("banner", menu.strikeNamesScript.gameObject);
		// The name label is a child of the banner, so it shows and hides with it.
		// StrikeSpareScript activates the banner in OnShow and deactivates it in scaleDownToFunc.
		menu.strikeNamesScript.label = Label(menu.strikeNamesScript.banner, "name");
		menu.strikeScript = Obj("strike", root).AddComponent<StrikeSpareScript>();
		// The strike and spare banners keep the default grow-to-one and shrink-to-zero over 1
		// second.
		menu.strikeScript.banner = Hidden("STRIKE", menu.strikeScript.gameObject);
		menu.spareScript = Obj("spare", root).AddComponent<StrikeSpareScript>();
		menu.spareScript.banner = Hidden("SPARE", menu.spareScript.gameObject);

		menu.pauseButton = Button(root, "PauseButton", menu, "OnPauseButton");
		// Image one is active and image two hidden, the same state that showImageOne sets.
		menu.pauseButtonScript = ImageToggle(menu.pauseButton, "pause", "play");
		menu.sunSunsetButton = Button(root, "NoonSunsetButton", menu, "OnNoonSunsetButton");
		menu.sunSunsetButtonScript = ImageToggle(menu.sunSunsetButton, "sunset", "noon");
		menu.shareButton = Button(root, "ShareButton", menu, "OnShareButton");
		menu.moreGameButton = Button(root, "MoreGamesButton", menu, "OnMoreGameButton");

		menu.optionMenu = Obj("optionMenu", root, 1f, 0f);
		Button(menu.optionMenu, "HelpButton", menu, "OnHelp");
		Button(menu.optionMenu, "SettingsButton", menu, "OnSettingButton");
		Button(menu.optionMenu, "ShareButton", menu, "OnShareButton");
		Button(menu.optionMenu, "MenuButton", menu, "OnBacktoMainMenu");
		Button(menu.optionMenu, "BallsButton", menu, "OnBallSelection");
		Button(menu.optionMenu, "PinsButton", menu, "OnPinSelection");

		menu.pinBallSelectionWindow = Obj("pinBallSelectionWindow", root);
		// The selection window reuses the grid builders, and GetComponent picks up the adder
		// scripts those builders attached.
		menu.ballView = BallGrid(menu.pinBallSelectionWindow);
		menu.addBallScript = menu.ballView.GetComponent<AddBallToGrid>();
		Button(menu.ballView, "BackButton", menu, "OnBallSelectionBackButton");
		menu.pinView = PinGrid(menu.pinBallSelectionWindow);
		menu.addPinScript = menu.pinView.GetComponent<AddPinToGrid>();
		Button(menu.pinView, "BackButton", menu, "OnPinSelectionBackButton");

		menu.settings = Obj("settings", root);
		SettingsScript settings = menu.settings.AddComponent<SettingsScript>();
		// The four control toggles share group 1, so one control scheme is on at a time. Music,
		// sound and camera follow use group 0, so each flips on its own tap.
		settings.swipingButton = Toggle(menu.settings, "SwipeToggle", settings, "OnSwipingButton", 1);
		settings.tiltButton = Toggle(menu.settings, "TiltToggle", settings, "OnTiltButton", 1);
		settings.bothButton = Toggle(menu.settings, "BothToggle", settings, "OnBothButton", 1);
		settings.noneButton = Toggle(menu.settings, "NoneToggle", settings, "OnNoneButton", 1);
		settings.musicButton = Toggle(menu.settings, "MusicToggle", settings, "OnMusicButton", 0);
		settings.soundFXButton = Toggle(menu.settings, "SoundFXToggle", settings, "OnSoundFXButton", 0);
		settings.cameraFollowButton = Toggle(menu.settings, "CameraFollowToggle", settings, "OnCameraFollowButton", 0);
		Button(menu.settings, "BackButton", menu, "OnBackFromSettings");

		// The share window starts hidden, unlike the help and quit windows.
		menu.shareWindow = Hidden("shareWindow", root);
		Button(menu.shareWindow, "BackButton", menu, "OnBackFromShareWindow");
		menu.help = Obj("help", root);
		Button(menu.help, "BackButton", menu, "OnBackFromHelp");
		AddItemToTable tips = menu.help.AddComponent<AddItemToTable>();
		tips.tableGobj = Obj("tips", menu.help);
		tips.table = tips.tableGobj.AddComponent<UITable>();
		tips.table.cellHeight = 0.15f;
		// The tip template hangs under a hidden Prefabs object inside the UI root, so the template
		// itself stays inactive.
		tips.item = Obj("tip", Hidden("Prefabs", root));
		Label(tips.item, "text", "Swipe up from the ball to throw.");
		menu.backToMenu = Obj("backToMenu", root);
		Button(menu.backToMenu, "YesButton", menu, "OnQuitYes");
		Button(menu.backToMenu, "NoButton", menu, "OnQuitNo");
		// The loading label starts hidden and is shared with both result screens.
		menu.loadingLabel = Hidden("loadingLabel", root);
		Label(menu.loadingLabel, "text", "Loading...");
		menu.languagePopup = Obj("languagePopup", root);

		menu.resultSingle = Obj("resultSingle", root);
		ResultSingleScript single = menu.resultSingle.AddComponent<ResultSingleScript>();
		single.strikeText = Label(menu.resultSingle, "strikes");
		single.spareText = Label(menu.resultSingle, "spares");
		single.gutterBallText = Label(menu.resultSingle, "gutterBalls");
		single.totalText = Label(menu.resultSingle, "total");
		single.highestText = Label(menu.resultSingle, "best");
		single.loadingLabel = menu.loadingLabel;
		single.BP2image = menu.BP2_image;
		Button(menu.resultSingle, "ReplayButton", single, "OnReplayButton");
		Button(menu.resultSingle, "MenuButton", single, "OnMenuButton");
		Button(menu.resultSingle, "ShareButton", single, "OnShareButton");

		// The single-player result starts active and the multi-player result hidden.
		menu.resultMulti = Hidden("resultMulti", root);
		ResultMultiScript multi = menu.resultMulti.AddComponent<ResultMultiScript>();
		multi.player1Text = Label(menu.resultMulti, "player1");
		multi.player2Text = Label(menu.resultMulti, "player2");
		multi.player3Text = Label(menu.resultMulti, "player3");
		multi.player4Text = Label(menu.resultMulti, "player4");
		multi.player1_total = Label(menu.resultMulti, "player1_total");
		multi.player2_total = Label(menu.resultMulti, "player2_total");
		multi.player3_total = Label(menu.resultMulti, "player3_total");
		multi.player4_total = Label(menu.resultMulti, "player4_total");
		multi.theWinnerName = Label(menu.resultMulti, "winner");
		multi.loadingLabel = menu.loadingLabel;
		Button(menu.resultMulti, "ReplayButton", multi, "replayButtonPressed");
		Button(menu.resultMulti, "MenuButton", multi, "menuButtonPressed");

		GameObject anchors = Obj("Anchors", null);
		// Both marker sets use the same x values under one Anchors root. For example,
		// pinTriagle_3_4 and pause_3_4 both sit at (1.33, 0.8).
		GameObject[] triangles = Markers(anchors, "pinTriagle_");
		menu.pinTriagle_3_4 = triangles[0];
		menu.pinTriagle_9_16 = triangles[1];
		menu.pinTriagle_10_16 = triangles[2];
		menu.pinTriagle_480_800 = triangles[3];
		menu.pinTriagle_600_1200 = triangles[4];
		menu.pinTriagle_default_2_3 = triangles[5];
		GameObject[] pauses = Markers(anchors, "pause_");
		menu.pause_3_4 = pauses[0];
		menu.pause_9_16 = pauses[1];
		menu.pause_10_16 = pauses[2];
		menu.pause_480_800 = pauses[3];
		menu.pause_600_1200 = pauses[4];
		menu.pause_default_2_3 = pauses[5];
		return menu;
	}

	static ToogleImageButtonScript ImageToggle(GameObject button, string one, string two)
	{
		ToogleImageButtonScript images = button.AddComponent<ToogleImageButtonScript>();
		images.imageOne = Obj(one, button);
		images.imageTwo = Hidden(two, button);
		return images;
	}

	/// <summary>The score table: one frame per mode, the cells, totals and the player's name.</summary>
	static ScoreTableScript ScoreTable(GameObject parent)
	{
		// Each mode frame is created active under the table; showing only the right one is left to
		// ScoreTableScript.
		GameObject table = Obj("scoreTable", parent);
		ScoreTableScript script = table.AddComponent<ScoreTableScript>();
		script.singleMode = Obj("singleMode", table);
		script.twoPlayerMode = Obj("twoPlayerMode", table);
		script.threePlayerMode = Obj("threePlayerMode", table);
		script.fourPlayerMode = Obj("fourPlayerMode", table);
		script.vsCPUMode = Obj("vsCPUMode", table);
		script.player = Label(table, "player");
		// Reflection fills every public UILabel field except player with a label named after the
		// field and holding three spaces. Fields of other types are left alone, and player is
		// skipped so the label assigned just above is not replaced.
		foreach (System.Reflection.FieldInfo f in typeof(ScoreTableScript).GetFields())
			if (f.FieldType == typeof(UILabel) && f.Name != "player") f.SetValue(script, Label(table, f.Name, "   "));
		return script;
	}
}
