using UnityEngine;

public class SimpleLoadScreen : MonoBehaviour {
	// set by the menu before it loads this scene
	public static string nextLevel;
	
	void Start () {
		Application.LoadLevel(nextLevel);
	}
}
