/*
 * Stores mainGameLevel in SimpleLoadScreen.nextLevel, then loads the "Intro" scene.
 */
using UnityEngine;

public class IntroMenuManager : MonoBehaviour {
	public string mainGameLevel;
	
	private void LoadGameLevel() {
		SimpleLoadScreen.nextLevel = mainGameLevel;
		Application.LoadLevel("Intro");
	}
}
