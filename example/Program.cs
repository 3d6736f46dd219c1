// The start: a console host doing Unity's part. It builds the level scene for the level given
// (0 to 4), runs its frames and reads one command a line from standard input; see README.md.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	const float frameTime = 0.02f;

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				if (!Do(line))
					return;
			}
			catch (Exception e) {
				Console.WriteLine(line + ": " + e.Message);
			}
		}
	}

	public static void Start(int level)
	{
		GlobalScripts.CurrLevelIndex = level;
		LevelScene.Build();
	}

	/// <summary>Runs one typed command; false once a scene that is not part of this code is asked for.</summary>
	public static bool Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
		case "wait":
			for (int i = (int)Math.Round(float.Parse(words[1]) / frameTime); i > 0; i--)
				if (!Frame())
					return false;
			break;
		case "key":
			PlayerLoop.Press(Enum.Parse<KeyCode>(words[1]));
			return Frame();
		case "click":
			GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
			break;
		case "hit":
			GameObject.Find(words[1]).SendMessage("OnCollisionEnter", new Collision(GameObject.Find(words[2]).GetComponent<Collider>()));
			break;
		case "enter":
		case "exit":
			GameObject.Find(words[1]).SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", GameObject.Find(words[2]).GetComponent<Collider>());
			break;
		case "set":
			FieldInfo field = typeof(GlobalScripts).GetField(words[1]);
			field.SetValue(null, Convert.ChangeType(words[2], field.FieldType));
			break;
		case "show":
			Show();
			break;
		case null:
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
		return true;
	}

	/// <summary>One frame; a load of "AllLevels" or "Loading" builds the level scene again.</summary>
	static bool Frame()
	{
		if (!PlayerLoop.Frame(frameTime))
			return true;
		if (Application.requestedLevel is "AllLevels" or "Loading") {
			LevelScene.Build();
			return true;
		}
		Console.WriteLine("scene " + Application.requestedLevel + " is not part of this code");
		return false;
	}

	static void Show()
	{
		foreach (GameObject o in GameObject.FindObjectsOfType(typeof(GameObject))) {
			UILabel label = o.GetComponent<UILabel>();
			UISprite sprite = o.GetComponent<UISprite>();
			Console.WriteLine(o.name + (label ? " \"" + label.text + "\"" : "") + (sprite ? " fill " + sprite.fillAmount : "") + " at " + o.transform.position);
		}
		Console.WriteLine("timeScale " + Time.timeScale + ", volume " + AudioListener.volume + ", Mode " + GlobalScripts.Mode
			+ ", level_num " + PlayerPrefs.GetInt("level_num") + ", scene asked for " + Application.requestedLevel);
	}
}
