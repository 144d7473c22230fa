using UnityEngine;

namespace UITween
{
	[System.Serializable]
	public class PositionPropetiesAnim
	{
		public Vector2 StartPos;
		public Vector2 EndPos;
	}

	/// <summary>
	/// The open or closed state of a tween, its positions and its duration.
	/// </summary>
	[System.Serializable]
	public class AnimationParts : IAniamtionPartProxy
	{
		public enum State
		{
			OPEN,
			CLOSE
		}

		public State ObjectState = State.CLOSE;

		public PositionPropetiesAnim PositionPropetiesAnim = new PositionPropetiesAnim ();

		private float m_AnimationDuration;

		public bool IsObjectOpened ()
		{
			return ObjectState == State.OPEN;
		}

		public void ChangeStatus ()
		{
			ObjectState = IsObjectOpened () ? State.CLOSE : State.OPEN;
		}

		public void SetAniamtioDuration (float duration)
		{
			m_AnimationDuration = duration;
		}

		public float GetAnimationDuration ()
		{
			return m_AnimationDuration;
		}
	}
}
