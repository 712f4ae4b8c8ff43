/*
 * Runs the game's menus and the in-run heads-up display. A UI framework calls ButtonDown and
 * ButtonUp, and ButtonUp switches on the pressed object's name to routines that slide panels,
 * toggle sound and music, buy or upgrade items, and start, pause, resume, restart or quit a run.
 * Panel motion goes through the MoveMenu coroutine, which tweens a transform's local position and
 * clears canClick while it runs, so presses are ignored mid-slide; FadeScreen tweens the overlay's
 * alpha. Other game systems call the public Show*, Activate* and Update* methods to report run
 * end, level completion, revive offers and mission rewards. Coins, item counts, upgrade levels and
 * settings are read and written through SaveManager.
 */
using UnityEngine;
using System.Collections;

public class GUIManager : MonoBehaviour {

	// Singleton
	private static GUIManager myInstance = null;
	
	/// <summary>
	/// Lazily finds a GUIManager in the scene if Start has not yet assigned one, so callers that
	/// run before Start still get a reference.
	/// </summary>
	public static GUIManager Instance {
		get {
			if(myInstance == null){
				// With no GUIManager in the scene this yields null, and the next access searches
				// again.
				myInstance = GameObject.FindObjectOfType(typeof(GUIManager)) as GUIManager;
			}
			return myInstance;
		}
	}
	
	// settings
	public Renderer overlay;
	/// <summary>
	/// Receives the RevealMap and UnlockDiary broadcasts and reports whether the tutorial has been
	/// played, which StartToPlay and Resume check.
	/// </summary>
	public TutorialManager tutorialManager;
	
	// score numbers
	public UILabel coinLabel1;
	public UILabel coinLabel2;
	public UILabel coinLabel3;
	
	/// <summary>
	/// Each effect pairs with coinLabelN and notification slot N-1 in ShowMissionComplete.
	/// </summary>
	public ParticleSystem rewardFX1;
	public ParticleSystem rewardFX2;
	public ParticleSystem rewardFX3;
	
	public UILabel bestDist;
	
	// play panel
	// MENU
	public GameObject[] mainMenuElements;
	// 0 - top level panel
	// 1 - play panel
	// 2 - shop panel
	// 3 - quests panel
	// 4 - play button
	// 5 - left arrow
	// 6 - right arrow
	// 7 - bow
	// 8 - settings panel
	// 9 - levels list panel
	// 10 - levels list masker
	
	// main menu shop
	public UILabel[] shopTexts;
	/// <summary>
	/// Read by UpdateShop and the Buy methods as 0 extra speed, 1 shield and 3 revive.
	/// </summary>
	public int[] shopPrices;
	/// <summary>
	/// Indexed by the current upgrade level, 0 to 2; at level 3 the label shows "Max" and nothing
	/// is charged.
	/// </summary>
	public int[] upgradePrices;
	public GameObject[] shopElements;
	
	// powerups
	public GameObject[] startPowerUps;
	
	// gui
	public UILabel[] guiTexts;
	
	// main gui elements
	public GameObject[] mainGUIElements;
	// 0 - panel
	// 1 - quit button
	// 2 - revive button
	// 3 - pause button
	
	// pause
	public GameObject[] pauseElements;
	// 0 - pause panel

	// finish menu
	public GameObject finishMenu;
	/// <summary>
	/// ShowEnd writes the run distance to entry 0 and the coins collected to entry 1.
	/// </summary>
	public UILabel[] finishTexts;
	
	// endMenu
	public GameObject endMenu;
	/// <summary>
	/// ShowLevelComplete writes the coins collected to entry 0.
	/// </summary>
	public UILabel[] endTexts;
	
	// mission notification
	public GameObject[] missionNotification;
	/// <summary>
	/// Nine labels, three per mission: 0-2 show mission one, 3-5 mission two, 6-8 mission three.
	/// </summary>
	public UILabel[] missionTexts;
	/// <summary>
	/// Uses the same three-per-mission grouping as missionTexts.
	/// </summary>
	public UILabel[] missionStatus;
	
	// upgrade gui
	public UILabel[] upgradeLabels;
	/// <summary>
	/// Parallel to upgradeLabels: index 0 hourglass, 1 treat, 2 toy.
	/// </summary>
	public UISlider[] upgradeSliders;
	
	/// <summary>
	/// Static, so it is shared by every GUIManager. Start increments it and nothing here decrements
	/// it, so only the first instance to start assigns myInstance.
	/// </summary>
	private static int instances = 0;
	
	
	// main menu
	private bool mainMenuTopHidden = true;
	/// <summary>
	/// Gates the per-frame HUD refresh in Update; ActivateMainGUI and DeactivateMainGUI set it.
	/// </summary>
	private bool showMainGUI = false;
	/// <summary>
	/// Set by Pause and cleared by Resume, Restart and QuitToMain. While it is set, the timers in
	/// MovePowerUpSelection and ShowMissionComplete stop counting.
	/// </summary>
	private bool showPause = false;
	
	private bool audioEnabled = true;
	private bool musicEnabled = true;
	/// <summary>
	/// These hidden flags track the side panels; each Trigger method closes the others before
	/// toggling its own.
	/// </summary>
	private bool mainMissionHidden = true;
	private bool settingsHidden = true;
	private bool shopHidden = true;
	private bool levelsHidden = true;
	
	/// <summary>
	/// Stops StartToPlay from running twice for one run; QuitToMain clears it.
	/// </summary>
	private bool starting = false;
	/// <summary>
	/// Set when a start power-up is used, so a second one is refused in the same offer;
	/// MovePowerUpSelection and Restart clear it.
	/// </summary>
	private bool startPowerAct = false;
	/// <summary>
	/// Set by the revive button and polled by ShowRevive.
	/// </summary>
	private bool reviveActivated = false;
	/// <summary>
	/// Together with the next two flags, marks which of the three mission notification slots is
	/// showing.
	/// </summary>
	private bool mNotification1Used = false;
	private bool mNotification2Used = false;
	private bool mNotification3Used = false;
	
	/// <summary>
	/// Pairs the ButtonDown shrink with the ButtonUp growth, so a button is rescaled once per
	/// press.
	/// </summary>
	public bool clicked = false;
	
	public Anxiety aScript;
	
	/// <summary>
	/// Cleared at the start of each MoveMenu and set again when a MoveMenu finishes; both button
	/// handlers return early while it is false.
	/// </summary>
	private bool canClick = true;
	
	public GameObject pauseButton;
	public GameObject questsButton;
	public GameObject musicOnButton;
	public GameObject musicOffButton;
	public GameObject audioOnButton;
	public GameObject audioOffButton;
	public GameObject settingsButton;
	public GameObject shopButton;
	public GameObject levelsButton;

	/// <summary>
	/// Shown during play and hidden whenever the pause, a menu panel or an end screen is open.
	/// </summary>
	public GameObject darknessRange;
	public GameObject tutorialPanel;
	
	public UILabel tutorialStatus;
	
	public bool ShowMainGUI{
		get { return showMainGUI; }
	}
	
	public bool ShopHidden{
		get { return shopHidden; }
	}
	
	public bool MainMenuTopHidden{
		get { return mainMenuTopHidden; }
	}
	
	/// <summary>
	/// Claims the singleton, then draws the upgrade UI, the broadcasts, the saved audio and music
	/// state and the tutorial label.
	/// </summary>
	void Start() {
		instances++;
		if (instances > 1) {
			Debug.Log("Warning: There are more than one GUIManager at the level");
		}
		else {
			myInstance = this;
		}

	
		
		// Each index from 0 to 2 maps to one upgrade in UpdateUpgradeGUI.
		for (int i = 0; i < upgradeLabels.Length; i++) {
			UpdateUpgradeGUI(i);
		}
		

		
		// BroadcastMessage reaches tutorialManager's object and its children. DontRequireReceiver
		// keeps it from logging an error when nothing handles the message.
		tutorialManager.BroadcastMessage("RevealMap", null, SendMessageOptions.DontRequireReceiver);
		tutorialManager.BroadcastMessage("UnlockDiary", null, SendMessageOptions.DontRequireReceiver);
		
		// Both flags start true, so one toggle when the saved state is off brings the sound, the
		// icon and the save back in line.
		if(!SaveManager.AudioState()){
			ToggleAudio();
		}
		
		if(!SaveManager.MusicState()){
			ToggleMusic();
		}	
		StartTutorialText();
	}
	
	/// <summary>
	/// Refreshes the coin and distance readouts every frame during an unpaused run.
	/// </summary>
	void Update() {
		if (showMainGUI && !showPause) {
			DisplayStat(guiTexts[0], LevelManager.Instance.Coins(), 4);
			DisplayStat(guiTexts[1], (int)LevelGenerator.Instance.distance, 4);
		}
	}
	
	/// <summary>
	/// Left-pads with zeros to digitNumbers characters. For example, 37 with 4 digits becomes
	/// "0037", or "0037m" on the distance label. Values that are already longer are left as they
	/// are.
	/// </summary>
	private void DisplayStat(UILabel target, int data, int digitNumbers) {
		string fixedData = string.Empty;
		for (int i = digitNumbers - data.ToString().Length; i > 0; i--) {
			fixedData += "0";
		}
		
		// The suffix is chosen by the label's object name, so renaming that object drops the "m".
		if (target.name == "DistanceText") {
			fixedData += (data + "m");
		}
		else {
			fixedData += data;
		}
		
		target.text = fixedData;
	}
	
	/// <summary>
	/// Does nothing once the character has crashed or if the pause is already open.
	/// </summary>
	private void Pause() {
		if (CharacterManager.Instance.Crashed()) {
			return;
		}
		
		if (showPause) {
			return;
		}
		
		CharacterManager.Instance.Pause();
		LevelManager.Instance.PauseGame();
		
		showPause = true;
		EnableDisable(pauseElements[0], true);
		WorldSound.s.PauseThunderRide(true);

		tutorialPanel.SetActive(false);
		darknessRange.SetActive(false);		
		// Darkens the overlay to alpha 0.7 over 0.25 s while the pause panel slides to (0,0).
		StartCoroutine(FadeScreen(0.25f, 0.7f)); 
		StartCoroutine(MoveMenu(pauseElements[0].transform, 0,  0, 0.45f, false));
		
		CharacterManager.Instance.EnableDisableSpray(false);
		
		// Shows an interstitial ad at the default location each time the pause opens.
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
	}
	
	/// <summary>
	/// A three-way toggle. It opens the top panel if hidden, otherwise closes the quest list if
	/// open, otherwise closes the top panel. It is blocked while the shop or settings panel is
	/// open.
	/// </summary>
	private void MainMenuArrowTrigger(Material arrow) {
		
	
		if (!shopHidden) { 
			return; 
		}
	
		if (!settingsHidden) { return; 
			
		}
		
		aScript.ToggleAnxious(false);
	
		if (mainMenuTopHidden) {
			mainMenuTopHidden = false;
			
			StartCoroutine(FadeScreen(0.25f, 0.7f)); 
			StartCoroutine(MoveMenu(mainMenuElements[0].transform, 0, 22, 0.25f, false));
			
			WorldSound.s.PlayAudioSound(WorldSound.s.menuButton);
		}
		else if (!mainMissionHidden){
			mainMissionHidden = true;
			questsButton.SetActive(false);
			StartCoroutine(MoveMenu(mainMenuElements[3].transform, -2, -180, 0.4f, false));
			WorldSound.s.PlayAudioSound(WorldSound.s.menuButton);
		}
		else {
			mainMenuTopHidden = true;
			StartCoroutine(FadeScreen(0.25f, 0f));
			StartCoroutine(MoveMenu(mainMenuElements[0].transform, 0, 32, 0.25f, false));
			WorldSound.s.PlayAudioSound(WorldSound.s.menuButton);
		}
	}
	
	/// <summary>
	/// Like the other settings toggles, it first closes the shop by sliding it to the same position
	/// TriggerShop uses to close it.
	/// </summary>
	private void ToggleMusic() {
		if (!shopHidden) shopHidden = true;
		StartCoroutine(MoveMenu(mainMenuElements[2].transform, 0, -134f, 0.4f, false));
		
		musicEnabled = !musicEnabled;
		
		WorldMusic.s.EnableDisableMusic(musicEnabled);
		MusicIconToggle(musicEnabled);
		
		// Persisted as 1 for on and 0 for off; Start reads it back through MusicState.
		int state = 1;
		if (!musicEnabled){
			state = 0;
		}
		SaveManager.ChangeMusicState(state);
	}

	/// <summary>
	/// Shows whichever of the two music buttons matches the current state.
	/// </summary>
	void MusicIconToggle(bool enable) {
		if (!shopHidden) shopHidden = true;
		StartCoroutine(MoveMenu(mainMenuElements[2].transform, 0, -134f, 0.4f, false));
		
	
		if(enable){
			musicOffButton.SetActive(false);
			musicOnButton.SetActive(true);
		}else{
			musicOffButton.SetActive(true);
			musicOnButton.SetActive(false);
		}
	}
	
	
	/******************* AUDIO********* */
	
	private void ToggleAudio() {
		if (!shopHidden) shopHidden = true;
		StartCoroutine(MoveMenu(mainMenuElements[2].transform, 0, -134f, 0.4f, false));
		
		audioEnabled = !audioEnabled;

		// The final state is taken from the sound system's return value, so the icon and the saved
		// value follow what WorldSound reports.
		audioEnabled = WorldSound.s.ToggleAudio();
		AudioIconToggle(audioEnabled);
		
		int state = 1;
		if (!audioEnabled){
			state = 0;
		}
		SaveManager.ChangeAudio(state);
	}

	void AudioIconToggle(bool enable) {
		if (!shopHidden) shopHidden = true;
		StartCoroutine(MoveMenu(mainMenuElements[2].transform, 0, -134f, 0.4f, false));
		
	
		if(enable){
			audioOffButton.SetActive(false);
			audioOnButton.SetActive(true);
		}else{
			audioOffButton.SetActive(true);
			audioOnButton.SetActive(false);
		}
	}
	/************** TREATS AND TOYS ***************************/
	
	// LEVELS LIST
	private void TriggerLevelsList() {
		
		// Closes the shop, settings and quest panels before toggling the levels list.
		if (!shopHidden) shopHidden = true;
		StartCoroutine(MoveMenu(mainMenuElements[2].transform, 0, -134f, 0.4f, false));
		
	
		if (!settingsHidden) { 
			settingsHidden = true; 
			StartCoroutine(MoveMenu(mainMenuElements[8].transform, -117, -80, 0.4f, false));
		}
		
		if (!mainMissionHidden){ 
			mainMissionHidden = true;
			StartCoroutine(MoveMenu(mainMenuElements[3].transform, -2, -180, 0.4f, false));
		}

		if (levelsHidden) {
			// show list
			levelsHidden = false;
			levelsButton.SetActive(true);		
			StartCoroutine(MoveMenu(mainMenuElements[9].transform, -2, -28, 0.4f, false));
		} else {
			// hide list
			levelsHidden = true;
			levelsButton.SetActive(false);
			StartCoroutine(MoveMenu(mainMenuElements[9].transform, -124, 8, 0.4f, false));
		}
	}
	
	// Tasks
	private void TriggerMainMissionList() {
		// Closes the shop, settings and levels panels, then toggles the quest list between y -80
		// (shown) and y -180 (hidden).
		if (!shopHidden) shopHidden = true;
		StartCoroutine(MoveMenu(mainMenuElements[2].transform, 0, -134f, 0.4f, false));
		
	
		if (!settingsHidden) { 
			settingsHidden = true; 
			StartCoroutine(MoveMenu(mainMenuElements[8].transform, -117, -80, 0.4f, false));
		}
		
		if (!levelsHidden){ 
			levelsHidden = true;
			StartCoroutine(MoveMenu(mainMenuElements[9].transform, -124, 8, 0.4f, false));
		}

		if (mainMissionHidden) {
			// show list
			mainMissionHidden = false;		
			questsButton.SetActive(true);
			StartCoroutine(MoveMenu(mainMenuElements[3].transform, -2, -80, 0.4f, false));
		} else {
			// hide list
			mainMissionHidden = true;
			questsButton.SetActive(false);
			StartCoroutine(MoveMenu(mainMenuElements[3].transform, -2, -180, 0.4f, false));
		}
	}
	
	// SETTINGS
	private void TriggerSettings() {
		// Closes the shop, refreshes the tutorial label, closes the quest and levels panels, then
		// toggles the settings panel.
		if (!shopHidden) shopHidden = true;
		StartCoroutine(MoveMenu(mainMenuElements[2].transform, 0, -134f, 0.4f, false));
		
		StartTutorialText();
		
		
		if (!mainMissionHidden) { 
			mainMissionHidden = true; 
			StartCoroutine(MoveMenu(mainMenuElements[3].transform, -2, -180, 0.4f, false));
		}
		
		if (!levelsHidden) {
			levelsHidden = true;			
			StartCoroutine(MoveMenu(mainMenuElements[9].transform, -124, 8, 0.4f, false));
		}

		if (settingsHidden) {
			// show settings
			settingsButton.SetActive(true);
			settingsHidden = false;		
			StartCoroutine(MoveMenu(mainMenuElements[8].transform, 0, -80, 0.4f, false));
		} else {
			// hide settings
			settingsButton.SetActive(false);
			settingsHidden = true;
			StartCoroutine(MoveMenu(mainMenuElements[8].transform, -117, -80, 0.4f, false));
		}
	}
	
	// SHOP
	private void TriggerShop() {
		// Closes the other three panels, then toggles the shop. Opening refreshes the shop texts
		// before the panel slides in.
		if (!mainMissionHidden) { 
			mainMissionHidden = true; 
			StartCoroutine(MoveMenu(mainMenuElements[3].transform, -2, -180, 0.4f, false));
		}
		
		if (!levelsHidden) {
			levelsHidden = true;
			StartCoroutine(MoveMenu(mainMenuElements[9].transform, -2, -280, 0.4f, false));
		}
		
		if (!settingsHidden) { 
			settingsHidden = true; 
			StartCoroutine(MoveMenu(mainMenuElements[8].transform, -117, -80, 0.4f, false));
		}
		
		if (shopHidden) {
			// open shop
			shopButton.SetActive(true);
			UpdateShop();
			shopHidden = false;		
			StartCoroutine(MoveMenu(mainMenuElements[2].transform, 0, -55, 0.4f, false));
		} else {
			// close shop
			shopButton.SetActive(false);
			shopHidden = true;
			StartCoroutine(MoveMenu(mainMenuElements[2].transform, 0, -134f, 0.4f, false));
		}
	}
	
	/// <summary>
	/// Entry 0 of shopTexts is the coin balance. Each item then has a count label ("x N") and a
	/// price label taken from shopPrices.
	/// </summary>
	private void UpdateShop() {
		// treats
		shopTexts[0].text = SaveManager.GetCoins().ToString();
		
		
		// extra speed
		shopTexts[2].text = shopPrices[0].ToString();
		shopTexts[1].text = "x " + SaveManager.GetExtraSpeed();
		
		// shield
		shopTexts[4].text = shopPrices[1].ToString();
		shopTexts[3].text = "x " + SaveManager.GetShield();
		
		//treat doublers
		shopTexts[5].text = "x " + SaveManager.GetSonicWave();
		
		//bonus time
		shopTexts[8].text = shopPrices[3].ToString();
		shopTexts[7].text = "x " + SaveManager.GetRevive();
	}
	
	/// <summary>
	/// Checks the balance before subtracting, so the saved coin count cannot go below zero; with
	/// 120 coins and a price of 100, 20 remain. Success is reported to MissionManager as "Extra
	/// Speed".
	/// </summary>
	private void BuySpeed() {
		if (SaveManager.GetCoins() >= shopPrices[0]) {
			SaveManager.SetCoins(SaveManager.GetCoins() - shopPrices[0]);
			SaveManager.ModifyExtraSpeedBy(1);
			UpdateShop();
			
			WorldSound.s.PlayAudioSound(WorldSound.s.purchasePowerUp);
			MissionManager.Instance.ShopEvent("Extra Speed");
		}
		else {
			WorldSound.s.PlayAudioSound(WorldSound.s.notEnoughTreats);
		}
	}
	
	/// <summary>
	/// Index 0 is the hourglass, 1 the treat doubler and 2 the toy. Because the level is checked to
	/// be below 3 before upgradePrices is indexed, only entries 0 to 2 are ever read.
	/// </summary>
	private void UpgradeTreat(int index) {
		int upgradeLevel = 0;
		// hourglass
		if (index == 0) {
			upgradeLevel = SaveManager.hourglassLevel;
		}
		// treats
		else if (index == 1) {
			upgradeLevel = SaveManager.treatLevel;
		}
		else if (index == 2) {
			upgradeLevel = SaveManager.toyLevel;
		}
		
		// For example, at level 1 with enough coins, upgradePrices[1] is charged, SaveManager
		// raises the level, and the slider and label are redrawn.
		if (upgradeLevel < 3 && SaveManager.GetCoins() >= upgradePrices[upgradeLevel]) {
			SaveManager.SetCoins(SaveManager.GetCoins() - upgradePrices[upgradeLevel]);
			
			WorldSound.s.PlayAudioSound(WorldSound.s.purchasePowerUp);
			
			//hourglass
			if (index == 0) {
				SaveManager.UpgradeHourglass();
			}
			// treat doubler
			else if (index == 1) {
				SaveManager.UpgradeTreatDoubler();
			}
			else if (index == 2) {
				SaveManager.UpgradeToy();
			}
			
			UpdateUpgradeGUI(index);
			UpdateShop();
		}
		else {
			WorldSound.s.PlayAudioSound(WorldSound.s.notEnoughTreats);
		}
	}
	
	/// <summary>
	/// Sets the slider to level/3, so level 2 gives about 0.667 and level 3 gives 1. The label
	/// shows the next price, or "Max" at level 3.
	/// </summary>
	private void UpdateUpgradeGUI(int index) {
		int level = 0;
		
		// hourglass
		if (index < 3) {
			switch (index) {
				case 0:
				level = SaveManager.hourglassLevel;
				break;
				case 1:
				level = SaveManager.treatLevel;
				break;
				case 2:
				level = SaveManager.toyLevel;
				break;

			}
			
			
		} else {
			Debug.LogError("ERROR::GUIManager::Upgrade GUI can not process index of " + index);
		}
		

		// ssliders
		upgradeSliders[index].value = 1f/3f * level;
		
		// labels
		if (level < 3) {
			upgradeLabels[index].text = upgradePrices[level].ToString();
		} else {
			upgradeLabels[index].text = "Max";
		}
	}
	
	/// <summary>
	/// Same flow as BuySpeed, using shopPrices[1] and reporting "Shield".
	/// </summary>
	private void BuyShield() {
		if (SaveManager.GetCoins() >= shopPrices[1]) {
			SaveManager.SetCoins(SaveManager.GetCoins() - shopPrices[1]);
			SaveManager.ModifyShieldBy(1);
			UpdateShop();
			
			MissionManager.Instance.ShopEvent("Shield");
			WorldSound.s.PlayAudioSound(WorldSound.s.purchasePowerUp);
		}
		else {
			WorldSound.s.PlayAudioSound(WorldSound.s.notEnoughTreats);
		}
	}
	
	/// <summary>
	/// Same flow as BuySpeed, using shopPrices[3] and reporting "Revive".
	/// </summary>
	private void BuyRevive() {
		if (SaveManager.GetCoins() >= shopPrices[3]) {
			SaveManager.SetCoins(SaveManager.GetCoins() - shopPrices[3]);
			SaveManager.ModifyReviveBy(1);
			UpdateShop();
			
			MissionManager.Instance.ShopEvent("Revive");
			WorldSound.s.PlayAudioSound(WorldSound.s.purchasePowerUp);
		}
		else {
			WorldSound.s.PlayAudioSound(WorldSound.s.notEnoughTreats);
		}
	}
	/****** Power ups */
	private void ActivateSpeed() {
		// Only one start power-up can be used per offer, and none while paused; using one consumes
		// a single saved unit.
		if (startPowerAct || showPause) {
			return;
		}
		startPowerAct = true;
		 
		CharacterManager.Instance.ThunderRide();
		SaveManager.ModifyExtraSpeedBy(-1);
	}
	
	private void ActivateShield() {
		if (startPowerAct || showPause) {
			return;
		}
		startPowerAct = true;
		
		CharacterManager.Instance.RaiseShield();
		SaveManager.ModifyShieldBy(-1);
	}
	
	private void ActivateSonicWave() {
		if (startPowerAct || showPause) {
			return;
		}
		startPowerAct = true;
		
		// The sonic wave is handed to the level generator's power-up object rather than the
		// character.
		LevelGenerator.Instance.powerUpMain.SetSonicBlastFirst();
		SaveManager.ModifySonicWaveBy(-1);
	}
	
	// Reviving
	private void ActivateRevive() {
		// Only raises the flag; ShowRevive polls it and performs the revive.
		reviveActivated = true;
	}
	
	/// <summary>
	/// Starts a run once until QuitToMain clears starting. It offers the revive button when revives
	/// are owned and closes the top menu (the true argument deactivates it after the slide) or else
	/// hides the play panel.
	/// </summary>
	public void StartToPlay() {
		if (starting) {
			return;
		}
		starting = true;

		WorldSound.s.PlayAudioSound(WorldSound.s.startGame);
		if (SaveManager.GetRevive() > 0) {
			EnableDisable(mainGUIElements[2], true);
		}
		if (!mainMenuTopHidden) {
			mainMenuTopHidden = true;
			StartCoroutine(FadeScreen(0.25f, 0f)); 
			StartCoroutine(MoveMenu(mainMenuElements[0].transform, 0,  32, 0.25f, true));
		} else {
			EnableDisable(mainMenuElements[1], false);
		}
		
		LevelManager.Instance.StartLevel();
		
		pauseButton.SetActive(true);
		darknessRange.SetActive(true);		
		EnableDisable(mainGUIElements[3], true);
		
		// The tutorial is started only for players who have not played it yet.
		if(!tutorialManager.PlayedTutorial){
			tutorialManager.StartGame();
		}
	}

	private void EnableDisable(GameObject what, bool activate) {
		what.SetActive(activate);
	}
	
	/** async game logic stuff */
	
	private IEnumerator Resume() {
		// The 0.6 s wait outlasts the 0.45 s slide and the 0.4 s fade, so gameplay resumes after
		// the pause panel has left.
		StartCoroutine(FadeScreen(0.4f, 0f));
		StartCoroutine(MoveMenu(pauseElements[0].transform, 0, 59, 0.45f, false));
		
		yield return new WaitForSeconds(0.6f);
		// Cleared only after the wait, so the HUD refresh and the pause-aware timers stay frozen
		// during the animation.
		showPause = false;
		
		if(!tutorialManager.PlayedTutorial){
		tutorialPanel.SetActive(true);
		}
		
		WorldSound.s.PauseThunderRide(false);
		CharacterManager.Instance.Resume();
		LevelManager.Instance.ResumeGame();
		
		CharacterManager.Instance.EnableDisableSpray(true);
	
	}
	
	private IEnumerator Restart() {
		// A stop by name ends only coroutines started with the string overload, which is how
		// ShowStartPowerUps starts MovePowerUpSelection.
		StopCoroutine("MovePowerUpSelection");
		startPowerAct = false;
		ResetPowerupSelection();
		
		StartCoroutine(FadeScreen(0.4f, 1f));
		
		// The screen fades to opaque for 0.2 s first, so the panels move while the screen is dark.
		yield return new WaitForSeconds(0.2f);
		TutorialManager.Instance.QuitTutorial();
		if (showPause) {
			showPause = false;
			StartCoroutine(MoveMenu(pauseElements[0].transform, 0, 59, 0.45f, false));
			
			EnableDisable(mainGUIElements[3], true);
		}
		else {
			// A time of 0 makes MoveMenu's rate infinite, so with a nonzero frame time its first
			// step pushes i past 1 and the clamped Lerp places the panel at the target in one
			// frame.
			StartCoroutine(MoveMenu(finishMenu.transform, -120, -40, 0f, false));
			StartCoroutine(MoveMenu(endMenu.transform, 0, -60, 0.55f, false));
			
			EnableDisable(mainGUIElements[3], true);
			
		}
		
		
		// After this wait the screen fades back in and LevelManager restarts the level.
		yield return new WaitForSeconds(0.5f);
		
		StartCoroutine(FadeScreen(0.4f, 0f));
		EnableDisable(mainMenuElements[0], false);
		LevelManager.Instance.Restart();
	}
	
	/// <summary>
	/// Opens the shop from the finish screen after the finish panel has been moved away.
	/// </summary>
	private IEnumerator MenuShop() {
		StartCoroutine(MoveMenu(finishMenu.transform, -120, -40, 0f, false));
		yield return new WaitForSeconds(0.5f);
		
		UpdateShop();
		
		shopHidden = false;		
		StartCoroutine(MoveMenu(mainMenuElements[2].transform, 0, -55, 0.4f, false));
	}
	
	private IEnumerator QuitToMain() {
		
		// Clearing starting lets StartToPlay run again for the next run.
		starting = false;
		
		StartCoroutine(FadeScreen(0.4f, 1f));
		if (showPause) {
			showPause = false;
			StartCoroutine(MoveMenu(pauseElements[0].transform, 0, 59, 0.45f, false));
		}
		else {
			StartCoroutine(MoveMenu(finishMenu.transform, -120, -40f, 0f, false));
			StartCoroutine(MoveMenu(endMenu.transform, 0, -60, 0.55f, false));
		}
		
		EnableDisable(mainGUIElements[1], false);
		EnableDisable(mainGUIElements[2], false);
		
		CharacterManager.Instance.DisablePowerupText();
		
		MissionManager.Instance.UpdateSavedStatus();
		
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(FadeScreen(0.4f, 0f));
		
		// Looks up the object named "Character" by name to reset its bar.
		GameObject.Find("Character").GetComponent<Anxiety>().ResetBar();
		
		EnableDisable(mainMenuElements[0], true);
		aScript.ToggleAnxious(false);
		LevelManager.Instance.QuitToMain();
		
		TutorialManager.Instance.QuitTutorial();
		
		

		
		// Clears and hides the character's particle effects so none remain on the main menu.
		CharacterManager.Instance.wispsFX.Clear();
		CharacterManager.Instance.wisps.gameObject.SetActive(false);		
		CharacterManager.Instance.EnableDisableSpray(false);
		
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		
	}
	
	/// <summary>
	/// Linear tween of localPosition that keeps z. With time 0.4 the rate is 2.5, and at 60 fps i
	/// rises about 0.042 per frame, taking about 24 frames. When hide is true, the object is
	/// deactivated once the tween ends.
	/// </summary>
	private IEnumerator MoveMenu(Transform menuTransform, float endPosX, float endPosY, float time, bool hide) {
		canClick = false;
		
		float i = 0f;
		float rate = 1f/time;
		
		Vector3 startPos = menuTransform.localPosition;
		Vector3 endPos = new Vector3(endPosX, endPosY, menuTransform.localPosition.z);
		
		while (i < 1f) {
			i += Time.deltaTime * rate;
			menuTransform.localPosition = Vector3.Lerp(startPos, endPos, i);
			yield return 0;
		}
		
		if (hide) {
			EnableDisable(menuTransform.gameObject, false);
		}
		
		canClick = true;
		
   	}
	
	private void ResetPowerupSelection() {
		
		
		
		// Puts each power-up that is still owned at (0,-40) and activates it; unlike
		// ShowStartPowerUps, it does not spread them sideways.
		bool speed = SaveManager.GetExtraSpeed() > 0;
		bool shield = SaveManager.GetShield() > 0;
		bool sonic = SaveManager.GetSonicWave() > 0;
		
		if (speed) {
			startPowerUps[0].transform.localPosition = new Vector3(0, -40, 0);
			EnableDisable(startPowerUps[0], true);
			
		}
		
		if (shield) {
			startPowerUps[1].transform.localPosition = new Vector3(0, -40, 0);
			EnableDisable(startPowerUps[1], true);
		}
		
		if (sonic) {
			startPowerUps[2].transform.localPosition = new Vector3(0, -40, 0);
			EnableDisable(startPowerUps[2], true);
		}
		
		
	}
	
	/// <summary>
	/// After 0.5 s, slides the offered power-ups up to y -26.5 and gives a window of 3 s of
	/// unpaused time. If one is used, they slide down and hide, and after 0.5 s of unpaused time
	/// the flag clears and the named stop ends this run. Otherwise they hide when the window
	/// closes.
	/// </summary>
	private IEnumerator MovePowerUpSelection(bool[] arg) {
		
		
		bool sonic = false;
		
		bool speed = arg[0];
		bool shield = arg[1];
		sonic = arg[2];
	
		yield return new WaitForSeconds(0.5f);
		
		if (speed) {
			StartCoroutine(MoveMenu(startPowerUps[0].transform, startPowerUps[0].transform.localPosition.x, -26.5f, 0.4f, false));
		}
		if (shield) {
			StartCoroutine(MoveMenu(startPowerUps[1].transform, startPowerUps[1].transform.localPosition.x, -26.5f, 0.4f, false));
		}
		if (sonic) {
			StartCoroutine(MoveMenu(startPowerUps[2].transform, startPowerUps[2].transform.localPosition.x, -26.5f, 0.4f, false));
		}		
		
		double waited = 0;
		// Time only accumulates on unpaused frames, so pausing extends the window.
		while (waited <= 3) {
			if (!showPause) {
				waited += Time.deltaTime;
			}
			if (startPowerAct) {
				
				yield return new WaitForSeconds(0.1f);
				
				if (speed) {
					StartCoroutine(MoveMenu(startPowerUps[0].transform, startPowerUps[0].transform.localPosition.x, -45, 0.4f, true));
				}
				if (shield) {
					StartCoroutine(MoveMenu(startPowerUps[1].transform, startPowerUps[1].transform.localPosition.x, -45f, 0.4f, true));	
				}
				if (sonic) {
					StartCoroutine(MoveMenu(startPowerUps[2].transform, startPowerUps[2].transform.localPosition.x, -45f, 0.4f, true));	
				}
				
				double waited2 = 0;
				while(waited2 <= 0.5){
					if(!showPause){
					waited2 +=Time.deltaTime;
					}
					yield return 0;
				}
				
				startPowerAct = false;
				StopCoroutine("MovePowerUpSelection");
			}
			yield return 0;
		}
		
		if (speed) {
			StartCoroutine(MoveMenu(startPowerUps[0].transform, startPowerUps[0].transform.localPosition.x, -45f, 0.4f, true));
		}
		if(shield){
			StartCoroutine(MoveMenu(startPowerUps[1].transform, startPowerUps[1].transform.localPosition.x, -45f, 0.4f, true));
		}
		if (sonic) {
			StartCoroutine(MoveMenu(startPowerUps[2].transform, startPowerUps[2].transform.localPosition.x, -45f, 0.4f, true));
		}
	}
	
	/// <summary>
	/// Shrinks the button to 0.8 of its scale; ButtonUp multiplies by 1.25, which restores it
	/// because 0.8 × 1.25 = 1.
	/// </summary>
	public void ButtonDown(Transform button) {
		
		if (!canClick) {
			return;
		}
		
		if (!clicked) {
			clicked = true;
			Vector3 scale = button.transform.localScale;
			button.transform.localScale = scale * 0.8f;
			WorldSound.s.PlayAudioSound(WorldSound.s.tapButton);
		}
	}
	
	/// <summary>
	/// Dispatches on the GameObject's name, so a button renamed in the scene silently stops
	/// responding.
	/// </summary>
	public void ButtonUp(Transform button) {
		
		if (!canClick) {
			return;
		}
		
		if (clicked) {
			clicked = false;
			Vector3 scale = button.transform.localScale;
			button.transform.localScale = scale * 1.25f;
		}
		
		switch (button.name) {
			// Main Menu
			case "PauseShowButton":
				EnableDisable(mainGUIElements[3], false);
				pauseButton.SetActive(false);
				Pause();
				break;
			case "Resume":
				EnableDisable(mainGUIElements[3], true);
				pauseButton.SetActive(true);

				darknessRange.SetActive(true);
				// Started by string name, so a matching StopCoroutine by name could cancel it.
				StartCoroutine("Resume");
				break;
			case "Retry":
							
				pauseButton.SetActive(true);
	
				darknessRange.SetActive(true);		
				StartCoroutine("Restart");
				break;
			case "Quit":
				StartCoroutine("QuitToMain");
				break;
			case "MainArrow":
				MainMenuArrowTrigger(button.renderer.material);
				break;
			
			case "Missions":
				levelsButton.SetActive(false);
				shopButton.SetActive(false);
				settingsButton.SetActive(false);
						
				TriggerMainMissionList();
				darknessRange.SetActive(false);
				break;
			case "Levels":
				shopButton.SetActive(false);
				settingsButton.SetActive(false);
				questsButton.SetActive(false);
				darknessRange.SetActive(false);
				TriggerLevelsList();
				break;
			case "Settings":
				shopButton.SetActive(false);
				levelsButton.SetActive(false);
				questsButton.SetActive(false);
				darknessRange.SetActive(false);
				TriggerSettings();
				break;
			case "Shop":
				levelsButton.SetActive(false);
				settingsButton.SetActive(false);
				questsButton.SetActive(false);
				TriggerShop();
				break;
			
			case "MenuShop":
				StartCoroutine("MenuShop");
				break;
			case "PlayTriggerer":
				StartToPlay();
				break;
			
			// Shop
			case "BuySpeed":
				BuySpeed();
				break;
			case "UpgradeTreat":
				UpgradeTreat(1);
				break;
			case "UpgradeHourglass":
				UpgradeTreat(0);
				break;		
			case "UpgradeToy":
				UpgradeTreat(2);
				break;
			case "BuyShield":
				BuyShield();
				break;
			case "BuyRevive":
				BuyRevive();
				break;
			
			// Power ups
			case "ExtraSpeedActivation":
				ActivateSpeed();
				break;
			case "ShieldActivation":
				ActivateShield();
				break;
			case "SonicWaveActivation":
				ActivateSonicWave();
				break;
			case "ReviveActivation":
				ActivateRevive();
				break;
			
			// Settings
			case "MusicEnabler":
				// The music and audio buttons act only while the shop is closed.
				if (shopHidden) ToggleMusic();
				break;
			case "MusicDisabler":
				if (shopHidden) ToggleMusic();
				break;
			case "AudioEnabler":
				if (shopHidden) ToggleAudio();
				break;
			case "AudioDisabler":
				if (shopHidden) ToggleAudio();
				break;
			case "Tutorial Label":
				ToggleTutorial ();
				break;

		}
	}
	
	/// <summary>
	/// "On" means the tutorial has not been played and will run; "Off" means it has been played.
	/// </summary>
	void StartTutorialText(){
	
		
		bool playedTutorial = TutorialManager.Instance.PlayedTutorial;
		if(playedTutorial){
		tutorialStatus.text = "Off";
		}else{
			tutorialStatus.text = "On";
		}
	}
	
	void ToggleTutorial(){
				
		bool playedTutorial = TutorialManager.Instance.PlayedTutorial;
		
		// A played tutorial is reset so it runs again; an unplayed one is disabled.
		if(playedTutorial){
			TutorialManager.ResetTutorial();
			tutorialStatus.text = "On";
		}else{
			TutorialManager.DisableTutorial();
			tutorialStatus.text = "Off";
		}
	}
	
	/// <summary>
	/// Saves missions, shows the finish panel with distance and coins, updates the best distance,
	/// and adds the run's coins to the saved balance.
	/// </summary>
	public void ShowEnd() {
		MissionManager.Instance.Save();
		
		EnableDisable(finishMenu, true);
		
		int distance = (int)LevelGenerator.Instance.distance;
		int coinNumber = LevelManager.Instance.Coins();
		
		finishTexts[0].text = distance.ToString();
		finishTexts[1].text = coinNumber.ToString();
		
		// The best distance is replaced only on a strictly greater distance.
		if (distance > SaveManager.GetBestDistance()) {
			SaveManager.SetBestDistance(distance);
		}
		
		SaveManager.SetCoins(SaveManager.GetCoins() + coinNumber);

		StartCoroutine(FadeScreen(0.4f, 0.7f)); 
		StartCoroutine(MoveMenu(finishMenu.transform, 5, 5, 0f, false));
		
			EnableDisable(mainGUIElements[3], false);
		
		pauseButton.SetActive(false);
		darknessRange.SetActive(false);
	}
	
	// Level Complete
	
	public void ShowLevelComplete() {
		
		// Pauses the character and the level before saving missions and adding the collected coins
		// to the saved balance.
		CharacterManager.Instance.Pause();
		LevelManager.Instance.PauseGame();
		
		MissionManager.Instance.Save();
		
		EnableDisable(endMenu, true);
		
		tutorialManager.BroadcastMessage("RevealMap", null, SendMessageOptions.DontRequireReceiver);
		tutorialManager.BroadcastMessage("UnlockDiary", null, SendMessageOptions.DontRequireReceiver);
	
		int coinNumber = LevelManager.Instance.Coins();
		
		endTexts[0].text = coinNumber.ToString();
		
		SaveManager.SetCoins(SaveManager.GetCoins() + coinNumber);
		
		
		StartCoroutine(FadeScreen(0.4f, 0.7f)); 
		StartCoroutine(MoveMenu(endMenu.transform, 5, 5, 0f, false));
		
		EnableDisable(mainGUIElements[3], false);
		
		pauseButton.SetActive(false);
		darknessRange.SetActive(false);
		
		CharacterManager.Instance.EnableDisableSpray(false);
		
	}
	
	//** Power ups gui
	
	public void ShowStartPowerUps() {
		// Lays out the owned start power-ups. One is centered at x 0; two sit at -7.5 and +3.5
		// (for example, shield at -7.5 and sonic at +3.5 when speed is not owned); three sit at
		// -15, 0 and +15.
		bool speed = SaveManager.GetExtraSpeed() > 0;
		bool shield = SaveManager.GetShield() > 0;
		bool sonic = SaveManager.GetSonicWave() > 0;
		
		int number = 0;
		if (speed) { number++; }
		if (shield) { number++; }
		if (sonic) { number++; }
		
		if (number == 1) {
			// One power Left
			if (speed) {
				startPowerUps[0].transform.localPosition = new Vector3(0, -40, 0);
				EnableDisable(startPowerUps[0], true);
			} else if (shield) {
				startPowerUps[1].transform.localPosition = new Vector3(0, -40, 0);
				EnableDisable(startPowerUps[1], true);
			} else {
				startPowerUps[2].transform.localPosition = new Vector3(0, -40, 0);
				EnableDisable(startPowerUps[2], true);
			}
		} else if (number == 2) {
			// two powers left
			if (speed) {
				startPowerUps[0].transform.localPosition = new Vector3(-7.5f, -40, 0);
				EnableDisable(startPowerUps[0], true);
			}
			if (shield) {
				if (speed) {
					startPowerUps[1].transform.localPosition = new Vector3(+3.5f, -40, 0);
				} else {
					startPowerUps[1].transform.localPosition = new Vector3(-7.5f, -40, 0);
				}
				EnableDisable(startPowerUps[1], true);
			}
			if (sonic) {
				startPowerUps[2].transform.localPosition = new Vector3(+3.5f, -40, 0);
				EnableDisable(startPowerUps[2], true);
			}
		} else if (number == 3) {
			// three powers left
			startPowerUps[0].transform.localPosition = new Vector3(-15, -40, 0);
			EnableDisable(startPowerUps[0], true);
			startPowerUps[1].transform.localPosition = new Vector3(0, -40, 0);
			EnableDisable(startPowerUps[1], true);
			startPowerUps[2].transform.localPosition = new Vector3(+15, -40, 0);
			EnableDisable(startPowerUps[2], true);
		}
		
		// With none owned, nothing is positioned here, but the coroutine still starts with all
		// three flags false.
		bool[] arg = new bool[] {speed, shield, sonic};
		// Started by name so Restart can cancel it; the bool array is passed as the single
		// argument.
		StartCoroutine("MovePowerUpSelection", arg);
	}
	
	/// <summary>
	/// Shows the HUD panel and turns on the Anxiety behaviour for the run.
	/// </summary>
	public void ActivateMainGUI() {
		showMainGUI = true;
		EnableDisable(mainGUIElements[0], true);
		
		aScript.ToggleAnxious(true);
	}
	
	public void DeactivateMainGUI() {
		showMainGUI = false;
		EnableDisable(mainGUIElements[0], false);
		
		aScript.ToggleAnxious(false);
	}
	
	public void ActivateMainMenu() {
		EnableDisable(mainMenuElements[1], true);
	}
	
	public void DeactivateMainMenu() {
		EnableDisable(mainMenuElements[1], false);
	}
	
	public void RevivePicked() {
		EnableDisable(mainGUIElements[1], true);
	}
	
	/// <summary>
	/// Maps num 0 to mainGUIElements[1] and 1 to mainGUIElements[2]; any other value is ignored.
	/// </summary>
	public void DisableReviveGUI(int num) {
		if (num == 0 || num == 1) {
			EnableDisable(mainGUIElements[num + 1], false);
		}
	}
	
	public void EnableReviveGUI() {
		if (SaveManager.GetRevive() > 0) {
			EnableDisable(mainGUIElements[2], true);
		}
	}
	
	/// <summary>
	/// Copies each mission's text to its three labels.
	/// </summary>
	public void UpdateMissionTexts(string text1, string text2, string text3) {
		missionTexts[0].text = text1;
		missionTexts[1].text = text1;
		missionTexts[2].text = text1;
		missionTexts[3].text = text2;
		missionTexts[4].text = text2;
		missionTexts[5].text = text2;
		missionTexts[6].text = text3;
		missionTexts[7].text = text3;
		missionTexts[8].text = text3;
	}
	
	/// <summary>
	/// Clamps progress to the goal, so a=7 and b=5 shows "5/5"; an i outside 0 to 2 changes
	/// nothing.
	/// </summary>
	public void UpdateMissionStatus(int i, int a, int b) {
		if (a > b) {
			a = b;
		}
		
		switch (i) {
			
			case 0:
				missionStatus[0].text = a + "/" + b;
				missionStatus[1].text = a + "/" + b;
				missionStatus[2].text = a + "/" + b;
				break;
			case 1:
				missionStatus[3].text = a + "/" + b;
				missionStatus[4].text = a + "/" + b;
				missionStatus[5].text = a + "/" + b;
				break;
			case 2:
				missionStatus[6].text = a + "/" + b;
				missionStatus[7].text = a + "/" + b;
				missionStatus[8].text = a + "/" + b;
				break;
		}
	}
	
	/// <summary>
	/// Slides startPowerUps[3] up and waits 3 s; unlike the other offers, this timer also counts
	/// while paused. After a revive, the loop keeps running until the 3 s pass, with
	/// reviveActivated reset so the revive happens once.
	/// </summary>
	public IEnumerator ShowRevive() {
		
		StartCoroutine(MoveMenu(startPowerUps[3].transform, startPowerUps[3].transform.localPosition.x, -26.5f, 0.4f, false));
		bool activated = false;
		
		double waited = 0;
		while (waited <= 3) {
			
			waited += Time.deltaTime;
			if (reviveActivated) {
				yield return new WaitForSeconds(0.2f);
				StartCoroutine(MoveMenu(startPowerUps[3].transform, startPowerUps[3].transform.localPosition.x, -45, 0.4f, false));
				yield return new WaitForSeconds(0.5f);
				LevelManager.Instance.Revive();
				
				reviveActivated = false;
				activated = true;
			}
			yield return 0;
		}
		
		// If no revive was taken in the window, the button slides away and the run ends through
		// ShowEnd.
		if (!activated) {
			StartCoroutine(MoveMenu(startPowerUps[3].transform, startPowerUps[3].transform.localPosition.x, -45, 0.4f, false));
			yield return new WaitForSeconds(0.5f);
			ShowEnd();			
		}
	}
	
	/// <summary>
	/// Expects text as "mission|coins"; without a '|', newText[1] throws. Uses the first free of
	/// three notification slots, with y targets 21, 4 and -14, and drops the message if all three
	/// are busy.
	/// </summary>
	public IEnumerator ShowMissionComplete(string text) {
		GameObject go = null;
		UILabel t = null;
		UILabel t2 = null;
		int nIndex = 0;
		float yPosTarget = 0f;
		
		string[] newText = text.Split('|');
		
		string missionText = newText[0];
		string coinText = "+ " + newText[1];
		
		WorldSound.s.PlayAudioSound(WorldSound.s.reward);
	
		if (!mNotification1Used) {
			go = missionNotification[0];
			// Finds the slot's child object named "Text" for the mission line.
			t = go.transform.FindChild("Text").GetComponent<UILabel>();
			t2 = coinLabel1;
			rewardFX1.Play();
			mNotification1Used = true;
			nIndex = 1;
			yPosTarget = 21;
		} else if (mNotification1Used && !mNotification2Used) {
			go = missionNotification[1];
			t = go.transform.FindChild("Text").GetComponent<UILabel>();
			t2 = coinLabel2;
			rewardFX2.Play();
			yPosTarget = 4;
			mNotification2Used = true;
			nIndex = 2;
		} else if (mNotification1Used && mNotification2Used && !mNotification3Used) {
			go = missionNotification[2];
			t = go.transform.FindChild("Text").GetComponent<UILabel>();
			t2 = coinLabel3;
			rewardFX3.Play();
			yPosTarget = -14;
			mNotification3Used = true;
			nIndex = 3;
		} else {
			StopCoroutine("ShowMissionComplete");
			yield break;
		}
		
		t.text = missionText;
		t2.text = coinText;
		
		StartCoroutine(MoveMenu(go.transform, 26f, yPosTarget, 0f, false));
		
		// Shows the notification for 2 s of unpaused time.
		double waited = 0;
		while (waited <= 2) {
			if (!showPause) {
				waited += Time.deltaTime;
			}
			yield return 0;
		}
		
		StartCoroutine(MoveMenu(go.transform, 46f, 42f, 0f, false));
		
		// Clears all three reward effects, not just this slot's.
		rewardFX1.Clear();
		rewardFX2.Clear();
		rewardFX3.Clear();
		
		waited = 0;
		while (waited <= 0.5) {
			if (!showPause) {
				waited += Time.deltaTime;
			}
			yield return 0;
		}
		
	
		// Frees only this coroutine's slot, after its 0.5 s exit wait.
		if (nIndex == 1) {
			mNotification1Used = false;
		} else if (nIndex == 2) {
			mNotification2Used = false;
		} else if (nIndex == 3) {
			mNotification3Used = false;
		}
	}
	
	/// <summary>
	/// Tweens the overlay material's alpha from its current value to `to` and keeps the RGB. With
	/// time 0.25 the rate is 4, so the fade finishes in roughly a quarter second of frame time.
	/// </summary>
	public IEnumerator FadeScreen(float time, float to) {
		float i = 0f;
		float rate = 1f/time;
		
		Color start = overlay.material.color;
		Color end = new Color(start.r, start.g, start.b, to);
		
		while (i < 1f) {
			i += Time.deltaTime * rate;
			overlay.material.color = Color.Lerp(start, end, i);
			yield return 0;
		}
   	}
}
