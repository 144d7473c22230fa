namespace ZENVOVIK
{
	/// <summary>
	/// A level's objective targets.
	/// </summary>
	[System.Serializable]
	public class LevelData
	{
		public int stealCars;
		public int stealCopter;
		public int killPeople;
		public int blastCars;
		public int killPeopleByCar;
		public int shareScreenshot;

		public bool isLevelFinished;
	}
}
