using UnityEngine;

public class Anxiety : MonoBehaviour {
	
	public UISlider anxietyBar;
	// seconds for the bar to fill
	public float fillTime = 60f;
	
	private float anxiety = 0f;
	private bool anxious = false;
	
	void Update () {
		// Rises only while anxious and the level is not paused.
		if (anxious && !LevelGenerator.Instance.paused) {
			anxiety = Mathf.Clamp01(anxiety + Time.deltaTime / fillTime);
			anxietyBar.value = anxiety;
		}
	}
	
	public void ToggleAnxious(bool value) {
		anxious = value;
	}
	
	public void ResetBar() {
		anxiety = 0f;
		anxietyBar.value = 0f;
	}
}
