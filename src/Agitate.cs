/*
 * Shifts the object 0.001 units along its local forward axis, then back on the next frame, so it
 * jitters in place.
 */
using UnityEngine;

public class Agitate : MonoBehaviour
{
	private bool backwards;

	private void Update()
	{
		transform.Translate(Vector3.forward * 0.001f * (backwards ? -1 : 1));
		backwards = !backwards;
	}
}
