using UnityEngine;

namespace ZENVOVIK
{
	public class MainManager : MonoBehaviour
	{
		#region Variables
		public static MainManager MAIN_MANAGER;

		public GenericControllable mainCharacter;
		#endregion

		#region Unity Callbacks
		void Awake ()
		{
			MAIN_MANAGER = this;
		}

		void OnApplicationQuit ()
		{
			ConfigSaver.CONFIG_SAVER.SaveConfig ();
		}
		#endregion

		#region Custom Functions
		/// <summary>
		/// Adds the cash, saves it and reports the new total to the leaderboard.
		/// </summary>
		public void AddNewCash (int amount)
		{
			ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash += amount;
			ConfigSaver.CONFIG_SAVER.SaveConfig ();
			GPGSManager.Instance.AddToLeaderBorad (ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash);
		}
		#endregion
	}
}
