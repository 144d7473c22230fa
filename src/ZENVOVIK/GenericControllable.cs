using UnityEngine;

namespace ZENVOVIK
{
	/// <summary>
	/// Anything that can be controlled or damaged. Its control type and HUD flags are set in the scene.
	/// </summary>
	public class GenericControllable : MonoBehaviour
	{
		public enum cControlType
		{
			earth,
			air,
			sea,
			human,
			cycle,
			animal
		}

		#region Variables
		[SerializeField]
		private cControlType m_ControlType;
		[SerializeField]
		private bool m_CrossHairEnabled;
		[SerializeField]
		private bool m_Armed;

		public bool LightSiren;
		#endregion

		#region Custom Functions
		public cControlType GetControlType ()
		{
			return m_ControlType;
		}

		public bool GetCrossHairEnabled ()
		{
			return m_CrossHairEnabled;
		}

		public bool GetArmed ()
		{
			return m_Armed;
		}

		public virtual void DisableOnDamage ()
		{
			this.gameObject.SetActive (false);
		}
		#endregion
	}
}
