/*
 * Turns a screen area into a floating joystick. A press moves the joystick background under the
 * finger and forwards the press, drags and release to the standard-assets Joystick. Update fades
 * the joystick canvas in while pressed and out after release, then moves the background back once
 * it is invisible.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using ZENVOVIK;

[RequireComponent(typeof(CanvasGroup))]
public class JoystickArea : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    [SerializeField]
    private CanvasGroup m_JoystickCanvas;
    [SerializeField]
    private RectTransform m_JoystickBG;
    [SerializeField]
    private UnityStandardAssets.CrossPlatformInput.Joystick m_MobileJoystick;

    public bool m_IsJoystickEnabled;

    [SerializeField]
    private float m_AlphaSpeed;

    private Vector2 m_originalPosition;

    private void Awake()
    {
        // Stores the starting position that Update later restores to the background after a full
        // fade-out.
        m_originalPosition = m_JoystickCanvas.transform.position;
    }

    public void OnPointerDown(PointerEventData data)
    {
        // Moving the background before forwarding the press centres the stick on the touch point.
        m_JoystickBG.position = data.position;
        m_MobileJoystick.OnPointerDown(data);

        m_IsJoystickEnabled = true;
    }

    public void OnPointerUp(PointerEventData data)
    {
        m_IsJoystickEnabled = false;
        m_MobileJoystick.OnPointerUp(data);
    }

    public void OnDrag(PointerEventData data)
    {
        m_MobileJoystick.OnDrag(data);
    }

    private void Update()
    {
        // Fading runs at m_AlphaSpeed per second; a speed of 4 takes about a quarter second each
        // way.
        if (m_IsJoystickEnabled)
        {
            if (m_JoystickCanvas.alpha < 1f)
            {
                m_JoystickCanvas.alpha += Time.deltaTime * m_AlphaSpeed;
            }
        }
        else
        {
            if(m_JoystickCanvas.alpha > 0f)
            {
                m_JoystickCanvas.alpha -= Time.deltaTime * m_AlphaSpeed;
            }
            else
            {
                // The reset happens only once alpha is at or below 0, so the background never
                // jumps while still visible.
                m_JoystickBG.position = m_originalPosition;
            }
        }
    }
}
