/*
 * Holds the game's sound-effect clips and plays them through a fixed pool of AudioSources, reached
 * through the static s set in Awake. A separate source plays the spray clip. ToggleAudio mutes or
 * unmutes everything through the global listener volume.
 */
using UnityEngine;

public class WorldSound : MonoBehaviour
{
	public static WorldSound s;

	public AudioClip collideThorn;

	public AudioClip slash;

	public AudioClip rip;

	public AudioClip collideAnimal;

	public AudioClip run;

	public AudioClip pickupTreats;

	public AudioClip pickupTreats2;

	public AudioClip reward;

	public AudioClip pressSpray;

	public AudioClip sonicWave;

	public AudioClip startGame;

	public AudioClip gameOver;

	public AudioClip revive;

	public AudioClip menuButton;

	public AudioClip tapButton;

	public AudioClip notEnoughTreats;

	public AudioClip activatePowerUp;

	public AudioClip pickupPowerUp;

	public AudioClip purchasePowerUp;

	public AudioClip tapJump;

	public AudioClip tapDoubleJump;

	public AudioClip shelterReliefSound;

	public AudioClip carRide;

	public AudioSource spraySource;

	public AudioSource[] source;

	private int currentAudioSource;

	private bool audioOn = true;

	private void Awake()
	{
		s = this;
	}

	public void PlayAudioSound(AudioClip clip)
	{
		if (clip != null)
		{
			// The pool is used round-robin. With 4 sources, clips go to 0, 1, 2, 3 and then back
			// to 0, cutting off whatever source 0 was still playing. A null clip only logs an
			// error and leaves the index unchanged.
			source[currentAudioSource].clip = clip;
			source[currentAudioSource].Play();
			currentAudioSource++;
			if (currentAudioSource >= source.Length)
			{
				currentAudioSource = 0;
			}
		}
		else
		{
			Debug.LogError("ERROR::SoundManager::Audio Clip not found");
		}
	}

	public void ToggleSpraySound(bool value)
	{
		if (!value)
		{
			spraySource.clip = s.pressSpray;
			spraySource.Stop();
		}
		else
		{
			spraySource.clip = s.pressSpray;
			spraySource.Play();
		}
	}

	public bool ToggleAudio()
	{
		audioOn = !audioOn;
		float volume = 1f;
		if (!audioOn)
		{
			volume = 0f;
		}
		// The listener volume is global, so muting silences the music as well as these effects.
		AudioListener.volume = volume;
		return audioOn;
	}

	/// <summary>
	/// Finds the pool source whose clip is the car-ride sound, then pauses it or plays it. Because
	/// of the break, only the first such source is affected. A source keeps its clip after
	/// finishing, so it can still match until another sound replaces it.
	/// </summary>
	public void PauseThunderRide(bool value)
	{
		foreach (AudioSource audioSource in source)
		{
			if (audioSource.clip == s.carRide)
			{
				if (value)
				{
					audioSource.Pause();
				}
				else
				{
					audioSource.Play();
				}
				break;
			}
		}
	}
}
