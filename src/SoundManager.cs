/*
 * Plays short clips through one AudioSource on the same GameObject, which RequireComponent makes
 * sure exists. Other code reaches the manager through Instance, which finds it in the scene on
 * first use.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour 
{
	#region Variables
	private AudioSource m_AudioSource;

	[SerializeField]
	private AudioClip m_PopUpAudio;

	[SerializeField]
	private AudioClip m_MetalAudio;

	[SerializeField]
	private AudioClip m_BoxAudio;

	[SerializeField]
	private AudioClip m_PropsAudio;

	private static SoundManager m_Instance;
	#endregion

	#region Properties
	public static SoundManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = FindObjectOfType<SoundManager> ();
			}

			return m_Instance;
		}
	}
	#endregion

	#region MonoBehaviour Callbacks

	void Awake ()
	{
		// The source is cached here, so every Play method depends on Awake having run first.
		m_AudioSource = GetComponent<AudioSource> ();
	}
	#endregion

	#region Custom Functions
	/// <summary>
	/// Every play method here skips its clip while the source is already playing. A request made
	/// during a pop-up sound is dropped, not queued.
	/// </summary>
	public void PlayOneShot(AudioClip audioClip)
	{
		if (!m_AudioSource.isPlaying) 
		{
			m_AudioSource.PlayOneShot (audioClip);
		}
	}

	public void PlayPopUpAudio()
	{
		if (!m_AudioSource.isPlaying)
		{
			m_AudioSource.PlayOneShot (m_PopUpAudio);
		}
	}

	public void PlayMetalAudio()
	{
		if (!m_AudioSource.isPlaying)
		{
			m_AudioSource.PlayOneShot (m_MetalAudio);
		}
	}

	public void PlayBoxAudio()
	{
		if (!m_AudioSource.isPlaying) 
		{
			m_AudioSource.PlayOneShot (m_BoxAudio);
		}
	}

	public void PlayPropsAudio()
	{
		if (!m_AudioSource.isPlaying) 
		{
			m_AudioSource.PlayOneShot (m_PropsAudio);
		}
	}
	#endregion
}
