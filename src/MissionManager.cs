using UnityEngine;

/// <summary>
/// Runs three mission slots. The saved data string has one character per entry in missions: '0'
/// means not done and '1' means done. A slot id of -1 means no mission is left for that slot.
/// </summary>
public class MissionManager : MonoBehaviour {
	
	static MissionManager myInstance = null;
	public static MissionManager Instance
	{
	      get
	      {
	          // Found lazily, so callers that run before Start still get the scene's manager.
	          if (myInstance == null)
	              myInstance = FindObjectOfType(typeof(MissionManager)) as MissionManager;
	          return myInstance;
	      }
	}

	public MissionTemplate[] missions;

	// remember active missions
	private int[] activeMissionIDs = new int[3];
	
	//activeMissionComplete
	private bool[] activeMissionComplete = new bool[3];
	
	// missions save
	private string data = string.Empty;
	
	private static int instances = 0;
	
	// Use this for initialization
	void Start () {
	
		instances++;
		// Only the first manager to start takes the static instance; later ones just log.
		if (instances > 1){
			Debug.Log("Warning: There are more than one Mission Manager at the level");
		}else{
			myInstance = this;
		}
	}
	
	
	// Missions Load
	public void LoadStatus(){
		
		data = SaveManager.GetMissionData();
		
		// Reset Mission data and missions
		if (data.Length > missions.Length){
			ResetDataString();
		}
		// Update Mission data and missions
		else if(data.Length < missions.Length){
			UpdateDataString();
		}
		
		// Update selected missions
		activeMissionIDs[0] = SaveManager.GetMission1();
		activeMissionIDs[1] = SaveManager.GetMission2();
		activeMissionIDs[2] = SaveManager.GetMission3();
		
		// Get New Mission if id = -1
		for (int i = 0; i < 3; i++){
			if (activeMissionIDs[i] == -1)
				GetNewMission(i);
		}
		
		// Update selected missions completion status
		for (int i = 0; i < activeMissionIDs.Length; i++){
			if (activeMissionIDs[i] != -1)
				activeMissionComplete[i] = false;
			else
				// no mission left for this slot
				activeMissionComplete[i] = true;
		}
		
		// Load Current multiple run missions data
		if (activeMissionComplete[0] == false && missions[activeMissionIDs[0]].goalType != MissionTemplate.GoalType.ImmediateRun)
			missions[activeMissionIDs[0]].SetStoredValue(SaveManager.GetMission1Data());
		if (activeMissionComplete[1] == false && missions[activeMissionIDs[1]].goalType != MissionTemplate.GoalType.ImmediateRun)
			missions[activeMissionIDs[1]].SetStoredValue(SaveManager.GetMission2Data());
		if (activeMissionComplete[2] == false && missions[activeMissionIDs[2]].goalType != MissionTemplate.GoalType.ImmediateRun)
			missions[activeMissionIDs[2]].SetStoredValue(SaveManager.GetMission3Data());
		
		// Update GUI Texts
		UpdateGUITexts();
	}
	
	// Missions Save
	public void Save(){
			
		for (int i = 0; i < 3; i++){
			
			// Update Status if it's completed			
			if (activeMissionComplete[i] == true && activeMissionIDs[i] != -1){
				print("Mission " + (1 + i) + " Completed!");
			
				// Update Data to completed
				char[] value = data.ToCharArray ();
				value [activeMissionIDs[i]] = '1';
				
				data = new string (value);
			
				if (i == 0)
					SaveManager.SetMission1Data(0);
				else if (i == 1)
					SaveManager.SetMission2Data(0);
				else
					SaveManager.SetMission3Data(0);
			
			
				// Save Mission Data
				SaveManager.SetMissionData(data);

				// GetNewMission
				GetNewMission(i);
			}
			else if(activeMissionComplete[i] == false){				
				MissionTemplate mission = missions[activeMissionIDs[i]];
				
				// Store InMultipleRun missions
				if (mission.goalType == MissionTemplate.GoalType.InMultipleRun || mission.goalType == MissionTemplate.GoalType.InShop){
				
					if (i == 0)
						SaveManager.SetMission1Data(mission.StoredValue());
					else if (i == 1)
						SaveManager.SetMission2Data(mission.StoredValue());
					else
						SaveManager.SetMission3Data(mission.StoredValue());
				}
			}
		}
		
		// Update GUIText
		UpdateGUITexts();	//end of save    
    }
	
	/// <summary>
	/// Distance Events.
	/// </summary>
	public void DistanceEvent(int number){
		    
		// for each mission
		for (int i = 0; i < 3; i++){
			if(activeMissionComplete[i] == false){
				MissionTemplate mission = missions[activeMissionIDs[i]];
				if (mission.missionType == MissionTemplate.MissionType.Distance)
					CheckDistanceIn (mission, number, i);
				else if (mission.missionType == MissionTemplate.MissionType.DistanceWithNoCoins)
					CheckDistanceNoCoin (mission, number, i);
				else if (mission.missionType == MissionTemplate.MissionType.DistanceWithNoPowerUps)
					CheckDistanceNoPowerUp (mission, number, i);
			}
		}
	}
	
	/// <summary>
	/// Sink Events.
	/// </summary>
	public void SinkEvent(int number){
		    
		// for each mission
		for (int i = 0; i < 3; i++){
			if(activeMissionComplete[i] == false){
				MissionTemplate mission = missions[activeMissionIDs[i]];
				if (mission.missionType == MissionTemplate.MissionType.SinkBetween)
					CheckSinkBetween (mission, number, i);
			}
		}
	}
	
	/// <summary>
	/// Coin Events.
	/// </summary>
	public void CoinEvent(int number){
		    
		// for each mission
		for (int i = 0; i < 3; i++){
			if(activeMissionComplete[i] == false){
				MissionTemplate mission = missions[activeMissionIDs[i]];
				if (mission.missionType == MissionTemplate.MissionType.Coin)
					CheckCoinIn (mission, number, i);
			}
		}
	}
	
	/// <summary>
	/// PowerUp Events.
	/// </summary>
	public void PowerUpEvent(string name){
		
		for (int i = 0; i < 3; i++){
			if(activeMissionComplete[i] == false){
				MissionTemplate mission = missions[activeMissionIDs[i]];
				// if by class, name is not set
				if (mission.missionType == MissionTemplate.MissionType.PowerUps){
					CheckPowerUpBased (mission, i);
				}
				else{
					if (mission.missionType == MissionTemplate.MissionType.ThunderRide && name == "ThunderRide"){
						print ("MissionManager>PowerUpEvent>ThunderRide");
						CheckPowerUpBased (mission, i);
					}
					else if(mission.missionType == MissionTemplate.MissionType.ThunderShirt && name == "ThunderShirt")
						CheckPowerUpBased (mission, i);
					else if(mission.missionType == MissionTemplate.MissionType.ThunderToy && name == "ThunderToy")
						CheckPowerUpBased (mission, i);
					else if(mission.missionType == MissionTemplate.MissionType.CoinDoubler && name == "CoinDoubler")
						CheckPowerUpBased (mission, i);
					else if(mission.missionType == MissionTemplate.MissionType.Hourglass && name == "Hourglass")
						CheckPowerUpBased (mission, i);
					else if(mission.missionType == MissionTemplate.MissionType.Shield && name == "Shield")
						CheckPowerUpBased (mission, i);
					else if(mission.missionType == MissionTemplate.MissionType.SonicWave && name == "Sonic Wave")
						CheckPowerUpBased (mission, i);
					else if(mission.missionType == MissionTemplate.MissionType.Revive && name == "Revive")
						CheckPowerUpBased (mission, i);
				}
			}
		}
	}
	
	/// <summary>
	/// Obstacle Events.
	/// </summary>
	public void ObstacleEvent(string name){
		
		for (int i = 0; i < 3; i++){
			if(activeMissionComplete[i] == false){
				MissionTemplate mission = missions[activeMissionIDs[i]];
				
				// if by class, name is not set
				if (mission.missionType == MissionTemplate.MissionType.Obstacles){
					CheckObstacleBased (mission, i);
				}
				else{
					if (mission.missionType == MissionTemplate.MissionType.Obstacles && name == "Obstacles"){
						CheckObstacleBased (mission, i);
					}
					else if(mission.missionType == MissionTemplate.MissionType.Creatures && name == "Creatures")
						CheckObstacleBased (mission, i);
					else if(mission.missionType == MissionTemplate.MissionType.Bird && name == "Bird")
						CheckObstacleBased (mission, i);
				}
			}
		}
	}
	
	/// <summary>
	/// Shop Events.
	/// </summary>
	public void ShopEvent(string name){
		
		for (int i = 0; i < 3; i++){
			if(activeMissionComplete[i] == false){
				MissionTemplate mission = missions[activeMissionIDs[i]];
				// Only missions with the InShop goal react to purchases.
				if (mission.goalType == MissionTemplate.GoalType.InShop){
					// if by class, name is not set
					if (mission.missionType == MissionTemplate.MissionType.PowerUps){
						CheckShopBased (mission, i);
					}
					else{
						if (mission.missionType == MissionTemplate.MissionType.ExtraSpeed && name == "Extra Speed"){
							CheckShopBased (mission, i);
						}
						else if(mission.missionType == MissionTemplate.MissionType.Shield && name == "Shield"){
							CheckShopBased (mission, i);
						}
						else if(mission.missionType == MissionTemplate.MissionType.SonicWave && name == "Sonic Wave"){
							CheckShopBased (mission, i);
						}
						else if(mission.missionType == MissionTemplate.MissionType.Revive && name == "Revive")
							CheckShopBased (mission, i);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Checks the distance in.
	/// </summary>
	private void CheckDistanceIn(MissionTemplate mission, int number, int i){
	
		// different goal types need to be checked
		if (mission.goalType == MissionTemplate.GoalType.ImmediateRun){		
		
			// update GUIManager
			GUIManager.Instance.UpdateMissionStatus(i, number, mission.valueA);
		
			// check the condition
			if (mission.valueA <= number){
				MissionCompleted(mission, i);
			}
		
		}else if (mission.goalType == MissionTemplate.GoalType.InMultipleRun){		
		
			// sum up
			mission.ModifyStoredValue(false, number);
		
			// update GUIManager
			GUIManager.Instance.UpdateMissionStatus(i, mission.StoredValue(), mission.valueA);
				
			// check the condition
			if (mission.valueA <= mission.StoredValue()){
				MissionCompleted(mission, i);
			}
		}
	}
		
	/// <summary>
	/// Checks the distance with no coins.
	/// </summary>
	private void CheckDistanceNoCoin(MissionTemplate mission, int number, int i){					
		if (mission.goalType == MissionTemplate.GoalType.ImmediateRun){		
		
			// update GUIManager
			GUIManager.Instance.UpdateMissionStatus(i, number, mission.valueA);
		
			// check the condition
			if (mission.valueA <= number && LevelManager.Instance.Coins() == 0){
				MissionCompleted(mission, i);
			}		
		}
	}
	
	/// <summary>
	/// Checks the distance with no power ups.
	/// </summary>
	private void CheckDistanceNoPowerUp(MissionTemplate mission, int number, int i){					
		if (mission.goalType == MissionTemplate.GoalType.ImmediateRun){		
		
			// update GUIManager
			GUIManager.Instance.UpdateMissionStatus(i, number, mission.valueA);
		
			// check the condition
			if (mission.valueA <= number && CharacterManager.Instance.PowerUpUsed() == false){
				MissionCompleted(mission, i);
			}		
		}
	}
	
	/// <summary>
	/// Checks the sink between.
	/// </summary>
	private void CheckSinkBetween(MissionTemplate mission, int number, int i){					
		if (mission.goalType == MissionTemplate.GoalType.ImmediateRun){		
		
			// update GUIManager
			GUIManager.Instance.UpdateMissionStatus(i, number, mission.valueA);
		
			// check the condition
			if (mission.valueA <= number && number <= mission.valueB){
				MissionCompleted(mission, i);
			}		
		}
	}
	
	/// <summary>
	/// Checks the coins in.
	/// </summary>
	private void CheckCoinIn(MissionTemplate mission, int number, int i){
	
		// different goal types need to be checked
		if (mission.goalType == MissionTemplate.GoalType.ImmediateRun){		
		
			// update GUIManager
			GUIManager.Instance.UpdateMissionStatus(i, number, mission.valueA);
		
			// check the condition
			if (mission.valueA <= number)
				MissionCompleted(mission, i);
		
		}else if (mission.goalType == MissionTemplate.GoalType.InMultipleRun){		
		
			// sum up
			mission.ModifyStoredValue(false, number);
		
			// update GUIManager
			GUIManager.Instance.UpdateMissionStatus(i, mission.StoredValue(), mission.valueA);
				
			// check the condition
			if (mission.valueA <= mission.StoredValue())
				MissionCompleted(mission, i);
		}
	}
	
	/// <summary>
	/// Checks the power up based.
	/// </summary>
	private void CheckPowerUpBased(MissionTemplate mission, int i){
		
		if (mission.goalType == MissionTemplate.GoalType.ImmediateRun || mission.goalType == MissionTemplate.GoalType.InMultipleRun){		

			// sum up
			mission.ModifyStoredValue(true, 1);
		
			// update GUIManager
			GUIManager.Instance.UpdateMissionStatus(i, mission.StoredValue(), mission.valueA);
				
			// check the condition
			if (mission.valueA == mission.StoredValue())
				MissionCompleted(mission, i);
		}
	}
	
	/// <summary>
	/// Checks the obstacle based.
	/// </summary>
	private void CheckObstacleBased(MissionTemplate mission, int i){
		
		if (mission.goalType == MissionTemplate.GoalType.ImmediateRun || mission.goalType == MissionTemplate.GoalType.InMultipleRun){		

			// sum up
			mission.ModifyStoredValue(true, 1);
		
			// update GUIManager
			GUIManager.Instance.UpdateMissionStatus(i, mission.StoredValue(), mission.valueA);
				
			// check the condition
			if (mission.valueA == mission.StoredValue())
				MissionCompleted(mission, i);
		}
	}
	
	/// <summary>
	/// Checks the shop based.
	/// </summary>
	private void CheckShopBased(MissionTemplate mission, int i){
		
		// sum up
		mission.ModifyStoredValue(true, 1);
		
		// update GUIManager
		GUIManager.Instance.UpdateMissionStatus(i, mission.StoredValue(), mission.valueA);
				
		// check the condition
		if (mission.valueA == mission.StoredValue()){
			MissionCompleted(mission, i);
			Save();
		}
	}
	
	/// <summary>
	/// Defines what happens when a mission is completed.
	/// </summary>
	void MissionCompleted(MissionTemplate mission, int missionID){
		
		// mission complete feedback
		activeMissionComplete[missionID] = true;
		
		// The text passed on joins the description and the coin value with '|', so a description
		// containing '|' adds an extra separator.
		StartCoroutine(GUIManager.Instance.ShowMissionComplete(mission.description + "|" + mission.coinValue.ToString()));
		
		// reward with points
		LevelManager.Instance.AddCoins(mission.coinValue);
		
		print("Mission Complete: " + mission.name + "\nCoins added: " + mission.coinValue);
	}
	
	/// <summary>
	/// Defines new mission when a mission status is been reseted.
	/// </summary>
	void GetNewMission(int i){
		for (int j = 0; j < data.Length; j++){
			if (data[j] == '0'){
				if (i == 0){
					if (!(activeMissionIDs[1] == j || activeMissionIDs[2] == j)){
						activeMissionIDs[i] = j;
						activeMissionComplete[i] = false;
						SaveManager.SetMission1(j);
						return;
					}
				}
				else if (i == 1){
					if (!(activeMissionIDs[0] == j || activeMissionIDs[2] == j)){
						activeMissionIDs[i] = j;
						activeMissionComplete[i] = false;
						SaveManager.SetMission2(j);
						return;
					}
				}
				else{
					if (!(activeMissionIDs[0] == j || activeMissionIDs[1] == j)){
						activeMissionIDs[i] = j;
						activeMissionComplete[i] = false;
						SaveManager.SetMission3(j);
						return;
					}
				}
			}
		}
		
		activeMissionIDs[i] = -1;
		
		if (i == 0)
			activeMissionIDs[0] = -1;
		else if (i == 1)
			activeMissionIDs[1] = -1;
		else
			activeMissionIDs[2] = -1;	
			
		ResetMissionData();
	}
	
	
	
	/// <summary>
	/// Defines the next missions.
	/// </summary>
	void GetNextMissions(){
		for (int i = 0; i < 3; i++){
			if (activeMissionComplete[i] == true){
				bool needReset = false;
				for (int j = 0; j < data.Length; j++){
					if (data[j] == '0'){
						if (i == 0){
							if (!(activeMissionIDs[1] == j || activeMissionIDs[2] == j)){
								activeMissionIDs[i] = j;
								SaveManager.SetMission1(j);
							}
						}
						else if (i == 1){
							if (!(activeMissionIDs[0] == j || activeMissionIDs[2] == j)){
								activeMissionIDs[i] = j;
								SaveManager.SetMission2(j);
							}
						}
						else{
							if (!(activeMissionIDs[0] == j || activeMissionIDs[1] == j)){
								activeMissionIDs[i] = j;
								SaveManager.SetMission3(j);
							}
						}
						needReset = true;
					}
				}
				
				if (needReset == false){
				
					if (i == 0)
						activeMissionIDs[0] = -1;
					else if (i == 1)
						activeMissionIDs[1] = -1;
					else
						activeMissionIDs[2] = -1;	
				
				
					ResetMissionData();
				}
			}
		}
	}
	
	
	/// <summary>
	/// Update GUI Texts.
	/// </summary>
	void UpdateGUITexts (){
		
		string texto1;
		if (activeMissionComplete[0] == false){
			texto1 = missions[activeMissionIDs[0]].description;
			GUIManager.Instance.UpdateMissionStatus(0, missions[activeMissionIDs[0]].StoredValue(), missions[activeMissionIDs[0]].valueA);
		}
		else{
			texto1 = "Completed";
			GUIManager.Instance.UpdateMissionStatus(0, 0,0);
		}
		
		string texto2;
		if (activeMissionComplete[1] == false){
			texto2 = missions[activeMissionIDs[1]].description;
			GUIManager.Instance.UpdateMissionStatus(1, missions[activeMissionIDs[1]].StoredValue(), missions[activeMissionIDs[1]].valueA);
		}
		else{
			texto2 = "Completed";
			GUIManager.Instance.UpdateMissionStatus(1, 0,0);
		}
		
		string texto3;
		if (activeMissionComplete[2] == false){
			texto3 = missions[activeMissionIDs[2]].description;
			GUIManager.Instance.UpdateMissionStatus(2, missions[activeMissionIDs[2]].StoredValue(), missions[activeMissionIDs[2]].valueA);
		}
		else{
			texto3 = "Completed";
			GUIManager.Instance.UpdateMissionStatus(2, 0,0);
		}
		
		GUIManager.Instance.UpdateMissionTexts(texto1, texto2, texto3);
	}	
	
	/// <summary>
	/// Update data string when there's fewer missions than slots.
	/// </summary>	
	void UpdateDataString(){
		// Add zeros to the string and save it
		for (int i = data.Length; i < missions.Length; i++){
			data += "0";
		}
		SaveManager.SetMissionData(data);
	}
	
	/// <summary>
	/// Reset data string.
	/// </summary>
	public void ResetDataString (){
		
		// creates a new string full of zeros
		string result = string.Empty;
		for (int i = 0; i < missions.Length; i++){
			result += "0";
		}
		data = result;
		
		// Save this new data
		SaveManager.SetMissionData(data);
		
		// Reset all the missions
		ResetMissions();
	}
	
	/// <summary>
	/// Reset all the missions.
	/// </summary>	
	void ResetMissions(){
		SaveManager.SetMission1(0);
		SaveManager.SetMission2(1);
		SaveManager.SetMission3(2);
		
		SaveManager.SetMission1Data(0);
		SaveManager.SetMission2Data(0);
		SaveManager.SetMission3Data(0);
	}
	
	/// <summary>
	/// Reset mission1.
	/// </summary>
	void ResetMission1(){
		SaveManager.SetMission1(0);
		SaveManager.SetMission1Data(0);
	}
	
	/// <summary>
	/// Reset mission2.
	/// </summary>	
	void ResetMission2(){
		SaveManager.SetMission2(1);
		SaveManager.SetMission2Data(0);
	}
	/// <summary>
	/// Reset mission3.
	/// </summary>	
	void ResetMission3(){
		SaveManager.SetMission3(2);
		SaveManager.SetMission3Data(0);
	}
	
	/// <summary>
	/// Reset the mission data.
	/// </summary>
	void ResetMissionData(){
		
		// creates new values and clears the stored values of the inactive missions
		string result = string.Empty;
		for (int i = 0; i < missions.Length; i++){
			result += "0";
			if (i != activeMissionIDs[0] && i != activeMissionIDs[1] && i != activeMissionIDs[2])
				missions[i].SetStoredValue(0);
		}
		
		// Save the data
		data = result;
		SaveManager.SetMissionData(data);
			
		// Get new missions
		if (activeMissionIDs[0] == -1){
			GetNewMission(0);
		}
		if (activeMissionIDs[1] == -1){
			GetNewMission(1);
		}
		if (activeMissionIDs[2] == -1){
			GetNewMission(2);
		}
	}
	
	public void UpdateSavedStatus(){
		for (int i = 0; i < 3; i++){
			if (missions[activeMissionIDs[i]].goalType == MissionTemplate.GoalType.InMultipleRun){		
				missions[activeMissionIDs[i]].SetStoredValue(missions[activeMissionIDs[i]].StoredValue());
			}
		}
	}
}
