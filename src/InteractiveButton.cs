/*
 * Drives the interaction button. Clicking hides the spinning icon and shows the sub-button picked
 * by the last ToggleInteractionButton call, and disabling hides every sub-button and brings the
 * spinner back. ToggleButton separately shows or hides the middle-finger and dance-bar buttons.
 */
using UnityEngine;

public class InteractiveButton : MonoBehaviour
{
    [SerializeField]
    private Transform m_ButtonRotate;
    [SerializeField]
    private float m_ButtonRotateSpeed;

    [SerializeField]
    private GameObject[] m_SubInteractiveButtons;
    /// <summary>
    /// Index into m_SubInteractiveButtons, set to the enum value minus one; enum value 1 selects
    /// the first sub-button. A value must lie between 1 and the array length for OnButtonClick to
    /// find a button.
    /// </summary>
    private int m_SubInteractiveButtonIndex;

    [SerializeField]
    private GameObject m_VehicleMiddleFinger;
    [SerializeField]
    private GameObject m_VehicleTimeBomb;
    [SerializeField]
    private GameObject m_DanceBar;

    private void OnDisable()
    {
        for (int i = 0; i < m_SubInteractiveButtons.Length; i++)
        {
            m_SubInteractiveButtons[i].SetActive(false);
        }

        // Restores the spinner so the next enable starts from the collapsed state.
        m_ButtonRotate.gameObject.SetActive(true);
    }

    public void OnButtonClick()
    {
        m_ButtonRotate.gameObject.SetActive(false);
        // Shows only the sub-button chosen by the last ToggleInteractionButton call.
        m_SubInteractiveButtons[m_SubInteractiveButtonIndex].SetActive(true);
    }

    public void ToggleInteractionButton(InteractionButtonType interactionButtonType, bool toggle)
    {
        m_SubInteractiveButtonIndex = (int)interactionButtonType - 1;
    }

    public void ToggleButton(InteractionType buttonType, bool toggle)
    {
        switch (buttonType)
        {
            case InteractionType.ShowMiddleFinger:
                m_VehicleMiddleFinger.SetActive(toggle);
                break;
            case InteractionType.PlantTimerBomb:
                break;
            case InteractionType.Dance:
                m_DanceBar.SetActive(toggle);
                break;
        }
    }

    void Update()
    {
        if (m_ButtonRotate.gameObject.activeSelf)
        {
            // The icon spins at m_ButtonRotateSpeed degrees per second only while it is visible.
            m_ButtonRotate.Rotate(m_ButtonRotate.forward * m_ButtonRotateSpeed * Time.deltaTime);
        }
    }
}
