/*
 * When the bar's object is disabled, it respawns each listed party pedestrian; enabling it does
 * nothing.
 */
using UnityEngine;
using ZENVOVIK;

public class DanceBar : MonoBehaviour 
{
	#region Variables
	[SerializeField]
	private Pedestrian[] m_PartyPedestrian;
	#endregion

	#region Unity Callbacks
	void OnEnable ()
	{
	}

	void OnDisable ()
	{
		for (int i = 0; i < m_PartyPedestrian.Length; i++) 
		{
			m_PartyPedestrian [i].Respawn ();
		}
	}
	#endregion
}
