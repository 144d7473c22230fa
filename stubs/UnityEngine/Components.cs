// Stand-in for the Unity components that the game's scripts use: CanvasGroup, AudioSource and
// AudioClip (a one-shot prints the clip's name), Rigidbody, Animator and Sprite.
using System;

namespace UnityEngine
{
	public sealed class CanvasGroup : Component
	{
		private float m_Alpha = 1f;

		public float alpha
		{
			get { return m_Alpha; }
			set { m_Alpha = Mathf.Clamp01(value); }
		}
	}

	/// <summary>
	/// A blank placeholder for a sound: a name and a length in seconds.
	/// </summary>
	public sealed class AudioClip : Object
	{
		public float length;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		private float m_PlayingUntil;

		/// <summary>
		/// True while a clip played from here lasts, in real time.
		/// </summary>
		public bool isPlaying
		{
			get { return Time.unscaledTime < m_PlayingUntil; }
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("[sound] " + name + ": " + clip.name);
			m_PlayingUntil = Math.Max(m_PlayingUntil, Time.unscaledTime + clip.length);
		}
	}

	/// <summary>
	/// Its velocity is how far its object moved in the last frame, per second.
	/// </summary>
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		private Vector3? m_LastPosition;

		internal void Track()
		{
			Vector3 position = transform.position;
			if (m_LastPosition.HasValue && Time.deltaTime > 0f)
			{
				velocity = (position - m_LastPosition.Value) / Time.deltaTime;
			}
			m_LastPosition = position;
		}
	}

	public enum HumanBodyBones
	{
		Chest
	}

	public sealed class Animator : Behaviour
	{
		/// <summary>
		/// The descendant named after the bone, or null.
		/// </summary>
		public Transform GetBoneTransform(HumanBodyBones humanBoneId)
		{
			return FindBone(transform, humanBoneId.ToString());
		}

		static Transform FindBone(Transform root, string bone)
		{
			foreach (Transform child in root.children)
			{
				Transform found = child.name == bone ? child : FindBone(child, bone);
				if (found)
				{
					return found;
				}
			}
			return null;
		}
	}

	public sealed class Sprite : Object
	{
	}
}
