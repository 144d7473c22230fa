using System;
using StandIn;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game as Unity would, on the first scene, then runs one command a line and one frame
/// after each, until the input ends or quit.
/// </summary>
public static class Program
{
	public static void Start()
	{
		Scenes.Register();
		SceneManager.LoadScene(Constant.MENU_SCENE);
		Engine.Frame();
	}

	static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected)
			{
				Console.WriteLine("> " + line);
			}
			if (!Commands.Run(line))
			{
				return;
			}
		}
		Engine.Quit();
	}
}
