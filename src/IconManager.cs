using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps minimap icons within 170 units of the player and turns them to match the minimap camera.
/// </summary>
public class IconManager : MonoBehaviour 
{
	#region Variables
	[SerializeField]
	private Transform[] m_Icons;

	private Transform m_MainChar;

	[SerializeField]
	private Transform m_MiniMapCamTransform;

	//mission icon index
	private float m_MissionIconStartIndex = 5f;

	private Vector3[] m_OriginalPosition;
	#endregion

	#region Monobehaviour Callbacks
	void Start ()
	{
		m_MainChar = GameObject.FindGameObjectWithTag ("Player").transform;
		// Each icon's world position is captured once as its anchor. Update compares against these
		// anchors, not against the icons' possibly clamped current positions.
		m_OriginalPosition = new Vector3[m_Icons.Length];
		for (int i = 0; i < m_Icons.Length; i++) 
		{
			m_OriginalPosition[i] = m_Icons [i].position;
		}
	}

	void Update ()
	{
		if (m_MainChar) 
		{
			for (int i = 0; i < m_Icons.Length; i++) 
			{
				if (m_Icons [i].gameObject.activeSelf) 
				{

					/*
					 * Controlling icon is covered by the object check whether the distance between the character and the icon is more than 170; if yes just set the
					 * icon to the original position near the character. If not then clamp the position to some distance so that the icon
					 * will we inside map.
					 *
					 */
					Vector3 mainCharPosition = new Vector3 (m_MainChar.position.x, m_OriginalPosition [i].y, m_MainChar.position.z);
					// Within 170 units the icon sits on its anchor. Farther out it is pinned to
					// the 170-unit circle toward the anchor, so an anchor 300 units east shows 170
					// units east.
					if (Vector3.Distance (m_OriginalPosition [i], mainCharPosition) < Constant.ICON_DISTANCE) 
					{
						// Icons from index 5 up snap to their parent's centre and re-record it as
						// the anchor, so they follow a moving parent.
						if (i >= m_MissionIconStartIndex) 
						{
							m_Icons [i].localPosition = new Vector3 (0f, m_Icons [i].localPosition.y, 0f);
							m_OriginalPosition [i] = m_Icons [i].position;
						}
						else 
						{
							m_Icons [i].position = m_OriginalPosition [i];
						}
					}
					else 
					{
						Vector3 direction = (m_OriginalPosition [i] - mainCharPosition).normalized;
						Vector3 newPos = m_MainChar.position + (Constant.ICON_DISTANCE * direction);
						// The icon keeps its own height and only moves horizontally.
						newPos.y = m_Icons [i].position.y;
						m_Icons [i].position = newPos;
					}
					m_Icons [i].rotation = m_MiniMapCamTransform.rotation;
				}
			}
		}
	}
	#endregion
}
