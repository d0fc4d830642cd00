// The start: loads the first scene (argument, default "logo") and runs the game on typed commands, one a
// line, until the end of input or Application.Quit. See README.md for the commands.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		SceneManager.LoadScene(args.Length > 0 ? args[0] : "logo");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (words.Length == 0 ? "" : words[0])
				{
					case "": break;
					case "frames": Host.RunFrames(int.Parse(words[1])); break;
					case "tilt": Host.SetTilt(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
					case "key" when words.Length > 1 && words[1] == "escape": Host.PressKey(KeyCode.Escape); Host.RunFrames(1); break;
					case "tap": Host.PressMouseButton(); Host.RunFrames(1); break;
					case "click": Scenes.Click(words[1], words[2], words.Length > 3 ? words[3] : null); break;
					case "show": Console.WriteLine(Scenes.Show()); break;
					default: Console.WriteLine("commands: frames N, tilt X, key escape, tap, click OBJECT METHOD [ARG], show"); break;
				}
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}
}
