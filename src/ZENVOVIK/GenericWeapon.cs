using UnityEngine;

namespace ZENVOVIK
{
	public class GenericWeapon : MonoBehaviour
	{
		#region Variables
		public string gunName;

		public int price;

		public float damage;

		public float accuracy;

		public bool isUnlocked;

		public float dispersionFactor;

		public float timeBetweenShoots;

		public int numberOfBullesPerShoot = 1;

		[SerializeField]
		private Transform m_Projectile;

		[SerializeField]
		private Transform m_Muzzle;
		#endregion

		#region Custom Functions
		public void ShootNow ()
		{
			for (int i = 0; i < numberOfBullesPerShoot; i++)
			{
				m_Projectile.Spawn (m_Muzzle.position, m_Muzzle.rotation);
			}
		}
		#endregion
	}
}
