/*
 * Awake publishes the last-awoken instance as MISSION_MANAGER. It exposes the currently enabled
 * mission as a field and plays the assigned money sound through SoundManager's shared instance.
 */
using UnityEngine;

namespace ZENVOVIK
{
	public class MissionManager : MonoBehaviour
	{
		#region Variables
		public static MissionManager MISSION_MANAGER;

		public GenericMission actualEnabledMission;

		[SerializeField]
		private AudioClip m_GetMoneySound;
		#endregion

		#region Unity Callbacks
		void Awake ()
		{
			MISSION_MANAGER = this;
		}
		#endregion

		#region Custom Functions
		public void PlayGetMoneySoundSound ()
		{
			SoundManager.Instance.PlayOneShot (m_GetMoneySound);
		}
		#endregion
	}
}
