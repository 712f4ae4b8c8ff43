/*
 * Most tests build a scene with Load or Scene, often set saved values through PlayerPrefs first,
 * then drive the game with text steps passed to Do: clicks on named objects, waits in seconds,
 * taps, key presses and hits between two named objects. They read results back through Obj, Text,
 * Y, Notice and Distance, and through SaveManager and the game's singletons. They also read the
 * Printed text, which holds logged lines such as those of the stub AudioSource. Restart comes
 * where a value must outlive a fresh start. Many distance ranges rest on the run covering about 10
 * m per second, as RunHudCountsTreatsAndMetres shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game does, run as the start runs it.
public class FeatureTests : GameTest
{
	[Fact]
	public void TitleScreenPlayLoadsIntroThenTheLevel()
	{
		Load("IntroMenu");
		// After 0.02 s the load screen is up; only after the further 0.1 s is the level's
		// GUIManager there, with the first mission at its opening text.
		Do("click Play", "wait 0.02");
		Assert.NotNull(GameObject.Find("LoadScreen"));
		Do("wait 0.1");
		Assert.NotNull(GameObject.Find("GUIManager"));
		Assert.Equal("Run 200m in one run", Text("Mission1Text1"));
	}

	[Fact]
	public void MainMenuComesUpWithSavedSettings()
	{
		// Each key is set before Load so the menu reads it at start: Music 0 leaves the enabler
		// button showing, Unlocked Level 3 hides lock 3 but not lock 4, and Mission 1 at 4 with
		// data 300 gives the text and the 300/1000 count checked below.
		PlayerPrefs.SetInt("Music", 0);
		PlayerPrefs.SetInt("Played Tutorial", 0);
		PlayerPrefs.SetInt("Hourglass Level", 1);
		PlayerPrefs.SetInt("Unlocked Level", 3);
		PlayerPrefs.SetInt("Mission 1", 4);
		PlayerPrefs.SetInt("Mission 1 Data", 300);
		Load("Level1");
		Assert.True(Obj("MusicEnabler").activeSelf);
		Assert.False(Obj("MusicDisabler").activeSelf);
		Assert.True(Obj("AudioDisabler").activeSelf);
		Assert.Equal("On", Text("TutorialStatus"));
		Assert.Equal("500", Text("HourglassPrice"));
		// Hourglass Level 1 fills a third of the slider, which fits the toy test, where three
		// upgrades fill it.
		Assert.Equal(1f / 3f, Obj("HourglassSlider").GetComponent<UISlider>().value, 3);
		Assert.False(Obj("lockLevel3").activeSelf);
		Assert.True(Obj("lockLevel4").activeSelf);
		Assert.Equal("Run 1000m in all", Text("Mission1Text1"));
		Assert.Equal("300/1000", Text("Mission1Status1"));
		Assert.Equal("Pick up 3 treats in one run", Text("Mission2Text2"));
	}

	[Fact]
	public void MenuPanelsOpenAndCloseAsGUIManagerSays()
	{
		Load("Level1");
		// MainArrow moves the top panel between y 32 and 22; Missions opens its list from -180 to
		// -80 and shows MissionsOpen.
		Do("click MainArrow", "wait 0.5");
		Assert.Equal(22, Y("MainMenuTop"));
		Do("click Missions", "wait 0.5");
		Assert.Equal(-80, Y("MissionsPanel"));
		Assert.True(Obj("MissionsOpen").activeSelf);
		// the arrow closes the missions list first, then the top panel
		Do("click MainArrow", "wait 0.5");
		Assert.Equal(-180, Y("MissionsPanel"));
		Assert.False(Obj("MissionsOpen").activeSelf);
		Assert.Equal(22, Y("MainMenuTop"));
		Do("click MainArrow", "wait 0.5");
		Assert.Equal(32, Y("MainMenuTop"));
		// Settings and Shop shut each other: opening the shop slides settings back to x -117 and
		// hides SettingsOpen; Levels then sends the shop to -134, and a second Levels click sends
		// its own panel to 8.
		Do("click Settings", "wait 0.5");
		Assert.Equal(0, Obj("SettingsPanel").transform.localPosition.x);
		Do("click Shop", "wait 0.5");
		Assert.Equal(-55, Y("ShopPanel"));
		Assert.Equal(-117, Obj("SettingsPanel").transform.localPosition.x);
		Assert.False(Obj("SettingsOpen").activeSelf);
		Do("click Levels", "wait 0.5");
		Assert.Equal(-134, Y("ShopPanel"));
		Assert.Equal(-28, Y("LevelsPanel"));
		Do("click Levels", "wait 0.5");
		Assert.Equal(8, Y("LevelsPanel"));
	}

	[Fact]
	public void ShopSellsPowerUpsForTreats()
	{
		PlayerPrefs.SetInt("Coins", 400);
		Load("Level1");
		// 400, less 150 for the shield (as the mission test's 228 - 150 + 30 shows), plus the 30
		// reward, less 100 for the speed leaves 180, which ShopTreats shows too.
		Do("click Shop", "wait 0.5", "click BuyShield", "wait 0.1", "click BuySpeed");
		// the shield mission's 30 come before the speed is bought
		Assert.Equal(180, SaveManager.GetCoins());
		Assert.Equal("180", Text("ShopTreats"));
		Assert.Equal("x 1", Text("ShieldStock"));
		Assert.Equal("x 1", Text("SpeedStock"));
		// the shop mission is done
		Assert.Equal("Buy a shield", Notice(1));
		Assert.Equal("+ 30", Text("NotificationTreats1"));
		// With 180 treats the revive cannot be bought, so the last sound is notEnoughTreats and
		// neither the treats nor the revive stock change.
		Do("click BuyRevive");
		Assert.EndsWith("plays notEnoughTreats", Printed.Trim());
		Assert.Equal(180, SaveManager.GetCoins());
		Assert.Equal(0, SaveManager.GetRevive());
	}

	[Fact]
	public void UpgradesRiseInPriceUpToMaxAndStaySaved()
	{
		PlayerPrefs.SetInt("Coins", 2000);
		Load("Level1");
		// Three toy upgrades and one hourglass upgrade use up all 2000 treats; the toy is then at
		// Max with a full slider, while the hourglass, one step up, asks 500.
		Do("click UpgradeToy", "click UpgradeToy", "click UpgradeToy", "click UpgradeHourglass");
		Assert.Equal(0, SaveManager.GetCoins());
		Assert.Equal("Max", Text("ToyPrice"));
		Assert.Equal(1f, Obj("ToySlider").GetComponent<UISlider>().value, 3);
		Assert.Equal("500", Text("HourglassPrice"));
		Assert.Equal("250", Text("TreatPrice"));
		// A maxed upgrade takes nothing: with 5000 set straight into PlayerPrefs, one more toy
		// click leaves 5000; after Restart both prices are as before, so the levels were saved.
		PlayerPrefs.SetInt("Coins", 5000);
		Do("click UpgradeToy");
		Assert.Equal(5000, SaveManager.GetCoins());
		Restart();
		Assert.Equal("Max", Text("ToyPrice"));
		Assert.Equal("500", Text("HourglassPrice"));
	}

	[Fact]
	public void SettingsAreSavedAndAppliedAtTheNextStart()
	{
		Load("Level1");
		// The waits let each panel settle before the next click. One Tutorial Label click leaves
		// the tutorial On and Played Tutorial at 0; the click after Restart turns it Off and
		// stores 1.
		Do("click MusicDisabler", "wait 0.5", "click AudioDisabler", "wait 0.5", "click Tutorial Label");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("On", Text("TutorialStatus"));
		Assert.Equal(0, PlayerPrefs.GetInt("Played Tutorial"));
		// After Restart the saved zeros come back: both enabler buttons show, the volume is 0 and
		// the world music is stopped.
		Restart();
		Assert.True(Obj("MusicEnabler").activeSelf);
		Assert.True(Obj("AudioEnabler").activeSelf);
		Assert.Equal(0, AudioListener.volume);
		Assert.EndsWith("WorldMusic stops", Printed.Trim());
		Do("wait 0.5", "click AudioEnabler", "wait 0.5", "click Tutorial Label");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("Off", Text("TutorialStatus"));
		Assert.Equal(1, PlayerPrefs.GetInt("Played Tutorial"));
	}

	[Fact]
	public void RunHudCountsTreatsAndMetres()
	{
		PlayerPrefs.SetInt("Revive", 1);
		Load("Level1");
		// Two seconds of run give about 20 m, about 10 m/s. The label pads the whole metres to
		// four digits, so 19.8 shows as 0019m.
		Do("click PlayTriggerer", "wait 2");
		Assert.InRange(Distance, 19, 21);
		Assert.Equal(((int)Distance).ToString("0000") + "m", Text("DistanceText"));
		Assert.Equal("0000", Text("TreatsText"));
		// One saved revive makes the revive button show during the run.
		Assert.True(Obj("ReviveButton").activeSelf);
		// no cut past four digits
		LevelGenerator.Instance.distance = 12345;
		Do("wait 0.02");
		Assert.Equal("12345m", Text("DistanceText"));
	}

	[Fact]
	public void StartPowerUpsOnePerOfferSpendStock()
	{
		PlayerPrefs.SetInt("Extra Speed", 1);
		PlayerPrefs.SetInt("Shield", 1);
		PlayerPrefs.SetInt("Sonic Wave", 1);
		Load("Level1");
		// Only one start power-up is taken per offer: extra speed is spent, and the shield click
		// after it leaves the shield stock at 1.
		Do("click PlayTriggerer", "wait 1", "click ExtraSpeedActivation", "click ShieldActivation");
		Assert.Equal(0, SaveManager.GetExtraSpeed());
		Assert.Equal(1, SaveManager.GetShield());
		Assert.Equal("Thunder Ride", Text("PowerUpText"));
		Assert.Contains("WorldMusic plays thunderDog", Printed);
		// the thunder ride doubles the speed for its time
		float before = Distance;
		Do("wait 1");
		Assert.InRange(Distance - before, 19, 21);
		// Retry gives a fresh offer when the run restarts, so sonic wave can be used and spent
		// while the shield stock is still untouched.
		Do("click PauseShowButton", "wait 0.5", "click Retry", "wait 1.8", "click SonicWaveActivation");
		Assert.Equal(0, SaveManager.GetSonicWave());
		Assert.Equal(1, SaveManager.GetShield());
		Assert.EndsWith("plays sonicWave", Printed.Trim());
	}

	[Fact]
	public void TutorialShowsPanelsAdvancedByTapsWhileTheRunWaits()
	{
		PlayerPrefs.SetInt("Played Tutorial", 0);
		Load("Level1");
		// While the tutorial shows, the character's collider is off and the run stands still: the
		// distance is still 0 after three taps and 1.2 s of waits.
		Do("click PlayTriggerer", "wait 1");
		Assert.True(Obj("TutorialRun").activeSelf);
		Assert.False(Obj("Character").GetComponent<Collider>().enabled);
		Do("tap", "tap");
		Assert.False(Obj("TutorialRun").activeSelf);
		Assert.True(Obj("TutorialTreats").activeSelf);
		Do("wait 0.6", "tap", "wait 0.6");
		Assert.Equal(0, Distance);
		// The fourth tap ends the tutorial, stores Played Tutorial as 1 and turns the collider
		// back on, after which the run moves.
		Do("tap", "wait 0.1");
		Assert.False(Obj("Tutorial").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Played Tutorial"));
		Assert.True(Obj("Character").GetComponent<Collider>().enabled);
		Do("wait 1");
		Assert.True(Distance > 5);
	}

	[Fact]
	public void TreatsCountAndACrashEndsTheRunWithItsFiguresSaved()
	{
		PlayerPrefs.SetInt("Coins", 5);
		Load("Level1");
		// Five saved treats plus the one picked up make 6 saved after the crash; FinishDistance
		// and the best distance both take the run's whole metres.
		Do("click PlayTriggerer", "wait 1", "hit Character Coin", "wait 0.02");
		Assert.Equal("0001", Text("TreatsText"));
		Assert.False(Obj("Coin").activeSelf);
		Do("hit Character Bird", "wait 1.5");
		int distance = (int)Distance;
		Assert.True(Obj("FinishMenu").activeSelf);
		Assert.Equal(distance.ToString(), Text("FinishDistance"));
		Assert.Equal("1", Text("FinishTreats"));
		Assert.Equal(6, SaveManager.GetCoins());
		Assert.Equal(distance, SaveManager.GetBestDistance());
	}

	[Fact]
	public void PauseResumeRetryAndQuit()
	{
		Load("Level1");
		Do("click PlayTriggerer", "wait 1", "click PauseShowButton", "wait 0.5");
		// The distance stays fixed over a second of pause and grows again after Resume. Retry
		// restarts the run, so 0.8 s later it is under 2 m.
		float paused = Distance;
		Do("wait 1");
		Assert.Equal(paused, Distance);
		Assert.Contains("Chartboost: interstitial asked for", Printed);
		Do("click Resume", "wait 1.5");
		Assert.True(Distance > paused);
		Do("click PauseShowButton", "wait 0.5", "click Retry", "wait 0.8");
		Assert.InRange(Distance, 0, 2);
		Do("wait 0.5", "click PauseShowButton", "wait 0.5");
		// The log is cleared first so that the mainTheme line checked below must come from Quit,
		// not from the Load that also plays it.
		ClearPrinted();
		Do("click Quit", "wait 1");
		Assert.True(Obj("PlayPanel").activeSelf);
		Assert.False(Obj("HUD").activeSelf);
		float quit = Distance;
		Do("wait 1");
		Assert.Equal(quit, Distance);
		Assert.Contains("WorldMusic plays mainTheme", Printed);
	}

	[Fact]
	public void CompletedMissionRewardsIsSavedAndTheNextOneComes()
	{
		PlayerPrefs.SetInt("Coins", 200);
		Load("Level1");
		// Three treats complete the pick-up mission in mid run: its reward of 25 plus the 3 treats
		// make the run's 28.
		Do("click PlayTriggerer", "wait 1", "hit Character Coin", "hit Character Coin", "hit Character Coin");
		Assert.Equal("Pick up 3 treats in one run", Notice(1));
		Assert.Equal("+ 25", Text("NotificationTreats1"));
		Assert.Equal(28, LevelManager.Instance.Coins());
		Do("hit Character Bird", "wait 1.5");
		Assert.Equal("01000", SaveManager.GetMissionData());
		// After the crash the finished mission is replaced: Mission2 stands at 3 and the thunder
		// ride mission comes up.
		Assert.Equal(3, SaveManager.GetMission2());
		Assert.Equal("Take a thunder ride", Text("Mission2Text1"));
		// a shop mission's reward, after the run, goes to the saved treats
		Do("click MenuShop", "wait 1", "click BuyShield");
		// The run's 28 join the saved 200 to make 228; the shield takes 150 and the shop mission
		// gives 30, leaving 108.
		Assert.Equal(228 - 150 + 30, SaveManager.GetCoins());
	}

	[Fact]
	public void ShelterSignAndTheLastShelterCompletesTheLevel()
	{
		Load("Level1");
		Do("click PlayTriggerer", "wait 0.1");
		// The sign starts at 100m; 10.5 s at about 10 m/s pass the first shelter, after which it
		// shows 150m and the relief sound plays.
		Assert.Equal("100m", Text("ShelterSignText"));
		Do("wait 10.5");
		Assert.Equal(1, LevelGenerator.Instance.shelterCount);
		Assert.Equal("150m", Text("ShelterSignText"));
		Assert.Contains("plays shelterReliefSound", Printed);
		// 30 s more reach the last shelter: the level completes and unlocks level 2 but not level
		// 3, and the unlock outlives Restart.
		Do("wait 30");
		Assert.True(Obj("LevelComplete").activeSelf);
		Assert.False(Obj("lockLevel2").activeSelf);
		Assert.True(Obj("lockLevel3").activeSelf);
		Restart();
		Assert.False(Obj("lockLevel2").activeSelf);
	}

	[Fact]
	public void MagnetPullsCoinsWhileTheShieldIsUpThenResetsThem()
	{
		PlayerPrefs.SetInt("Shield", 2);
		Load("Level1");
		// with no coin in range the shield still ends on time
		Do("click PlayTriggerer", "wait 1", "click ShieldActivation", "wait 5.5");
		Assert.False(Obj("PowerUpText").activeSelf);
		Do("click PauseShowButton", "wait 0.5", "click Retry", "wait 1.8", "click ShieldActivation", "hit MagnetShield Coin", "wait 0.5");
		// The magnet pulls the coin from x 10 to about 5 in 0.5 s; under the shield a bird hit
		// removes the bird without a crash, and once the shield ends the coin is put back at 10.
		Assert.InRange(Obj("Coin").transform.position.x, 4.5f, 5.5f);
		Do("hit Character Bird");
		Assert.False(CharacterManager.Instance.Crashed());
		Assert.False(Obj("Bird").activeSelf);
		Do("wait 5");
		Assert.Equal(10, Obj("Coin").transform.position.x);
		Assert.False(Obj("PowerUpText").activeSelf);
	}

	[Fact]
	public void ParallaxLayersScrollAndRecycleTheirPieces()
	{
		Load("Level1");
		Do("click PlayTriggerer", "wait 3");
		// The hills layer is at about -15 after 3 s, so it moves about 5 units a second.
		Assert.InRange(Obj("Hills").transform.position.x, -15.5f, -14.5f);
		foreach (string layer in new string[] { "Hills", "Trees" }) {
			float[] xs = Enumerable.Range(1, 4).Select(i => Obj(layer + "Piece" + i).transform.position.x).OrderBy(x => x).ToArray();
			// the strip stays whole, its front piece four widths past the camera
			for (int i = 1; i < 4; i++) Assert.Equal(25, xs[i] - xs[i - 1], 3);
			Assert.InRange(xs[3], 100, 125);
		}
	}

	[Fact]
	public void MusicThemesAndF9()
	{
		Load("Level1");
		// Load starts mainTheme, a run switches to gloomy, and F9 stops and then restarts the
		// current theme.
		Assert.Contains("WorldMusic plays mainTheme", Printed);
		Do("click PlayTriggerer", "wait 0.1");
		Assert.EndsWith("WorldMusic plays gloomy", Printed.Trim());
		Do("key F9");
		Assert.EndsWith("WorldMusic stops", Printed.Trim());
		Do("key F9");
		Assert.EndsWith("WorldMusic plays gloomy", Printed.Trim());
	}

	[Fact]
	public void SoundsArePooledAndMuted()
	{
		Load("Level1");
		ClearPrinted();
		// Each failed BuySpeed plays two sounds, tapButton then notEnoughTreats, and the sounds
		// take Sound1 to Sound4 in turn, so the fifth and sixth go back to Sound1 and Sound2.
		Do("click BuySpeed", "click BuySpeed", "click BuySpeed");
		Assert.Equal(new string[] { "Sound1 plays tapButton", "Sound2 plays notEnoughTreats", "Sound3 plays tapButton",
			"Sound4 plays notEnoughTreats", "Sound1 plays tapButton", "Sound2 plays notEnoughTreats" }, Printed.Trim().Split('\n'));
		Do("click AudioDisabler", "wait 0.5", "click BuySpeed");
		Assert.EndsWith("plays notEnoughTreats (muted)", Printed.Trim());
	}

	[Fact]
	public void CarRideAndSprayFollowThePause()
	{
		PlayerPrefs.SetInt("Extra Speed", 1);
		Load("Level1");
		// Pausing during the car ride pauses its clip and stops the spray sound; after Resume,
		// carRide plays again on Sound1 after the pause line and the spray comes back.
		Do("click PlayTriggerer", "wait 1", "click ExtraSpeedActivation", "click PauseShowButton", "wait 0.5");
		Assert.Contains("pauses carRide", Printed);
		Assert.Contains("SpraySound stops", Printed);
		Do("click Resume", "wait 1");
		Assert.Contains("Sound1 plays carRide", Printed.Substring(Printed.IndexOf("pauses carRide")));
		Assert.EndsWith("SpraySound plays pressSpray", Printed.Trim());
		Assert.True(Obj("Spray").activeSelf);
	}

	[Fact]
	public void HAlphaFadesInHoldsAndFadesOutAndHoldsWhilePaused()
	{
		HAlpha widgetFade = null;
		tk2dSprite sprite = null;
		Scene(() => {
			new GameObject("LevelGenerator").AddComponent<LevelGenerator>();
			GameObject widget = new GameObject("Widget");
			widget.AddComponent<UIWidget>();
			widgetFade = widget.AddComponent<HAlpha>();
			GameObject spriteObject = new GameObject("Sprite");
			sprite = spriteObject.AddComponent<tk2dSprite>();
			spriteObject.AddComponent<HAlpha>();
		});
		UIWidget widgetAlpha = widgetFade.GetComponent<UIWidget>();
		// in for 0.5 s, at the peak for 2 s, out for 0.5 s
		Do("wait 0.25");
		Assert.InRange(widgetAlpha.alpha, 0.4f, 0.6f);
		Assert.InRange(sprite.color.a, 0.4f, 0.6f);
		Do("wait 0.3");
		Assert.Equal(1, widgetAlpha.alpha);
		// Paused time does not count toward the hold: 0.05 s at the peak before the pause plus 1.9
		// s after it is under 2 s, so alpha is still 1; 0.35 s more puts the fade-out about 0.3 s
		// into its 0.5 s, and 0.3 s after that it is done, for the sprite as well as the widget.
		LevelGenerator.Instance.paused = true;
		Do("wait 5");
		Assert.Equal(1, widgetAlpha.alpha);
		LevelGenerator.Instance.paused = false;
		Do("wait 1.9");
		Assert.Equal(1, widgetAlpha.alpha);
		Do("wait 0.35");
		Assert.InRange(widgetAlpha.alpha, 0.1f, 0.6f);
		Do("wait 0.3");
		Assert.Equal(0, widgetAlpha.alpha);
		Assert.Equal(0, sprite.color.a);
	}

	[Fact]
	public void FlashyThingFlashesItsMaterial()
	{
		Renderer renderer = null;
		Scene(() => {
			GameObject go = new GameObject("Flashy");
			renderer = go.AddComponent<Renderer>();
			renderer.materials = new Material[] { new Material(), new Material() };
			go.AddComponent<FlashyThing>();
		});
		// Time.time is long past the first flash, so it begins at once
		Do("wait 0.2");
		// Only the second material flashes; the first keeps alpha 1. It is back to 0 by 0.6 s,
		// still 0 at 3.8 s and rising again by 4.1 s.
		Assert.InRange(renderer.materials[1].color.a, 0.4f, 0.5f);
		Do("wait 0.4");
		Assert.Equal(0, renderer.materials[1].color.a);
		Assert.Equal(1, renderer.materials[0].color.a);
		Do("wait 3.2");
		Assert.Equal(0, renderer.materials[1].color.a);
		Do("wait 0.3");
		Assert.InRange(renderer.materials[1].color.a, 0.5f, 0.9f);
	}

	[Fact]
	public void AgitateJittersWithoutDrifting()
	{
		GameObject go = null;
		Scene(() => {
			go = new GameObject("Agitated");
			go.AddComponent<Agitate>();
		});
		// The 0.001 offset in z after setup is undone by the next frame, so the object jitters
		// around where it started.
		Assert.Equal(0.001f, go.transform.localPosition.z, 5);
		Do("wait 0.02");
		Assert.Equal(0, go.transform.localPosition.z, 5);
	}

	[Fact]
	public void DebugReadoutListsLinesSortedReplacingAReusedIndex()
	{
		UILabel label = null;
		Scene(() => {
			label = new GameObject("Readout").AddComponent<UILabel>();
			label.gameObject.AddComponent<DebugReadout>();
		});
		// Lines are kept by index and shown in index order, so 1 comes before 5 and the second
		// line at 5 replaces the first.
		DebugReadout.Instance.AddLine(5, "five");
		DebugReadout.Instance.AddLine(1, "one");
		DebugReadout.Instance.AddLine(5, "FIVE");
		Assert.Equal("Debug Log\n---------\none\nFIVE\n---------\n", label.text);
	}

	[Fact]
	public void GlobalFormatsNumbersCurrencyAndTime()
	{
		// BigNumber rounds to a whole number before grouping, so 999.6 gives 1,000; 125 s is 2
		// minutes and 5 seconds, formatted 0:02:05.
		Assert.Equal("1,234,567", Global.BigNumber(1234567));
		Assert.Equal("123", Global.BigNumber(123));
		Assert.Equal("1,000", Global.BigNumber(999.6f));
		Assert.Equal("12,500 T.", Global.GameCurrency(12500));
		Assert.Equal("0:02:05", Global.GetTimeAsString(125));
		Assert.Equal("0:99:40", Global.GetTimeAsString(6100));
	}

	[Fact]
	public void LinqTestDestroysSelectThisObjectsNearItsCentre()
	{
		LINQ_Test test = null;
		Scene(() => {
			test = new GameObject("LINQ").AddComponent<LINQ_Test>();
			test.center = new GameObject("Centre");
			// Only tagged objects near the centre go: the one at x 2 is destroyed, the one at x 8
			// stays, and the untagged one at x 1 stays though it is nearer. The printed line uses
			// the stub Vector3's one-decimal format, and doIt is cleared after one pass.
			foreach (float x in new float[] { 2, 8 }) {
				GameObject go = new GameObject("Near" + x);
				go.tag = "SelectThis";
				go.transform.position = new Vector3(x, 0, 0);
			}
			new GameObject("Untagged").transform.position = new Vector3(1, 0, 0);
		});
		test.doIt = true;
		Do("wait 0.02");
		Assert.Null(GameObject.Find("Near2"));
		Assert.NotNull(GameObject.Find("Near8"));
		Assert.NotNull(GameObject.Find("Untagged"));
		Assert.Contains("Line (0.0, 0.0, 0.0) to (2.0, 0.0, 0.0)", Printed);
		Assert.False(test.doIt);
	}

	[Fact]
	public void ActivateGroupButtonSwitchesItsGroupUnlessTheShopIsOpen()
	{
		Load("Level1");
		GameObject group = new GameObject("Group");
		new GameObject("Member").transform.parent = group.transform;
		UIButtonActivateGroup button = new GameObject("GroupButton").AddComponent<UIButtonActivateGroup>();
		button.activationGroup = new GameObject[] { group };
		button.handleRecursively = true;
		// With activate false the click turns the group off and, handled recursively, its member
		// too. While the shop is open the click does nothing; once a second Shop click has closed
		// it, the click turns the group on.
		Do("click GroupButton");
		Assert.False(group.activeSelf);
		Assert.False(Obj("Member").activeSelf);
		button.activate = true;
		Do("click Shop", "wait 0.5", "click GroupButton");
		Assert.False(group.activeSelf);
		Do("click Shop", "wait 0.5", "click GroupButton");
		Assert.True(group.activeSelf);
	}
}
