using UnityEngine;

/// <summary>
/// Holds no fields; Start and Update are empty.
/// </summary>
public class OtherLevelManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
