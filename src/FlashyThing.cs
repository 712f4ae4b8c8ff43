/*
 * Every flashInterval seconds, fades one renderer material's alpha from 0.9 to 0 over flashLength
 * seconds while sliding its texture sideways.
 */
using UnityEngine;

public class FlashyThing : MonoBehaviour {
	Material mat;
	bool flashing=false;
	public int materialIndex = 1;
	float lastFlashTime = -2;
	public float flashInterval = 4.0f;
	public float flashLength = 0.4f;
	void Awake() {
		mat = renderer.materials[materialIndex];
	}
	void Update () {
		if (Time.time - lastFlashTime > flashInterval) {
			lastFlashTime = Time.time;
			flashing = true;
		}
		
		if (flashing) {
			// Flash progress: 0.2s into a 0.4s flash gives 0.5, and passing 1 ends the flash.
			float m = (Time.time - lastFlashTime)/flashLength;
			mat.SetColor ("_Color", Color.Lerp(new Color(1.0f,1.0f,1.0f,0.9f), new Color(1.0f,1.0f,1.0f,0.0f),m));
			mat.SetTextureOffset ("_MainTex", new Vector2(m,0.0f));
			if (m > 1.0f) {
				flashing = false;
			}
		}
	}
}
