using System.IO;
using UnityEngine;

namespace ZENVOVIK
{
	/// <summary>
	/// Saves and loads JSON files in Application.persistentDataPath.
	/// </summary>
	public static class DataSerialization
	{
		public static bool IsFileExists (string fileName)
		{
			return File.Exists (GetPath (fileName));
		}

		public static T Load<T> (string fileName)
		{
			return JsonUtility.FromJson<T> (File.ReadAllText (GetPath (fileName)));
		}

		public static void Save (string fileName, object data)
		{
			File.WriteAllText (GetPath (fileName), JsonUtility.ToJson (data));
		}

		static string GetPath (string fileName)
		{
			return Path.Combine (Application.persistentDataPath, fileName);
		}
	}
}
