using UnityEngine;

public class LevelGenerator : MonoBehaviour {
	
	// Singleton
	private static LevelGenerator myInstance = null;
	
	public static LevelGenerator Instance {
		get {
			if (myInstance == null) {
				myInstance = FindObjectOfType(typeof(LevelGenerator)) as LevelGenerator;
			}
			return myInstance;
		}
	}
	
	public bool paused = false;
	public bool tutorialActive = false;
	public bool generating = false;
	
	// metres this run
	public float distance = 0f;
	// metres per second; the thunder ride raises the multiplier
	public float speed = 10f;
	public float speedMultiplier = 1f;
	
	// the last shelter reached, 0 at the start
	public int shelterCount = 0;
	public float[] shelterDistances;
	// completing it unlocks the next level
	public int level = 1;
	
	public PowerUpMain powerUpMain;
	public NextShelterSign shelterSign;
	public ParallaxLayer[] parallaxLayers;
	public Transform cameraTransform;
	
	void Update () {
		// The run moves only once started, not paused, after the tutorial and until the dog crashes.
		if (!generating || paused || tutorialActive || CharacterManager.Instance.Crashed()) {
			return;
		}
		
		float interval = speed * speedMultiplier * Time.deltaTime;
		distance += interval;
		
		ParallaxLayer.cameraTrans = cameraTransform;
		foreach (ParallaxLayer layer in parallaxLayers) {
			layer.Tick(interval);
		}
		
		MissionManager.Instance.DistanceEvent((int)distance);
		
		// Shelters are passed in turn; the last one completes the level.
		if (shelterCount + 1 < shelterDistances.Length && distance >= shelterDistances[shelterCount + 1]) {
			shelterCount++;
			WorldSound.s.PlayAudioSound(WorldSound.s.shelterReliefSound);
			
			if (shelterCount == shelterDistances.Length - 1) {
				generating = false;
				SaveManager.UnlockLevel(level + 1);
				GUIManager.Instance.ShowLevelComplete();
			} else {
				shelterSign.SetSignText();
			}
		}
	}
}
