using UnityEngine;

public class LevelManager : MonoBehaviour {
	
	// Singleton
	private static LevelManager myInstance = null;
	
	public static LevelManager Instance {
		get {
			if (myInstance == null) {
				myInstance = FindObjectOfType(typeof(LevelManager)) as LevelManager;
			}
			return myInstance;
		}
	}
	
	// treats picked up this run
	private int coins = 0;
	
	void Start () {
		MissionManager.Instance.LoadStatus();
		WorldMusic.s.SwitchTheme(WorldMusic.Theme.Main);
	}
	
	public int Coins() {
		return coins;
	}
	
	// Outside a run (menus, after a crash or the last shelter) treats go straight to the saved total.
	public void AddCoins(int number) {
		if (LevelGenerator.Instance.generating && !CharacterManager.Instance.Crashed()) {
			coins += number;
		}
		else {
			SaveManager.SetCoins(SaveManager.GetCoins() + number);
		}
	}
	
	public void StartLevel() {
		StartRun();
		
		// A first run waits for the tutorial, which starts the generation when it ends.
		if (TutorialManager.Instance.PlayedTutorial) {
			CharacterManager.Instance.StartGeneration();
		}
	}
	
	public void Restart() {
		// Multi-run missions go on from what this run reached.
		MissionManager.Instance.UpdateSavedStatus();
		StartRun();
		CharacterManager.Instance.StartGeneration();
	}
	
	private void StartRun() {
		coins = 0;
		
		LevelGenerator generator = LevelGenerator.Instance;
		generator.distance = 0f;
		generator.shelterCount = 0;
		generator.paused = false;
		generator.shelterSign.SetSignText();
		
		CharacterManager.Instance.ResetCharacter();
		
		GUIManager.Instance.ShowStartPowerUps();
		GUIManager.Instance.ActivateMainGUI();
	}
	
	public void PauseGame() {
		LevelGenerator.Instance.paused = true;
	}
	
	public void ResumeGame() {
		LevelGenerator.Instance.paused = false;
	}
	
	public void QuitToMain() {
		LevelGenerator generator = LevelGenerator.Instance;
		generator.generating = false;
		generator.paused = false;
		generator.shelterSign.ResetSign();
		
		CharacterManager.Instance.ResetCharacter();
		
		GUIManager.Instance.DeactivateMainGUI();
		GUIManager.Instance.ActivateMainMenu();
		WorldMusic.s.SwitchTheme(WorldMusic.Theme.Main);
	}
	
	public void Revive() {
		CharacterManager.Instance.Revive();
	}
}
