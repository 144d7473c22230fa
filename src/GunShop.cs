/*
 * Makes the gun shop owner play a random voice clip every 10 to 20 seconds while the owner is
 * alive, idle and silent. The owner is respawned whenever the shop is disabled.
 */
using UnityEngine;
using ZENVOVIK;

public class GunShop : MonoBehaviour 
{
	#region Variables
	[SerializeField]
	private Pedestrian m_GunOwner;

	private AudioSource m_AudioSource;
	[SerializeField]
	private AudioClip[] m_GunOwnerAudio;
	private float m_CurrentAudioTimer;
	private float m_RandomAudioTimer;
	#endregion

	#region Unity Callbacks
	void Awake ()
	{
		m_AudioSource = m_GunOwner.GetComponent<AudioSource> ();
	}

	void OnDisable ()
	{
		m_GunOwner.Respawn ();
	}

	void Update ()
	{
		if (m_GunOwner.GetAlive () && !m_AudioSource.isPlaying && m_GunOwner.AIState == AIState.Idle) 
		{
			// Both timers start at zero, so the first frame that qualifies plays a clip at once.
			if (m_CurrentAudioTimer >= m_RandomAudioTimer) 
			{
				m_RandomAudioTimer = Random.Range (10f, 20f);
				m_CurrentAudioTimer = 0f;
				m_AudioSource.PlayOneShot (m_GunOwnerAudio [Random.Range (0, (m_GunOwnerAudio.Length))]);
			} 
			else 
			{
				m_CurrentAudioTimer += Time.deltaTime;
			}
		}
	}
	#endregion
}
