using UnityEngine;

namespace ZENVOVIK
{
	public class WeaponManager : MonoBehaviour
	{
		#region Variables
		public static WeaponManager WEAPON_MANAGER;

		/// <summary>
		/// Its children are the weapons, in the gun store's order.
		/// </summary>
		public GameObject weaponsPrefab;
		#endregion

		#region Unity Callbacks
		void Awake ()
		{
			WEAPON_MANAGER = this;
		}

		/// <summary>
		/// Hands every weapon, unlocked as saved, to the gun store.
		/// </summary>
		void Start ()
		{
			ConfigSaver.LoadIfNotExists ();

			for (int i = 0; i < weaponsPrefab.transform.childCount; i++)
			{
				GenericWeapon weapon = weaponsPrefab.transform.GetChild (i).GetComponent<GenericWeapon> ();
				weapon.isUnlocked = ConfigSaver.CONFIG_SAVER.parameters.listOfUnlockedWeapons [i] == 1;
				UIManager.Instance.GunStore.SetWeapon (weapon);
			}
		}
		#endregion
	}
}
