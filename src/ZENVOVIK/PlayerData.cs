namespace ZENVOVIK
{
	/// <summary>
	/// The saved progress: the current level (1-based), the level table and the objective counters.
	/// </summary>
	[System.Serializable]
	public class PlayerData
	{
		public string FileName;
		public int currentLevel = 1;
		public LevelData[] levelData;

		public int stealCars;
		public int stealCopter;
		public int killPeople;
		public int blastCars;
		public int killPeopleByCar;
		public int shareScreenshot;
	}
}
