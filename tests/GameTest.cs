using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test gets its own saved data (the tutorial played unless it says otherwise), a freshly loaded
// scene from the example's scene code, and the game's printed output.
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string prefsFile = Path.GetTempFileName();

	protected GameTest()
	{
		AudioListener.volume = 1;
		Console.SetOut(output);
		PlayerPrefs.Open(prefsFile);
		PlayerPrefs.SetInt("Played Tutorial", 1);
		Scenes.Register();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefsFile);
	}

	protected static void Load(string scene)
	{
		Engine.Load(scene);
		Engine.Frame();
	}

	// Saves, reads the file back and loads the level, as a new start would.
	protected void Restart()
	{
		PlayerPrefs.Save();
		PlayerPrefs.Open(prefsFile);
		Load("Level1");
	}

	protected static void Scene(Action build)
	{
		Engine.Register("Test", build);
		Load("Test");
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	protected static GameObject Obj(string name)
	{
		return Engine.Objects().Find(go => go.name == name);
	}

	protected static string Text(string name)
	{
		return Obj(name).GetComponent<UILabel>().text;
	}

	// the text of mission notice 1, 2 or 3
	protected static string Notice(int slot)
	{
		return Obj("MissionNotification" + slot).transform.FindChild("Text").GetComponent<UILabel>().text;
	}

	protected static float Y(string name)
	{
		return Obj(name).transform.localPosition.y;
	}

	protected static float Distance
	{
		get { return LevelGenerator.Instance.distance; }
	}

	protected string Printed
	{
		get { return output.ToString(); }
	}

	protected void ClearPrinted()
	{
		output.GetStringBuilder().Clear();
	}
}
