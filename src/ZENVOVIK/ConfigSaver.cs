namespace ZENVOVIK
{
	/// <summary>
	/// The saved game parameters: cash, unlocked weapons and properties, and rewarded videos.
	/// </summary>
	public class ConfigSaver
	{
		[System.Serializable]
		public class Parameters
		{
			public int actualTotalCash;
			public int[] listOfUnlockedWeapons = new int[] { 1, 0, 0 };
			public int[] listOfUnlockedProperties = new int[4];
			public int leftVideosToSee;
			public int cashToGiveForEveryVideo;
			public bool weCanSeeVideosNow;
		}

		#region Variables
		public static ConfigSaver CONFIG_SAVER;

		private const string FILE_NAME = "config.json";

		public Parameters parameters = new Parameters ();
		#endregion

		#region Custom Functions
		/// <summary>
		/// Loads the saved parameters once, or starts from the defaults when nothing is saved.
		/// </summary>
		public static void LoadIfNotExists ()
		{
			if (CONFIG_SAVER == null)
			{
				CONFIG_SAVER = new ConfigSaver ();

				if (DataSerialization.IsFileExists (FILE_NAME))
				{
					CONFIG_SAVER.parameters = DataSerialization.Load<Parameters> (FILE_NAME);
				}
			}
		}

		public void SaveConfig ()
		{
			DataSerialization.Save (FILE_NAME, parameters);
		}
		#endregion
	}
}
