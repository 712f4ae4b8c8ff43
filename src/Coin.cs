/*
 * Stores the local position at Awake so that ResetCoin can return the coin there later.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
	private Vector3 initialPosition = Vector3.zero;

	private void Awake()
	{
		initialPosition = transform.localPosition;
	}

	public void ResetCoin()
	{
		transform.localPosition = initialPosition;
	}
}
