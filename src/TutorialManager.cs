/*
 * Runs a one-time tutorial before play starts, and records in PlayerPrefs whether it has been
 * completed. StartGame begins the tutorial only when it has not been played. It disables the
 * character's collider, hides every panel and sets the panel index to -1. Each unpaused frame,
 * Update then calls TutorialUpdate, which steps through the panels either on taps or on timers.
 * When finishedTutorialUpdate turns true, Update restores the collider and anxiety, starts level
 * generation, saves the completed flag and switches the music. QuitTutorial cancels without
 * saving, so the tutorial runs again on the next StartGame.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
	/// <summary>
	/// Static, so it outlives scene reloads. Start loads it from the "Played Tutorial" key.
	/// </summary>
	private static bool playedTutorial = false;

	public LevelGenerator levelGen;
	private float gameStartTime;

	private bool startDelayClock = false;

	public CharacterManager characterManager;

	public GameObject tutorial;

	public Anxiety anxiety;

	public Transform tutorialRoot;

	public GameObject tutorialPrefab;

	private GameObject temp;

	public GameObject[] tutorialPanels;

	public float[] panelDelayTime;

	public float[] panelDurationTime;

	/// <summary>
	/// -1 means no panel has been shown yet. Both paths advance it before indexing the arrays.
	/// </summary>
	private int panelIndex = -1;

	private float panelDelayRemaining;

	private float panelDurationRemaining;

	/// <summary>
	/// True from a panel's loading until it is made visible when its delay is over, so its duration
	/// countdown starts only then.
	/// </summary>
	private bool currentPanelDelayed = true;

	public bool tapNoTime = true;

	/// <summary>
	/// Being static lets DisableTutorial end a running tutorial. Update then runs its finishing
	/// steps on the next unpaused frame.
	/// </summary>
	private static bool finishedTutorialUpdate = false;

	private bool runTutorial = false;

	/// <summary>
	/// Seconds a panel must stay up before a tap can advance it.
	/// </summary>
	private float delayTap = 0.5f;

	private bool waitForTap = false;

	private float timeTilTap;

	public static TutorialManager tutorialManager;

	public static TutorialManager Instance
	{
		get
		{
			if (tutorialManager == null)
			{
				//find instance 
				tutorialManager = FindObjectOfType(typeof(TutorialManager)) as TutorialManager;
			}
			return tutorialManager;
		}
	}

	/// <summary>
	/// Tap mode: the first call shows panel 0 and starts the 0.5 s tap delay. Once the delay runs
	/// out, a mouse press hides the current panel and shows the next one. A press on the last panel
	/// sets the finished flag. With 3 panels, three taps spaced at least 0.5 s apart end it.
	/// </summary>
	private void TutorialUpdate()
	{
		if (!LevelGenerator.Instance.paused)
		{
			if (tapNoTime)
			{
				// The check comes before the decrement, so the tap opens on the frame after
				// timeTilTap falls to zero or below.
				if (timeTilTap <= 0f)
				{
					waitForTap = true;
				}
				else
				{
					timeTilTap -= Time.deltaTime;
				}
				if (panelIndex == -1)
				{
					panelIndex++;
					if (panelIndex < tutorialPanels.Length)
					{
						tutorialPanels[panelIndex].SetActive(true);
					}
					timeTilTap = delayTap;
					waitForTap = false;
				}
				else if (tapNoTime && waitForTap && panelIndex >= 0 && Input.GetMouseButtonDown(0))
				{
					panelDelayRemaining = 0f;
					if (panelIndex >= 0)
					{
						tutorialPanels[panelIndex].SetActive(false);
					}
 					panelIndex++;
					if (panelIndex < tutorialPanels.Length)
					{
						tutorialPanels[panelIndex].SetActive(true);
						timeTilTap = delayTap;
						waitForTap = false;
					}
					else
					{
						finishedTutorialUpdate = true;
			 		}
				}
			}
			// Timed mode: each panel waits out its delay, becomes visible for one frame, then
			// counts down its duration before the next panel loads. With delay 1 and duration 2, a
			// panel appears after about 1 s and hides about 2 s later. A panel with duration 0 is
			// skipped without ever being shown.
			if (!tapNoTime)
			{
				if (panelDelayRemaining > 0f)
				{
					panelDelayRemaining -= Time.deltaTime;
				}
				else
				{
					if (panelDurationRemaining > 0f)
					{
						if (!currentPanelDelayed)
						{
							panelDurationRemaining -= Time.deltaTime;
						}
						else
						{
							currentPanelDelayed = false;
							tutorialPanels[panelIndex].SetActive(true);
						}
					}
					else if (!tapNoTime)
					{
						if (panelIndex >= 0)
						{
							tutorialPanels[panelIndex].SetActive(false);
						}
						// Starting from -1, this step moves to panel 0 and loads its delay and
						// duration from the parallel arrays.
						panelIndex++;
						if (panelIndex == -1)
						{
							panelIndex++;
						}
						if (panelIndex < tutorialPanels.Length)
						{
							panelDelayRemaining = panelDelayTime[panelIndex];
							currentPanelDelayed = true;
							panelDurationRemaining = panelDurationTime[panelIndex];
						}
						else
						{
							finishedTutorialUpdate = true;
						}
					}
					waitForTap = true;
				}
			}
		}
	}

	private void Start()
	{
		tutorialManager = this;
		if (PlayerPrefs.HasKey("Played Tutorial"))
		{
			int value = PlayerPrefs.GetInt("Played Tutorial");
			if (value == 0)
			{
				playedTutorial = false;
			}
			else
			{
				playedTutorial = true;
			}
		}
		else
		{
			PlayerPrefs.SetInt("Played Tutorial", 0);
			PlayerPrefs.Save();
		}
		if (tapNoTime)
		{
			// In tap mode, every delay after the first becomes infinite, so the timed countdown
			// could never finish past panel 0.
			for (int i = 0; i < panelDelayTime.Length; i++)
			{
				if (i > 0)
				{
					panelDelayTime[i] = float.PositiveInfinity;
				}
			}
		}
	}

	public void StartGame()
	{
		if (!playedTutorial)
		{
			runTutorial = true;
			finishedTutorialUpdate = false;
			gameStartTime = Time.time;
			startDelayClock = true;
			characterManager.tutorialActive = true;
			// The collider stays off so the character cannot collide during the tutorial. Update
			// and QuitTutorial turn it back on.
			characterManager.gameObject.collider.enabled = false;
			anxiety.ToggleAnxious(false);
			tutorial.SetActive(true);
			panelIndex = -1;
			panelDurationRemaining = 0f;
			panelDelayRemaining = 0f;
			LevelGenerator.Instance.tutorialActive = true;
			foreach (GameObject panel in tutorialPanels)
			{
				panel.SetActive(false);
			}
		}
		else
		{
			characterManager.tutorialActive = false;
		}
	}

	private void Update()
	{
		if (runTutorial)
		{
			if (!LevelGenerator.Instance.paused)
			{
				if (startDelayClock)
				{
					if (finishedTutorialUpdate)
					{
						characterManager.gameObject.collider.enabled = true;
						anxiety.ToggleAnxious(true);
						tutorial.SetActive(false);
						LevelGenerator.Instance.tutorialActive = false;
						characterManager.tutorialActive = false;
						startDelayClock = false;
						characterManager.StartGeneration();
						TutorialDone();
						WorldMusic.s.SwitchTheme(WorldMusic.Theme.Gloomy);
					}
					else
					{
						TutorialUpdate();
					}
				}
			}
			else
			{
				// While paused, the start time moves forward so the paused time is left out of it.
				gameStartTime += Time.deltaTime;
				if (temp)
				{
					temp.BroadcastMessage("TutorialPause", Time.deltaTime, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public void QuitTutorial()
	{
		characterManager.gameObject.collider.enabled = true;
		characterManager.tutorialActive = false;
		LevelGenerator.Instance.tutorialActive = false;
		panelDelayRemaining = 0f;
		panelDurationRemaining = 0f;
		currentPanelDelayed = true;
		panelIndex = -1;
		runTutorial = false;
		// Marking the update finished keeps Update from running its completion steps for an
		// unfinished tutorial, because runTutorial is already false.
		finishedTutorialUpdate = true;
		tutorial.SetActive(false);
		if (temp)
		{
			Destroy(temp);
		}
		startDelayClock = false;
	}

	private void TutorialDone()
	{
		playedTutorial = true;
		PlayerPrefs.SetInt("Played Tutorial", 1);
		PlayerPrefs.Save();
	}

	public static void DisableTutorial()
	{
		LevelGenerator.Instance.tutorialActive = false;
		finishedTutorialUpdate = true;
		playedTutorial = true;
		PlayerPrefs.SetInt("Played Tutorial", 1);
		PlayerPrefs.Save();
	}

	public static void ResetTutorial()
	{
		playedTutorial = false;
		PlayerPrefs.SetInt("Played Tutorial", 0);
		PlayerPrefs.Save();
		finishedTutorialUpdate = false;
	}

	public bool PlayedTutorial
	{
		get
		{
			return playedTutorial;
		}
	}
}
