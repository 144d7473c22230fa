/*
 * Handles pausing and delayed scene changes. Each frame, Update copies the static PAUSE_MODE flag
 * onto the pause screen and the time scale. GoToLevel loads a scene by build index after a wait.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ZENVOVIK
{
	public class SceneConnector : MonoBehaviour
	{
		#region Variables
		public static bool PAUSE_MODE = false;

		public static bool STORE_PAUSE = false;

		public static bool SPECIAL_PAUSE = false;

		public static SceneConnector SCENE_CONNECTOR;

		[SerializeField]
		private GameObject m_PauseScreen;
		#endregion

		#region Unity Callbacks
		void Awake ()
		{
			SCENE_CONNECTOR = this;
		}

		/// <summary>
		/// The pause screen shows while PAUSE_MODE is set, and game time stands still meanwhile.
		/// </summary>
		void Update ()
		{
			m_PauseScreen.SetActive (PAUSE_MODE);
			Time.timeScale = PAUSE_MODE ? 0f : 1f;
		}
		#endregion

		#region Custom Functions
		public void GoToLevel (int level, float waitTime)
		{
			StartCoroutine (WaitAndGoToLevel (level, waitTime));
		}

		IEnumerator WaitAndGoToLevel (int level, float waitTime)
		{
			// WaitForSeconds counts scaled time, so while PAUSE_MODE holds timeScale at 0 the load
			// does not happen.
			yield return new WaitForSeconds (waitTime);
			SceneManager.LoadScene (level);
		}
		#endregion
	}
}
