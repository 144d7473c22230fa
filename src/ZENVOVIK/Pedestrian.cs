/*
 * A character with life, an AI state and a weapon. Awake records the start position that Respawn
 * returns to, reads the sensitivity from PlayerPrefs, and publishes the Player-tagged instance as
 * MAIN_PEDESTRIAN. Unlocked weapons are read from ConfigSaver's saved list. Entering the dance bar
 * counts the visit, notifies the GPGS and analytics managers, opens the building and moves the
 * character to its EnterPosition.
 */
using UnityEngine;

namespace ZENVOVIK
{
	/// <summary>
	/// A person in the city. The one tagged "Player" is the main pedestrian.
	/// </summary>
	public class Pedestrian : GenericControllable
	{
		#region Variables
		public static Pedestrian MAIN_PEDESTRIAN;

		public float life = 100f;

		public AIState AIState;

		public bool EnableSpecialCamera;

		public bool Swimming;

		public float sensitivity;

		[SerializeField]
		private GenericWeapon m_CurrentWeapon;

		[SerializeField]
		private Building m_DanceBar;

		private Vector3 m_StartPosition;
		#endregion

		#region Properties
		public float Life
		{
			get
			{
				return life;
			}
			set
			{
				life = value;
			}
		}

		public GenericWeapon CurrentWeapon
		{
			get
			{
				return m_CurrentWeapon;
			}
		}
		#endregion

		#region Unity Callbacks
		void Awake ()
		{
			// Only the Player-tagged instance is published; if there are several, the last one
			// awoken wins.
			if (this.gameObject.tag == "Player")
			{
				MAIN_PEDESTRIAN = this;
			}

			m_StartPosition = transform.position;
			UpdateSensitivity ();
		}
		#endregion

		#region Custom Functions
		public bool GetAlive ()
		{
			// A life of exactly 0 counts as dead.
			return life > 0f;
		}

		/// <summary>
		/// Back to full life, idle, at the start position.
		/// </summary>
		public void Respawn ()
		{
			life = 100f;
			transform.position = m_StartPosition;
			AIState = AIState.Idle;
			this.gameObject.SetActive (true);
		}

		public void UpdateSensitivity ()
		{
			// A key that was never saved reads as 0.
			sensitivity = PlayerPrefs.GetFloat ("Sensitivity");
		}

		public bool WeHaveUnlockedWeapons ()
		{
			// Returns true at the first entry equal to 1; an empty list gives false.
			for (int i = 0; i < ConfigSaver.CONFIG_SAVER.parameters.listOfUnlockedWeapons.Length; i++)
			{
				if (ConfigSaver.CONFIG_SAVER.parameters.listOfUnlockedWeapons [i] == 1)
				{
					return true;
				}
			}

			return false;
		}

		public void EnterDanceBar ()
		{
			PlayerPrefs.SetInt ("EnteredDanceBar", PlayerPrefs.GetInt ("EnteredDanceBar") + 1);
			GPGSManager.Instance.EnteredDanceBar ();
			AnalyticsManager.Instance.OnDanceBarEntry ();
			m_DanceBar.ToggleBuilding (true);
			transform.position = m_DanceBar.EnterPosition;
		}

		public void EnterDanceBarOnWatchVideo ()
		{
			EnterDanceBar ();
		}
		#endregion
	}
}
