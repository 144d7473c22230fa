/*
 * Fades a CanvasGroup in or out by m_FadeFactor per second, restarting from the opposite end each
 * time the object is enabled. With m_AutomaticDisable set, the object deactivates once alpha
 * reaches its end point.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class FadeInOut : MonoBehaviour
{
    [SerializeField]
    private FadeType type;

    private CanvasGroup m_CanvasGroup;

    [SerializeField]
    private float m_FadeFactor;
    [SerializeField]
    private bool m_AutomaticDisable;

    private void Awake()
    {
        m_CanvasGroup = GetComponent<CanvasGroup>();
    }

    void OnEnable()
    {
        // Resetting on enable makes every activation run a full fade: fade in starts from 0 and
        // fade out starts from 1.
        switch (type)
        {
            case FadeType.FadeIn:
                m_CanvasGroup.alpha = 0f;
                break;
            case FadeType.FadeOut:
                m_CanvasGroup.alpha = 1f;
                break;
        }
    }

    void OnDisable()
    {

    }

    void Update()
    {
        switch (type)
        {
            case FadeType.FadeIn:
                // Once alpha reaches 1 nothing more is added. Without automatic disable the object
                // simply stays active at full opacity. A factor of 2 finishes the fade in about
                // half a second.
                if (m_CanvasGroup.alpha >= 1f)
                {
                    if (m_AutomaticDisable)
                    {
                        this.gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_CanvasGroup.alpha += m_FadeFactor * Time.deltaTime;
                }
                break;
            case FadeType.FadeOut:
                // The fade-out mirrors the fade-in: alpha drops until it reaches 0, and the object
                // deactivates then only if m_AutomaticDisable is set.
                if (m_CanvasGroup.alpha <= 0f)
                {
                    if (m_AutomaticDisable)
                    {
                        this.gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_CanvasGroup.alpha -= m_FadeFactor * Time.deltaTime;
                }
                break;
        }

    }
}
