/*
 * Pulls coins toward the dog for a set time after ActivateMagnet. The shield follows the dog each
 * frame. While it is active, its trigger collects Coin components. Update then moves them toward
 * the dog until the time runs out. DeactivateMagnet then resets the collected coins and broadcasts
 * "MagnetDown" to the dog.
 */
using UnityEngine;
using System.Collections.Generic;

public class MagnetShield : MonoBehaviour {

	private static MagnetShield instance;

	public Transform dogObject;
	private List<Transform> triggeredCoins = new List<Transform>();
	private List<Coin> coins = new List<Coin>();

	private float duration;
	public float magnetStrength = 10.0f;
	private float spawnTime;

	private bool active;

	// Use this for initialization
	void Start()
	{
		instance = this;
	}

	public static MagnetShield Instance
	{
		get
		{
			return instance;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		this.transform.position = dogObject.position;

		// Time spent paused is added to duration, so the expiry check spawnTime + duration is
		// pushed back by the paused time.
		if (!LevelGenerator.Instance.paused) {
			if (active)
				UpdateList ();
		} else
			duration += Time.deltaTime;
	}

	private void UpdateList()
	{
		if (active) {
			if (Time.time < spawnTime + duration) {
				for (int i=0; i < coins.Count; i++) {
					Coin c = coins [i];

					if (!c.gameObject.activeSelf) {
						c.ResetCoin ();
						// Removing shifts later coins down one slot, so i-- makes the next coin,
						// now at slot i, be visited instead of skipped.
						coins.Remove (c);
						i--;
					} else
						MoveCoin (c.transform);
				}
			} else
				DeactivateMagnet ();
		}
	}

	private void MoveCoin(Transform t)
	{
		Vector3 direction = dogObject.position - t.position;
		direction.Normalize ();
		t.Translate (direction * magnetStrength * Time.deltaTime);
	}

	void OnTriggerEnter(Collider other)
	{
		// Coins are only collected while the magnet is active and must match both the tag and the
		// exact object name.
		if (active && other.tag.Equals ("Obstacles") && other.transform.name.Equals ("Coin"))
			coins.Add (other.gameObject.GetComponent<Coin> ());
	}
		
	public void ActivateMagnet(float _duration)
	{
		active = true;
		duration = _duration;
		spawnTime = Time.time;
	}

	public void DeactivateMagnet()
	{
		if (coins.Count > 0)
		{
			for (int i=0; i < coins.Count; i++) {
				Coin c = coins [i];
				c.ResetCoin ();
			}
			coins.Clear ();
		}

		active = false;

		// DontRequireReceiver lets the broadcast go out even if nothing on the dog handles
		// "MagnetDown".
		dogObject.BroadcastMessage ("MagnetDown", SendMessageOptions.DontRequireReceiver);

	}
}
