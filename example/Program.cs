using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: plays the Unity player's part. It loads the splash scene, runs frames, and takes the
/// player's input as typed commands, one a line; after each it prints what the player now sees.
/// </summary>
public static class Program
{
	const string Usage = "commands: tap NAME | drag NAME DX DY | mouse NAME DX DY | key Escape|S | wait SECONDS";

	public static void Main()
	{
		Start();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
			Do(line);
		if (!Application.hasQuit)
			Application.Quit();
	}

	/// <summary>Opens the app: the scenes by build index, then the splash.</summary>
	public static void Start()
	{
		Engine.Boot();
		SceneManager.scenes[0] = Scenes.Splash;
		SceneManager.scenes[1] = Scenes.Game;
		SceneManager.LoadScene(0);
		Engine.Run(0.5f);
		Show();
	}

	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words[0])
			{
				case "tap":
					Button button = GameObject.Find(words[1])?.GetComponent<Button>();
					if (button == null)
						Console.WriteLine("no button " + words[1] + " is shown");
					else
						button.Click();
					break;
				case "drag":
				case "mouse":
					Drag(words[0] == "drag", words[1], Number(words[2]), Number(words[3]));
					break;
				case "key":
					Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
					break;
				case "wait":
					Engine.Run(Number(words[1]));
					Show();
					return;
				default:
					Console.WriteLine(Usage);
					return;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Console.WriteLine(Usage);
			return;
		}
		if (Application.hasQuit)
			return;
		// Long enough for the 0.2 s fades to have run.
		Engine.Run(0.5f);
		Show();
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>Presses on the block's centre, moves by dx, dy over ten frames, then lets go.</summary>
	static void Drag(bool touch, string name, float dx, float dy)
	{
		GameObject block = GameObject.Find(name);
		if (block == null || block.GetComponent<DragableObject>() == null)
		{
			Console.WriteLine("no block " + name + " is shown");
			return;
		}
		Vector3 from = block.transform.position;
		for (int i = 0; i <= 11; i++)
		{
			float part = Math.Min(i, 10) / 10f;
			Input.mousePosition = new Vector3(from.x + dx * part, from.y + dy * part, 0);
			if (touch)
				Input.touches = new[] { new Touch { phase = i == 0 ? TouchPhase.Began : i == 11 ? TouchPhase.Ended : TouchPhase.Moved } };
			else if (i == 0 || i == 11)
				Input.SetMouseButton(0, i == 0);
			Engine.Frame();
		}
	}

	/// <summary>The screens shown, and what is on the labels, level buttons, board and completion screen.</summary>
	static void Show()
	{
		Console.WriteLine("screens: " + string.Join(", ", Shown(GameObject.Find("Canvas").transform)));
		GameObject game = GameObject.Find("Game");
		if (GameObject.Find("InGameUI"))
		{
			GameManager manager = game.GetComponent<GameManager>();
			Console.WriteLine(manager.LabelLevelName.GetComponent<Text>().text + ", " + manager.LabelMoves.GetComponent<Text>().text);
		}
		if (GameObject.Find("LevelSelectionScreen"))
			Console.WriteLine("levels: " + string.Join(", ", game.GetComponent<LevelManager>().Levels.Select(b => b.name + (b.transform.Find("Lock").gameObject.activeSelf ? " locked" : " open " + Stars(b)))));
		GameObject levels = GameObject.Find("GameLevels");
		foreach (Transform level in levels ? levels.transform.Cast<Transform>().Where(l => l.gameObject.activeSelf) : Enumerable.Empty<Transform>())
			Console.WriteLine(level.name + ": " + string.Join(", ", level.Cast<Transform>().Where(b => b.GetComponent<DragableObject>() != null)
				.Select(b => string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##})", b.name, b.position.x, b.position.y))));
		GameObject complete = GameObject.Find("LevelCompleteScreen");
		if (complete)
			Console.WriteLine("complete: " + string.Join(", ", Shown(complete.transform)));
	}

	static string[] Shown(Transform parent)
	{
		return parent.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
	}

	static string Stars(GameObject levelButton)
	{
		return string.Concat(levelButton.transform.Find("Stars").Cast<Transform>()
			.Select(s => (s.GetComponent<Image>().overrideSprite ?? s.GetComponent<Image>().sprite).name == "star" ? "*" : "-"));
	}
}
