/*
 * Sits on a pedestrian's model child and connects its animation to the parent Pedestrian. It
 * offsets the chest bone while a timer bomb is planted, and it turns integer action ids into
 * ActionType to throw a grenade, plant or show the bomb. Awake needs a Pedestrian on the parent
 * and a humanoid Animator with a chest bone.
 */
using UnityEngine;

namespace ZENVOVIK
{
	/// <summary>
	/// Pedestrian animator.
	/// </summary>
	public class PedestrianAnimator : MonoBehaviour 
	{
		#region Variables
		private Pedestrian m_MainPedestrian;

		private Animator m_Animator;

		private Transform m_Chest;
		[SerializeField]
		private Vector3 m_ChestOffset;

		[SerializeField]
		private TimerBomb m_TimerBomb;
		#endregion

		#region MonoBehaviour Callbacks
		void Awake ()
		{
			this.m_MainPedestrian = this.transform.parent.GetComponent<Pedestrian> ();
			m_Animator = GetComponent<Animator> ();
			m_Chest = m_Animator.GetBoneTransform (HumanBodyBones.Chest);
		}
		#endregion

		#region Custom Fucntions
		public void UpdateInteraction(InteractionType interactionType)
		{
			switch (interactionType) 
			{
			case InteractionType.PlantTimerBomb:
				// The offset is applied on top of the current chest rotation, so two calls without
				// the animator posing the bone again apply it twice.
				m_Chest.rotation *= Quaternion.Euler (m_ChestOffset);
				break;
			}
		}

		public void PerformAction(int actionId)
		{
			// The int id is cast to ActionType, and any id without a case does nothing.
			switch ((ActionType)actionId) 
			{
			case ActionType.ThrowGrenade:
				m_MainPedestrian.CurrentWeapon.ShootNow ();
				break;
			case ActionType.PlantTimerBomb:
				m_TimerBomb.placeBomb = true;
				break;
			}
		}

		public void EnableObject(int actionId)
		{
			switch ((ActionType)actionId) 
			{
			case ActionType.PlantTimerBomb:
				m_TimerBomb.gameObject.SetActive (true);
				break;
			}
		}
		#endregion
	}
}
