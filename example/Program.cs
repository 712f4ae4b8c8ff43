// The start: plays Unity's part. It loads the title screen, then reads commands from standard input, one
// a line, and hands the player's taps, keys and trigger hits on to the game.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Load("IntroMenu");
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			try {
				Command(line);
			} catch (Exception e) {
				Console.WriteLine("Error: " + e.Message);
			}
		}
		// as Unity does at quit
		PlayerPrefs.Save();
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string name = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0]) {
			case "click":
				Click(Active(name));
				break;
			case "tap":
				Input.PressMouseButton();
				Engine.Frame();
				break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), name));
				Engine.Frame();
				break;
			case "hit":
				string[] names = name.Split(' ');
				Hit(Active(names[0]), Active(names[names.Length - 1]));
				break;
			case "wait":
				Engine.Run(float.Parse(name, CultureInfo.InvariantCulture));
				break;
			case "show":
				Show(name);
				break;
			case "":
				break;
			default:
				Console.WriteLine("Unknown command: " + words[0] + " (click NAME, tap, key NAME, hit NAME OTHER, wait SECONDS, show [NAME])");
				break;
		}
	}

	static GameObject Active(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object named " + name);
		return go;
	}

	// GUIManager sees the button pressed and released, then the button gets NGUI's OnClick.
	static void Click(GameObject button)
	{
		GUIManager gui = GUIManager.Instance;
		if (gui != null) {
			gui.ButtonDown(button.transform);
			gui.ButtonUp(button.transform);
		}
		button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	// OTHER enters NAME's trigger; a collider that is off reports nothing.
	static void Hit(GameObject target, GameObject other)
	{
		if (target.collider == null || other.collider == null || !target.collider.enabled || !other.collider.enabled) {
			Console.WriteLine("No trigger: " + target.name + " or " + other.name + " has no collider on");
			return;
		}
		target.SendMessage("OnTriggerEnter", other.collider, SendMessageOptions.DontRequireReceiver);
	}

	static void Show(string name)
	{
		foreach (GameObject go in Engine.Objects()) {
			UILabel label = go.GetComponent<UILabel>();
			if (name == "" && label != null && go.activeInHierarchy) Console.WriteLine(go.name + ": " + label.text);
			if (go.name != name) continue;
			UISlider slider = go.GetComponent<UISlider>();
			UIWidget widget = go.GetComponent<UIWidget>();
			string value = label != null ? "text \"" + label.text + "\"" : slider != null ? "value " + slider.value.ToString("0.00") : widget != null ? "alpha " + widget.alpha.ToString("0.00") : "";
			Console.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.localPosition + " " + value);
			return;
		}
		if (name != "") Console.WriteLine("No object named " + name);
	}
}
