/*
 * Awake publishes the instance so callers can switch on the assigned grayscale object; nothing
 * here switches it back off.
 */
using UnityEngine;

namespace ZENVOVIK
{
	public class RaceCamera : MonoBehaviour
	{
		#region Variables
		public static RaceCamera RACE_CAMERA;

		[SerializeField]
		private GameObject m_GrayScale;
		#endregion

		#region Unity Callbacks
		void Awake ()
		{
			RACE_CAMERA = this;
		}
		#endregion

		#region Custom Functions
		public void EnableGrayScale ()
		{
			m_GrayScale.SetActive (true);
		}
		#endregion
	}
}
