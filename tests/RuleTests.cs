/*
 * Tests for mission goals, mission totals carried across runs, reset of saved mission data,
 * revives, the timed tutorial, the shelter sign and the map locks. Each test writes PlayerPrefs
 * before the level loads, drives Level1 with scripted commands, then checks saved values and label
 * texts. Where a test changes a manager's fields, it calls Engine.Load and sets them before the
 * first Engine.Frame, so the level runs with them from its first frame.
 */
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the game's features rest on.
public class RuleTests : GameTest
{
	/// <summary>
	/// Every mission built here pays 10 coins; valueA and valueB hold the goal numbers as the tests
	/// use them, such as a 1000 distance or a 5 to 15 range.
	/// </summary>
	static MissionTemplate Mission(string description, MissionTemplate.MissionType type, int valueA, int valueB)
	{
		MissionTemplate mission = new MissionTemplate();
		mission.description = description;
		mission.coinValue = 10;
		mission.valueA = valueA;
		mission.valueB = valueB;
		mission.missionType = type;
		return mission;
	}

	[Fact]
	public void MissionGoalsCompleteOnlyOnTheirConditionsAndTheSlotsRefill()
	{
		PlayerPrefs.SetInt("Extra Speed", 1);
		Engine.Load("Level1");
		// This list replaces the level's own missions before the first frame, so the three slots
		// start on indexes 0, 1 and 2.
		MissionManager.Instance.missions = new MissionTemplate[] {
			Mission("No treats", MissionTemplate.MissionType.DistanceWithNoCoins, 10, 0),
			Mission("Crash between", MissionTemplate.MissionType.SinkBetween, 5, 15),
			Mission("Any power-up", MissionTemplate.MissionType.PowerUps, 1, 0),
			Mission("Far", MissionTemplate.MissionType.Distance, 1000, 0),
			Mission("Many treats", MissionTemplate.MissionType.Coin, 100, 0)
		};
		Engine.Frame();
		Do("click PlayTriggerer", "wait 0.3", "hit Character Coin", "wait 0.7", "click ExtraSpeedActivation");
		Assert.Equal("Any power-up", Notice(1));
		Do("wait 0.1", "hit Character Bird");
		Assert.Equal("Crash between", Notice(2));
		Do("wait 1.5");
		// Missions 2 and 3 are marked done ("01100"). Their slots refill with list indexes 3
		// ("Far") and 4 ("Many treats"), while slot 1 keeps index 0 ("No treats").
		Assert.Equal("01100", SaveManager.GetMissionData());
		Assert.Equal(3, SaveManager.GetMission2());
		Assert.Equal(4, SaveManager.GetMission3());
		Assert.Equal("No treats", Text("Mission1Text1"));
		Assert.Equal("Far", Text("Mission2Text1"));
		Assert.Equal("Many treats", Text("Mission3Text1"));
	}

	[Fact]
	public void MultiRunMissionAddsEachRunToTheSavedTotal()
	{
		PlayerPrefs.SetInt("Mission 1", 4);
		PlayerPrefs.SetInt("Mission 1 Data", 300);
		Load("Level1");
		Do("click PlayTriggerer", "wait 2");
		// The mission 4 status should be the preset 300 plus this run's distance, truncated to an
		// int.
		int total = 300 + (int)Distance;
		Assert.Equal(total + "/1000", Text("Mission1Status1"));
		Do("hit Character Bird", "wait 1.5");
		Assert.Equal(total, SaveManager.GetMission1Data());
		Do("click Retry", "wait 2");
		total += (int)Distance;
		Assert.Equal(total + "/1000", Text("Mission1Status1"));
		Do("hit Character Bird", "wait 1.5");
		// This checks that the sum survives a save and a fresh read of the prefs file.
		Restart();
		Assert.Equal(total + "/1000", Text("Mission1Status1"));
	}

	[Fact]
	public void SavedMissionDataLongerThanTheListStartsTheMissionsAgain()
	{
		// Seven flags against five missions makes the load reset the flags to "00000" and mission
		// 1 to index 0.
		PlayerPrefs.SetString("Mission Data", "1111111");
		PlayerPrefs.SetInt("Mission 1", 4);
		Load("Level1");
		Assert.Equal("00000", SaveManager.GetMissionData());
		Assert.Equal(0, SaveManager.GetMission1());
		Assert.Equal("Run 200m in one run", Text("Mission1Text1"));
	}

	[Fact]
	public void ReviveOfferRunsOutOrSpendsOneAndTheRunGoesOn()
	{
		PlayerPrefs.SetInt("Revive", 2);
		Load("Level1");
		Do("click PlayTriggerer", "wait 1", "hit Character Bird", "wait 5");
		// When the offer runs out unused, the finish menu is shown and both revives are still
		// saved.
		Assert.Equal(5, Obj("FinishMenu").transform.localPosition.x);
		Assert.Equal(2, SaveManager.GetRevive());
		Do("click Retry", "wait 1.5", "hit Character Bird", "wait 1.5", "click ReviveActivation", "wait 1");
		Assert.False(CharacterManager.Instance.Crashed());
		Assert.Equal(1, SaveManager.GetRevive());
		Assert.False(Obj("ReviveButton").activeSelf);
		float revived = Distance;
		Do("wait 3");
		// After spending one revive, the run keeps going, adding more than 25 m in 3 s.
		Assert.True(Distance > revived + 25);
		Assert.Equal(-120, Obj("FinishMenu").transform.localPosition.x);
	}

	[Fact]
	public void TimedTutorialShowsEachPanelAfterItsDelayForItsDuration()
	{
		PlayerPrefs.SetInt("Played Tutorial", 0);
		Engine.Load("Level1");
		TutorialManager.Instance.tapNoTime = false;
		// Panel delays of 1, then 0, are set before the first frame.
		TutorialManager.Instance.panelDelayTime = new float[] { 0, 1, 0 };
		Engine.Frame();
		Do("click PlayTriggerer", "wait 1");
		Assert.True(Obj("TutorialRun").activeSelf);
		Do("wait 1.5");
		Assert.False(Obj("TutorialRun").activeSelf);
		Assert.False(Obj("TutorialTreats").activeSelf);
		Do("wait 1", "tap");
		Assert.True(Obj("TutorialTreats").activeSelf);
		// While the tutorial panels show, the distance is still 0.
		Assert.Equal(0, Distance);
		// a panel with no delay after a delayed one
		Do("wait 2");
		Assert.False(Obj("TutorialTreats").activeSelf);
		Assert.True(Obj("TutorialCalm").activeSelf);
		Do("wait 3");
		Assert.False(Obj("Tutorial").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Played Tutorial"));
	}

	[Fact]
	public void ShelterSignWithOneEntryOrPastTheEnd()
	{
		Load("Level1");
		LevelGenerator level = LevelGenerator.Instance;
		level.shelterCount = 3;
		level.shelterSign.SetSignText();
		// A shelter count of 3 gives a 150m sign; with a one-entry list, the sign shows that
		// entry, 70m.
		Assert.Equal("150m", Text("ShelterSignText"));
		level.shelterDistances = new float[] { 70 };
		level.shelterSign.SetSignText();
		Assert.Equal("70m", Text("ShelterSignText"));
	}

	[Fact]
	public void MapShowsTheLocksOfLevelsNotYetUnlocked()
	{
		// For each unlock count, level n's lock and infinite marker n-1 show only when n is above
		// it. The cliff locks lift at 2 and at 4.
		for (int unlocked = 1; unlocked <= 7; unlocked++) {
			PlayerPrefs.SetInt("Unlocked Level", unlocked);
			Load("Level1");
			for (int level = 2; level <= 7; level++) {
				Assert.Equal(level > unlocked, Obj("lockLevel" + level).activeSelf);
				Assert.Equal(level > unlocked, Obj("infiniteLevel" + (level - 1)).activeSelf);
			}
			Assert.Equal(unlocked < 2, Obj("lockCliff1").activeSelf);
			Assert.Equal(unlocked < 4, Obj("lockCliff2").activeSelf);
		}
	}
}
