/*
 * Each frame, the map camera points straight down, turns to the player camera's yaw and follows
 * the main character while keeping its own height.
 */
using UnityEngine;
using ZENVOVIK;

public class MiniMap : MonoBehaviour 
{
	#region Variables
	[SerializeField]
	private Transform m_PlayerCam;
	[SerializeField]
	private Transform m_MapCam;
	#endregion

	#region Unity Callbacks
	void Update ()
	{
		m_MapCam.rotation = Quaternion.Euler (90f, m_PlayerCam.eulerAngles.y, 0f);
		m_MapCam.position = new Vector3(MainManager.MAIN_MANAGER.mainCharacter.transform.position.x,m_MapCam.position.y,MainManager.MAIN_MANAGER.mainCharacter.transform.position.z);
	}
	#endregion
}
