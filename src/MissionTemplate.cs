/// <summary>
/// One mission of MissionManager's list. The stored value is the mission's progress; a run adds its
/// figure to the value it started from.
/// </summary>
[System.Serializable]
public class MissionTemplate {
	
	public enum MissionType {
		Distance,
		DistanceWithNoCoins,
		DistanceWithNoPowerUps,
		SinkBetween,
		Coin,
		PowerUps,
		ThunderRide,
		ThunderShirt,
		ThunderToy,
		CoinDoubler,
		Hourglass,
		ExtraSpeed,
		Shield,
		SonicWave,
		Revive,
		Obstacles,
		Creatures,
		Bird
	}
	
	public enum GoalType {
		ImmediateRun,
		InMultipleRun,
		InShop
	}
	
	public string name;
	public string description;
	public int coinValue;
	public int valueA;
	public int valueB;
	public MissionType missionType;
	public GoalType goalType;
	
	private int storedValue = 0;
	private int runStartValue = 0;
	
	public int StoredValue(){
		return storedValue;
	}
	
	public void SetStoredValue(int value){
		storedValue = value;
		runStartValue = value;
	}
	
	// add counts on; otherwise amount is this run's whole figure
	public void ModifyStoredValue(bool add, int amount){
		if (add)
			storedValue += amount;
		else
			storedValue = runStartValue + amount;
	}
}
