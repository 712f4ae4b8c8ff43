/*
 * Plays one of three theme clips on the AudioSource attached to this object, reached through the
 * static s set in Awake. F9 toggles the music on and off.
 */
using UnityEngine;

public class WorldMusic : MonoBehaviour
{
	public enum Theme
	{
		Main = 0,
		ThunderDog = 1,
		Gloomy = 2
	}

	public static WorldMusic s;

	public AudioClip mainTheme;

	public AudioClip thunderDog;

	public AudioClip gloomy;

	private AudioClip previousClip;

	private bool musicEnabled = true;

	private void Awake()
	{
		s = this;
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.F9))
		{
			EnableDisableMusic(!musicEnabled);
		}
	}

	public void SwitchTheme(Theme newTheme)
	{
		previousClip = audio.clip;
		switch (newTheme)
		{
		case Theme.Main:
			audio.clip = mainTheme;
			break;
		case Theme.ThunderDog:
			audio.clip = thunderDog;
			break;
		case Theme.Gloomy:
			audio.clip = gloomy;
			break;
		}
		// Playback restarts only when the clip really changes. Choosing the current theme again
		// leaves it playing uninterrupted.
		if (audio.clip != previousClip && musicEnabled)
		{
			audio.Stop();
			audio.Play();
		}
	}

	public void EnableDisableMusic(bool state)
	{
		if (state)
		{
			musicEnabled = true;
			// Enabling starts the current clip again, whichever theme was last set.
			audio.Play();
			return;
		}
		musicEnabled = false;
		audio.Stop();
	}
}
