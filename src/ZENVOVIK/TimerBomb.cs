using UnityEngine;

namespace ZENVOVIK
{
	/// <summary>
	/// Held in the hand until placeBomb is set; then it stays where it was planted and blasts after
	/// its timer.
	/// </summary>
	public class TimerBomb : MonoBehaviour
	{
		#region Variables
		public bool placeBomb;

		[SerializeField]
		private float m_Timer;

		[SerializeField]
		private Transform m_Blast;

		private Transform m_Hand;

		private float m_TimeLeft;
		#endregion

		#region Unity Callbacks
		void Awake ()
		{
			m_Hand = transform.parent;
		}

		void OnEnable ()
		{
			transform.parent = m_Hand;
			transform.localPosition = Vector3.zero;
			placeBomb = false;
			m_TimeLeft = m_Timer;
		}

		void Update ()
		{
			if (placeBomb)
			{
				transform.parent = null;
				m_TimeLeft -= Time.deltaTime;

				if (m_TimeLeft <= 0f)
				{
					m_Blast.Spawn (transform.position, transform.rotation);
					this.gameObject.SetActive (false);
				}
			}
		}
		#endregion
	}
}
