// Stand-in for Unity's runtime services: Time, Debug, PlayerPrefs (kept in a file), Application,
// SystemInfo, SceneManager, WaitForSeconds, JsonUtility and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float time;
		public static float unscaledTime;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("[error] " + message);
		}

		public static void LogException(Exception exception)
		{
			Console.WriteLine("[exception] " + exception.GetType().Name + ": " + exception.Message);
		}
	}

	/// <summary>
	/// Kept as JSON in PlayerPrefs.json in Application.persistentDataPath, written at every change.
	/// </summary>
	public static class PlayerPrefs
	{
		static string s_Path;
		static Dictionary<string, string> s_Values;

		static Dictionary<string, string> Values
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (path != s_Path)
				{
					s_Path = path;
					s_Values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
				}
				return s_Values;
			}
		}

		static string Get(string key)
		{
			return Values.TryGetValue(key, out string value) ? value : null;
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllText(s_Path, JsonSerializer.Serialize(s_Values));
		}

		internal static void Reset()
		{
			s_Path = null;
		}

		public static int GetInt(string key)
		{
			return int.Parse(Get(key) ?? "0", CultureInfo.InvariantCulture);
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key)
		{
			return float.Parse(Get(key) ?? "0", CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static string GetString(string key)
		{
			return Get(key) ?? "";
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}
	}

	public static class Application
	{
		/// <summary>
		/// The folder that the environment variable PERSISTENT_DATA_PATH names, else one in the
		/// user's local application data.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "com.example.game");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[url] " + url);
		}

		public static void LoadLevel(int index)
		{
			Engine.LoadScene(index);
		}
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Stable for this machine: a hash of its name.
		/// </summary>
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj)
		{
			return JsonSerializer.Serialize(obj, obj.GetType(), s_Options);
		}

		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, s_Options);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SpaceAttribute : Attribute
	{
	}

	/// <summary>
	/// AddComponent adds the required component first when the object lacks it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// A load happens at the start of the next frame; an unknown scene logs an error and loads nothing.
	/// </summary>
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.LoadScene(sceneName);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.LoadScene(sceneBuildIndex);
		}
	}
}
