using System;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZENVOVIK;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, in a save folder of its own, and plays it with the
/// example's commands, reading what they print.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly string m_Folder = Directory.CreateTempSubdirectory().FullName;
	readonly TextWriter m_Console = Console.Out;
	readonly StringWriter m_Output = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", m_Folder);
		Console.SetOut(m_Output);
		Restart();
	}

	public void Dispose()
	{
		Console.SetOut(m_Console);
		Directory.Delete(m_Folder, true);
	}

	/// <summary>
	/// A new start of the application on the same saves.
	/// </summary>
	protected void Restart()
	{
		Engine.Reset();
		ConfigSaver.CONFIG_SAVER = null;
		Program.Start();
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	protected string Run(params string[] commands)
	{
		int start = m_Output.GetStringBuilder().Length;
		foreach (string command in commands)
		{
			Commands.Run(command);
		}
		return m_Output.ToString().Substring(start);
	}

	protected string Output
	{
		get { return m_Output.ToString(); }
	}

	protected string EnterGame()
	{
		return Run("call Loading OnContinueClick");
	}

	protected static GameObject Find(string name)
	{
		return Engine.Find(name);
	}

	protected static T Get<T>(string name)
	{
		return Find(name).GetComponent<T>();
	}

	protected static string TextOf(string name)
	{
		return Get<Text>(name).text;
	}

	protected static bool Active(string name)
	{
		return Find(name).activeInHierarchy;
	}

	protected static int Cash
	{
		get { return ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash; }
	}

	protected static ConfigSaver.Parameters Saved()
	{
		return DataSerialization.Load<ConfigSaver.Parameters>("config.json");
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
	}

	protected static int Count(string text, string part)
	{
		return text.Split(part).Length - 1;
	}
}
