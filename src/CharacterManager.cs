/*
 * Keeps the dog's run state: whether it has crashed, whether it is paused, whether a power-up was
 * used and whether the shield is up. OnTriggerEnter turns each contact with an "Obstacles" object
 * into a treat, a spent shield or a crash. A crash waits crashDelay and then offers a revive if
 * any are saved, or shows the end screen. Power-ups show a label, play a sound and report to
 * MissionManager; the thunder ride raises LevelGenerator's speedMultiplier for thunderRideTime
 * seconds of unpaused time. ResetCharacter runs at the start of every run and stops the timer and
 * clears every flag.
 */
using UnityEngine;
using System.Collections;

public class CharacterManager : MonoBehaviour {
	
	// Singleton
	private static CharacterManager myInstance = null;
	
	/// <summary>
	/// Looks the component up lazily and caches the first one found; while none exists it returns
	/// null and searches again on the next call.
	/// </summary>
	public static CharacterManager Instance {
		get {
			if (myInstance == null) {
				myInstance = FindObjectOfType(typeof(CharacterManager)) as CharacterManager;
			}
			return myInstance;
		}
	}
	
	public bool tutorialActive = false;
	
	public ParticleSystem wispsFX;
	public GameObject wisps;
	public GameObject spray;
	
	// names the active power-up
	public UILabel powerupText;
	
	// power-ups, in seconds
	public float thunderRideTime = 5f;
	public float thunderRideSpeed = 2f;
	public float shieldTime = 5f;
	// seconds between a crash and the revive offer or end screen
	public float crashDelay = 1f;
	
	private bool crashed = false;
	private bool paused = false;
	private bool powerUpUsed = false;
	private bool shieldUp = false;
	
	public bool Crashed() {
		return crashed;
	}
	
	public bool PowerUpUsed() {
		return powerUpUsed;
	}
	
	public void Pause() {
		paused = true;
	}
	
	public void Resume() {
		paused = false;
	}
	
	public void StartGeneration() {
		LevelGenerator.Instance.generating = true;
		WorldMusic.s.SwitchTheme(WorldMusic.Theme.Gloomy);
	}
	
	// The dog as at the start of a run.
	public void ResetCharacter() {
		// Stopping by name only reaches coroutines started by name, which is how ThunderRide
		// starts the timer. The multiplier is reset here because a stopped timer never reaches its
		// own reset.
		StopCoroutine("ThunderRideTimer");
		LevelGenerator.Instance.speedMultiplier = 1f;
		crashed = false;
		paused = false;
		powerUpUsed = false;
		shieldUp = false;
	}
	
	public void EnableDisableSpray(bool enable) {
		spray.SetActive(enable);
		WorldSound.s.ToggleSpraySound(enable);
	}
	
	public void ThunderRide() {
		UsePowerUp("Thunder Ride", "ThunderRide");
		StartCoroutine("ThunderRideTimer");
	}
	
	public void RaiseShield() {
		UsePowerUp("Shield", "Shield");
		shieldUp = true;
		MagnetShield.Instance.ActivateMagnet(shieldTime);
	}
	
	public void DisablePowerupText() {
		powerupText.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Clearing crashed lets LevelGenerator.Update move the run again, and the saved revive count
	/// drops by one.
	/// </summary>
	public void Revive() {
		crashed = false;
		powerUpUsed = true;
		SaveManager.ModifyReviveBy(-1);
		GUIManager.Instance.DisableReviveGUI(1);
		WorldSound.s.PlayAudioSound(WorldSound.s.revive);
		MissionManager.Instance.PowerUpEvent("Revive");
	}
	
	private void UsePowerUp(string text, string eventName) {
		powerUpUsed = true;
		powerupText.text = text;
		powerupText.gameObject.SetActive(true);
		WorldSound.s.PlayAudioSound(WorldSound.s.activatePowerUp);
		MissionManager.Instance.PowerUpEvent(eventName);
	}
	
	private IEnumerator ThunderRideTimer() {
		LevelGenerator.Instance.speedMultiplier = thunderRideSpeed;
		WorldSound.s.PlayAudioSound(WorldSound.s.carRide);
		WorldMusic.s.SwitchTheme(WorldMusic.Theme.ThunderDog);
		
		// only unpaused time counts
		float waited = 0f;
		// The loop ends on the first frame after waited passes thunderRideTime. Paused frames add
		// nothing, so a pause stretches the ride.
		while (waited <= thunderRideTime) {
			if (!paused) {
				waited += Time.deltaTime;
			}
			yield return 0;
		}
		
		LevelGenerator.Instance.speedMultiplier = 1f;
		WorldMusic.s.SwitchTheme(WorldMusic.Theme.Gloomy);
		DisablePowerupText();
	}
	
	// Sent by MagnetShield when the shield's time is over.
	private void MagnetDown() {
		shieldUp = false;
		DisablePowerupText();
	}
	
	void OnTriggerEnter(Collider other) {
		// After a crash every later contact is ignored, until Revive or ResetCharacter clears the
		// flag.
		if (crashed || !other.tag.Equals("Obstacles")) {
			return;
		}
		
		// Treats are deactivated, so MagnetShield resets those it pulls.
		if (other.name.Equals("Coin")) {
			LevelManager.Instance.AddCoins(1);
			MissionManager.Instance.CoinEvent(LevelManager.Instance.Coins());
			WorldSound.s.PlayAudioSound(WorldSound.s.pickupTreats);
			other.gameObject.SetActive(false);
		}
		else if (shieldUp) {
			shieldUp = false;
			other.gameObject.SetActive(false);
			MissionManager.Instance.ObstacleEvent(other.name);
		}
		else {
			// The crashed flag stops LevelGenerator.Update. It also sends LevelManager.AddCoins to
			// the saved total.
			crashed = true;
			WorldSound.s.PlayAudioSound(WorldSound.s.collideThorn);
			// The distance is cut to whole metres, so 123.9 m is reported as 123.
			MissionManager.Instance.SinkEvent((int)LevelGenerator.Instance.distance);
			StartCoroutine(OfferRevive());
		}
	}
	
	private IEnumerator OfferRevive() {
		yield return new WaitForSeconds(crashDelay);
		
		// The revive stock is read after the delay, not at the moment of the crash.
		if (SaveManager.GetRevive() > 0) {
			StartCoroutine(GUIManager.Instance.ShowRevive());
		} else {
			GUIManager.Instance.ShowEnd();
		}
	}
}
