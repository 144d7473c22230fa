using UnityEngine;

namespace ZENVOVIK
{
	public class GenericMission : MonoBehaviour
	{
		#region Variables
		public int missionNumber;

		private bool m_MissionStarted;
		#endregion

		#region Custom Functions
		/// <summary>
		/// The first call starts the mission, the next one ends it and leaves no mission enabled.
		/// </summary>
		public void ChangeMissionState ()
		{
			if (!m_MissionStarted)
			{
				m_MissionStarted = true;
				AnalyticsManager.Instance.OnMissionStarted (missionNumber);
			}
			else
			{
				AnalyticsManager.Instance.OnMissionOver (missionNumber);
				GPGSManager.Instance.MissionComplete (missionNumber);
				MissionManager.MISSION_MANAGER.actualEnabledMission = null;
			}
		}
		#endregion
	}
}
