/*
 * Awake publishes the instance. Each ChangeOutfit call moves OutfitIndex one step with wraparound,
 * then shows only the outfit at that index; for example, with three outfits index 2 goes to 0.
 */
using UnityEngine;

namespace ZENVOVIK
{
	public class OutfitManager : MonoBehaviour
	{
		#region Variables
		public static OutfitManager OUTFIT_MANAGER;

		public int OutfitIndex;

		[SerializeField]
		private GameObject[] m_Outfits;
		#endregion

		#region Unity Callbacks
		void Awake ()
		{
			OUTFIT_MANAGER = this;
		}
		#endregion

		#region Custom Functions
		public void ChangeOutfit ()
		{
			OutfitIndex = (OutfitIndex + 1) % m_Outfits.Length;

			for (int i = 0; i < m_Outfits.Length; i++)
			{
				m_Outfits [i].SetActive (i == OutfitIndex);
			}
		}
		#endregion
	}
}
