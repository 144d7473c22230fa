using UnityEngine;
using UITween;

/// <summary>
/// Moves its RectTransform from the start position to the end one when closed, and back when open.
/// </summary>
public class EasyTween : MonoBehaviour
{
	#region Variables
	public RectTransform rectTransform;

	public AnimationParts animationParts = new AnimationParts ();

	private Vector2 m_From;
	private Vector2 m_To;
	private float m_Elapsed;
	private bool m_IsAnimating;
	#endregion

	#region Unity Callbacks
	void Update ()
	{
		if (m_IsAnimating)
		{
			m_Elapsed += Time.deltaTime;
			float duration = animationParts.GetAnimationDuration ();
			float progress = duration > 0f ? m_Elapsed / duration : 1f;
			rectTransform.anchoredPosition = Vector2.Lerp (m_From, m_To, progress);
			m_IsAnimating = progress < 1f;
		}
	}
	#endregion

	#region Custom Functions
	public void OpenCloseObjectAnimation ()
	{
		m_From = animationParts.IsObjectOpened () ? animationParts.PositionPropetiesAnim.EndPos : animationParts.PositionPropetiesAnim.StartPos;
		m_To = animationParts.IsObjectOpened () ? animationParts.PositionPropetiesAnim.StartPos : animationParts.PositionPropetiesAnim.EndPos;
		animationParts.ChangeStatus ();
		m_Elapsed = 0f;
		m_IsAnimating = true;
	}
	#endregion
}
