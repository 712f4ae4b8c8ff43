// The scenes, built as Unity's inspector would: every object and field that the game's scripts use.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Maps each scene name to its builder. Engine.Load destroys the previous scene's objects and
	/// then runs the builder, and Application.LoadLevel accepts only names registered here.
	/// </summary>
	public static void Register()
	{
		Engine.Register("IntroMenu", IntroMenu);
		Engine.Register("Intro", Intro);
		Engine.Register("Level1", Level1);
	}

	// The title screen: its "Play" button sends LoadGameLevel to the menu.
	public static void IntroMenu()
	{
		// Level1 is registered above, so Application.LoadLevel accepts this name; an unregistered
		// name would only log an error.
		IntroMenuManager menu = new GameObject("IntroMenuManager").AddComponent<IntroMenuManager>();
		menu.mainGameLevel = "Level1";
		UIButtonMessage play = new GameObject("Play").AddComponent<UIButtonMessage>();
		play.target = menu.gameObject;
		play.functionName = "LoadGameLevel";
	}

	public static void Intro()
	{
		// The scene holds only the load screen. Its Start loads SimpleLoadScreen.nextLevel, so
		// that static must be set before this scene's first frame.
		new GameObject("LoadScreen").AddComponent<SimpleLoadScreen>();
	}

	public static void Level1()
	{
		Transform ui = new GameObject("UI Root").transform;

		// music and sounds, each clip named after its field
		WorldMusic music = Add<WorldMusic>("WorldMusic", null);
		// WorldMusic's AudioSource sits on its own object, while WorldSound's sources are separate
		// child objects created below.
		music.gameObject.AddComponent<AudioSource>();
		Clips(music);
		WorldSound sound = Add<WorldSound>("WorldSound", null);
		Clips(sound);
		sound.spraySource = Add<AudioSource>("SpraySound", sound.transform);
		sound.source = new AudioSource[4];
		// Creates four child sources, Sound1 to Sound4, beside the SpraySound child.
		for (int i = 0; i < sound.source.Length; i++) sound.source[i] = Add<AudioSource>("Sound" + (i + 1), sound.transform);

		// the dog
		GameObject dog = new GameObject("Character");
		// Program's hit command needs an enabled collider on both objects, so the dog, the magnet
		// and each pickup get one.
		dog.AddComponent<Collider>();
		Anxiety anxiety = dog.AddComponent<Anxiety>();
		anxiety.anxietyBar = Add<UISlider>("AnxietyBar", ui);
		CharacterManager character = dog.AddComponent<CharacterManager>();
		character.wispsFX = Add<ParticleSystem>("Wisps FX", dog.transform);
		// Wisps starts active and Spray inactive. EnableDisableSpray switches Spray and its sound
		// together.
		character.wisps = Obj("Wisps", dog.transform, 0, 0, true);
		character.spray = Obj("Spray", dog.transform, 0, 0, false);
		character.powerupText = Label("PowerUpText", ui, "");
		// Starts hidden. UsePowerUp sets its text and shows it, and DisablePowerupText hides it
		// again.
		character.powerupText.gameObject.SetActive(false);

		// the magnet's trigger, with treats ahead and one obstacle
		MagnetShield magnet = Add<MagnetShield>("MagnetShield", null);
		magnet.gameObject.AddComponent<Collider>();
		magnet.dogObject = dog.transform;
		// Creates three root pickups at x 10, 15 and 20, all named Coin. CharacterManager counts
		// only the name Coin as a treat, so each adds one treat and is deactivated on contact.
		for (int i = 0; i < 3; i++) Pickup("Coin", 10 + 5 * i).AddComponent<Coin>();
		// Bird has the same tag but another name. Touching it crashes the dog unless the shield is
		// up; with the shield up it is deactivated and reported to ObstacleEvent as "Bird".
		Pickup("Bird", 40);

		// the level, its shelters and its parallax layers
		LevelGenerator level = Add<LevelGenerator>("LevelGenerator", null);
		// The 0 entry is the start. At 10 m/s the dog passes 100 and 250, and the sign is updated
		// each time. At 400 shelterCount reaches 3, which is Length - 1, so generation stops,
		// level 2 is unlocked and the level-complete screen shows, about 40 s in.
		level.shelterDistances = new float[] { 0, 100, 250, 400 };
		level.powerUpMain = level.gameObject.AddComponent<PowerUpMain>();
		// A bare object stands in for the camera; LevelGenerator copies it into
		// ParallaxLayer.cameraTrans on every moving frame.
		level.cameraTransform = new GameObject("Main Camera").transform;
		// Each frame LevelGenerator passes the distance moved to each layer's Tick, and each layer
		// keeps its own speedMultiplier: 0.5 for Hills, 1 for Trees.
		level.parallaxLayers = new ParallaxLayer[] { Layer("Hills", 0.5f), Layer("Trees", 1f) };
		NextShelterSign sign = Add<NextShelterSign>("NextShelterSign", ui);
		// The sign and the level refer to each other. LevelGenerator calls SetSignText at each
		// shelter but the last and at the start of each run, and QuitToMain calls ResetSign.
		sign.cLG = level;
		sign.sUILabel = Label("ShelterSignText", sign.transform, "");
		level.shelterSign = sign;

		MissionManager missions = Add<MissionManager>("MissionManager", null);
		// In each mission, valueA carries the figure named in its description: 200, 3, 1, 1 and
		// 1000.
		missions.missions = new MissionTemplate[] {
			Mission("Run 200m", "Run 200m in one run", 50, 200, MissionTemplate.MissionType.Distance, MissionTemplate.GoalType.ImmediateRun),
			Mission("Treats", "Pick up 3 treats in one run", 25, 3, MissionTemplate.MissionType.Coin, MissionTemplate.GoalType.ImmediateRun),
			Mission("Shop shield", "Buy a shield", 30, 1, MissionTemplate.MissionType.Shield, MissionTemplate.GoalType.InShop),
			Mission("Thunder ride", "Take a thunder ride", 20, 1, MissionTemplate.MissionType.ThunderRide, MissionTemplate.GoalType.ImmediateRun),
			Mission("Run 1000m", "Run 1000m in all", 100, 1000, MissionTemplate.MissionType.Distance, MissionTemplate.GoalType.InMultipleRun)
		};

		// the tutorial, in tap mode, with the world map beneath it
		TutorialManager tutorial = Add<TutorialManager>("TutorialManager", null);
		tutorial.levelGen = level;
		tutorial.characterManager = character;
		tutorial.anxiety = anxiety;
		// Starts inactive; GUIManager gets this same object as tutorialPanel.
		tutorial.tutorial = Obj("Tutorial", ui, 0, 0, false);
		tutorial.tutorialRoot = tutorial.tutorial.transform;
		tutorial.tutorialPanels = new GameObject[] {
			Label("TutorialRun", tutorial.tutorialRoot, "Tap to run from shelter to shelter").gameObject,
			Label("TutorialTreats", tutorial.tutorialRoot, "Pick up treats").gameObject,
			Label("TutorialCalm", tutorial.tutorialRoot, "Keep calm on the way").gameObject
		};
		// A new float array is all zeros, so no panel has a delay; each is given 2 s below.
		tutorial.panelDelayTime = new float[3];
		tutorial.panelDurationTime = new float[] { 2, 2, 2 };
		MapReveal map = Add<MapReveal>("MapReveal", tutorial.transform);
		// Every public GameObject field of MapReveal gets a new active child named after that
		// field, so adding such a field needs no change here.
		foreach (FieldInfo field in typeof(MapReveal).GetFields()) {
			if (field.FieldType == typeof(GameObject)) field.SetValue(map, Obj(field.Name, map.transform, 0, 0, true));
		}

		// No fields are set. Its Start loads mission status and switches the music to the Main
		// theme.
		Add<LevelManager>("LevelManager", null);
		Gui(Add<GUIManager>("GUIManager", null), ui, tutorial, anxiety);
	}

	/// <summary>
	/// Fills GUIManager's fields. Positions are local to each parent. The active flags decide the
	/// first frame: the main menu shows, while the HUD, pause, finish and level-complete menus
	/// start hidden.
	/// </summary>
	static void Gui(GUIManager gui, Transform ui, TutorialManager tutorial, Anxiety anxiety)
	{
		gui.overlay = Add<Renderer>("Overlay", ui);
		gui.tutorialManager = tutorial;
		gui.tutorialPanel = tutorial.tutorial;
		gui.aScript = anxiety;
		gui.darknessRange = Obj("DarknessRange", ui, 0, 0, false);

		// main menu
		GameObject top = Obj("MainMenuTop", ui, 0, 32, true);
		GameObject play = Obj("PlayPanel", ui, 0, 0, true);
		GameObject shop = Obj("ShopPanel", ui, 0, -134, true);
		GameObject quests = Obj("MissionsPanel", ui, -2, -180, true);
		GameObject settings = Obj("SettingsPanel", ui, -117, -80, true);
		GameObject levels = Obj("LevelsPanel", ui, -124, 8, true);
		// The array holds eleven objects. Four of them are children of PlayPanel and one is a
		// child of LevelsPanel, listed beside their parents.
		gui.mainMenuElements = new GameObject[] {
			top, play, shop, quests, Obj("PlayTriggerer", play.transform, 0, -20, true),
			Obj("LeftArrow", play.transform, -40, 0, true), Obj("RightArrow", play.transform, 40, 0, true),
			Obj("Bow", play.transform, 0, 10, true), settings, levels, Obj("LevelsMasker", levels.transform, 0, 0, true)
		};
		// MainArrow gets a Renderer but is kept in no field or list.
		Obj("MainArrow", play.transform, 0, 30, true).AddComponent<Renderer>();
		foreach (string name in new string[] { "Missions", "Levels", "Settings", "Shop" }) Obj(name, top.transform, 0, 0, true);
		// The four "Open" buttons start inactive, while the four same-parent objects created just
		// above start active.
		gui.questsButton = Obj("MissionsOpen", top.transform, 0, 0, false);
		gui.levelsButton = Obj("LevelsOpen", top.transform, 0, 0, false);
		gui.settingsButton = Obj("SettingsOpen", top.transform, 0, 0, false);
		gui.shopButton = Obj("ShopOpen", top.transform, 0, 0, false);
		gui.bestDist = Label("BestDistance", play.transform, "");

		// shop and upgrades
		gui.shopTexts = Labels(shop.transform, "ShopTreats", "SpeedStock", "SpeedPrice", "ShieldStock", "ShieldPrice", "SonicWaveStock", "SonicWavePrice", "ReviveStock", "RevivePrice");
		// Four shop prices and three upgrade prices. Nothing here ties an index to an item beyond
		// this order.
		gui.shopPrices = new int[] { 100, 150, 120, 200 };
		gui.upgradePrices = new int[] { 250, 500, 1000 };
		gui.shopElements = new GameObject[0];
		// These buttons go into no field; they can be reached only by name, as with Program's
		// click command.
		foreach (string name in new string[] { "BuySpeed", "BuyShield", "BuyRevive", "UpgradeHourglass", "UpgradeTreat", "UpgradeToy" }) Obj(name, shop.transform, 0, 0, true);
		gui.upgradeLabels = Labels(shop.transform, "HourglassPrice", "TreatPrice", "ToyPrice");
		// The sliders follow the same order as the upgrade price labels: hourglass, treat, toy.
		gui.upgradeSliders = new UISlider[] { Add<UISlider>("HourglassSlider", shop.transform), Add<UISlider>("TreatSlider", shop.transform), Add<UISlider>("ToySlider", shop.transform) };

		// settings: the "on" icon turns music or audio off, and the "off" icon back on
		gui.musicOnButton = Obj("MusicDisabler", settings.transform, 0, 0, true);
		gui.musicOffButton = Obj("MusicEnabler", settings.transform, 0, 0, false);
		gui.audioOnButton = Obj("AudioDisabler", settings.transform, 0, 0, true);
		gui.audioOffButton = Obj("AudioEnabler", settings.transform, 0, 0, false);
		// The status label sits one level deeper, under its own active "Tutorial Label" object.
		gui.tutorialStatus = Label("TutorialStatus", Obj("Tutorial Label", settings.transform, 0, 0, true).transform, "");

		// the run's HUD, pause panel, start offer and end screens
		GameObject hud = Obj("HUD", ui, 0, 0, false);
		gui.guiTexts = Labels(hud.transform, "TreatsText", "DistanceText");
		gui.pauseButton = Obj("PauseShowButton", ui, 0, 0, false);
		// The pause button is in this list and also in its own field.
		gui.mainGUIElements = new GameObject[] { hud, Obj("Quit", ui, 0, 0, false), Obj("ReviveButton", ui, 0, 0, false), gui.pauseButton };
		GameObject pause = Obj("PausePanel", ui, 0, 59, false);
		gui.pauseElements = new GameObject[] { pause };
		// Of the four start offers only ReviveActivation starts active.
		gui.startPowerUps = new GameObject[] {
			Obj("ExtraSpeedActivation", ui, 0, -45, false), Obj("ShieldActivation", ui, 0, -45, false),
			Obj("SonicWaveActivation", ui, 0, -45, false), Obj("ReviveActivation", ui, 0, -45, true)
		};
		gui.finishMenu = Obj("FinishMenu", ui, -120, -40, false);
		gui.finishTexts = Labels(gui.finishMenu.transform, "FinishDistance", "FinishTreats");
		gui.endMenu = Obj("LevelComplete", ui, 0, -60, false);
		gui.endTexts = Labels(gui.endMenu.transform, "LevelCompleteTreats");
		// Each of the three menus gets its own Retry and Quit children, so these names repeat;
		// HUD-level Quit is a fourth.
		foreach (GameObject menu in new GameObject[] { pause, gui.finishMenu, gui.endMenu }) {
			Obj("Retry", menu.transform, 0, 0, true);
			Obj("Quit", menu.transform, 0, 0, true);
		}
		Obj("Resume", pause.transform, 0, 0, true);
		Obj("MenuShop", gui.finishMenu.transform, 0, 0, true);

		// missions: each in the missions panel, the pause panel and the finish menu, and three notices
		Transform[] places = { quests.transform, pause.transform, gui.finishMenu.transform };
		gui.missionTexts = new UILabel[9];
		gui.missionStatus = new UILabel[9];
		// i / 3 picks the mission and i % 3 picks the place. For example, i = 4 gives
		// Mission2Text2 and Mission2Status2 in the pause panel.
		for (int i = 0; i < 9; i++) {
			gui.missionTexts[i] = Label("Mission" + (i / 3 + 1) + "Text" + (i % 3 + 1), places[i % 3], "");
			gui.missionStatus[i] = Label("Mission" + (i / 3 + 1) + "Status" + (i % 3 + 1), places[i % 3], "");
		}
		gui.missionNotification = new GameObject[3];
		UILabel[] coins = new UILabel[3];
		ParticleSystem[] rewards = new ParticleSystem[3];
		for (int i = 0; i < 3; i++) {
			// All three notices start active at the same spot.
			gui.missionNotification[i] = Obj("MissionNotification" + (i + 1), ui, 46, 42, true);
			// This "Text" label goes into no field; only the NotificationTreats labels are kept.
			Label("Text", gui.missionNotification[i].transform, "");
			coins[i] = Label("NotificationTreats" + (i + 1), gui.missionNotification[i].transform, "");
			rewards[i] = Add<ParticleSystem>("RewardFX" + (i + 1), gui.missionNotification[i].transform);
		}
		gui.coinLabel1 = coins[0];
		gui.coinLabel2 = coins[1];
		gui.coinLabel3 = coins[2];
		gui.rewardFX1 = rewards[0];
		gui.rewardFX2 = rewards[1];
		gui.rewardFX3 = rewards[2];
	}

	/// <summary>
	/// Parent is set before the position, so x and y are local to the parent. A null parent leaves
	/// the object at the root.
	/// </summary>
	static GameObject Obj(string name, Transform parent, float x, float y, bool active)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Every object made this way is active, at its parent's origin.
	/// </summary>
	static T Add<T>(string name, Transform parent) where T : Component, new()
	{
		return Obj(name, parent, 0, 0, true).AddComponent<T>();
	}

	static UILabel Label(string name, Transform parent, string text)
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	static UILabel[] Labels(Transform parent, params string[] names)
	{
		// ConvertAll keeps the order of names, so array index i is the i-th name, and each label
		// starts empty.
		return System.Array.ConvertAll(names, name => Label(name, parent, ""));
	}

	static void Clips(MonoBehaviour owner)
	{
		// GetFields() returns only public fields. Each AudioClip field gets a fresh clip named
		// after the field, and other fields are untouched.
		foreach (FieldInfo field in owner.GetType().GetFields()) {
			if (field.FieldType == typeof(AudioClip)) field.SetValue(owner, new AudioClip { name = field.Name });
		}
	}

	static GameObject Pickup(string name, float x)
	{
		// A root object at (x, 0) with the Obstacles tag that CharacterManager requires, and a
		// collider for the hit command.
		GameObject go = Obj(name, null, x, 0, true);
		go.tag = "Obstacles";
		go.AddComponent<Collider>();
		return go;
	}

	// four pieces of 25 each, the camera at the start
	static ParallaxLayer Layer(string name, float speed)
	{
		// The pieces are named after the layer, such as HillsPiece1 to HillsPiece4.
		ParallaxLayer layer = Add<ParallaxLayer>(name, null);
		layer.speedMultiplier = speed;
		layer.pieces = new Transform[4];
		for (int i = 0; i < 4; i++) layer.pieces[i] = Obj(name + "Piece" + (i + 1), layer.transform, 25 * i, 0, true).transform;
		return layer;
	}

	static MissionTemplate Mission(string name, string description, int coinValue, int valueA, MissionTemplate.MissionType type, MissionTemplate.GoalType goal)
	{
		// valueB is left at 0, and the mission's stored progress starts at 0.
		MissionTemplate mission = new MissionTemplate();
		mission.name = name;
		mission.description = description;
		mission.coinValue = coinValue;
		mission.valueA = valueA;
		mission.missionType = type;
		mission.goalType = goal;
		return mission;
	}
}
