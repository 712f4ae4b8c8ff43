using UnityEngine;

public class PowerUpMain : MonoBehaviour {
	
	// The sonic wave picked in the start offer goes off at once.
	public void SetSonicBlastFirst() {
		WorldSound.s.PlayAudioSound(WorldSound.s.sonicWave);
		MissionManager.Instance.PowerUpEvent("Sonic Wave");
	}
}
