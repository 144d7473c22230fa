/*
 * Mission panel. MissionStart and MissionCompleted reuse one panel with a different header, button
 * text and body, and both act only while the main pedestrian is alive. The OK button closes the
 * panel and advances the active mission through ChangeMissionState. A separate info banner takes
 * text and plays its tween.
 */
using UnityEngine;
using UnityEngine.UI;

using ZENVOVIK;

public class MissionUI : MonoBehaviour
{
    [SerializeField]
    private GameObject m_Mission;
    [SerializeField]
    private Text m_MissionHeader;
    [SerializeField]
    private Text m_MissionSummary;
    [SerializeField]
    private Text m_MissionButtonText;

    [SerializeField]
    private RawImage m_MissionInfoBG;
    [SerializeField]
    private Text m_MissionInfoText;
    [SerializeField]
    private EasyTween m_MissionInfoTween;

    public void MissionStart(string missionDescription)
    {
        // When the pedestrian is dead the call is ignored, so no mission popup appears on the
        // death screen.
        if (Pedestrian.MAIN_PEDESTRIAN.GetAlive())
        {
            m_Mission.SetActive(true);
            m_MissionButtonText.text = "Start Mission";
            m_MissionHeader.text = "Mission";
            m_MissionSummary.text = missionDescription;
        }
    }

    public void MissionCompleted(string missionSummary)
    {
        if (Pedestrian.MAIN_PEDESTRIAN.GetAlive())
        {
            m_Mission.SetActive(true);
            m_MissionButtonText.text = "Ok";
            m_MissionHeader.text = "Summary";
            m_MissionSummary.text = missionSummary;
        }
    }

    public void ShowMissionInformation(string text)
    {
        m_MissionInfoText.text = text;
    }

    public void PlayMissionInfoAnimation(bool missionOver)
    {
        // When a mission is over, the tween plays only if the banner background is at least 90%
        // opaque. Otherwise it plays unconditionally.
        if (missionOver)
        {
            if (m_MissionInfoBG.color.a >= 0.9f)
            {
                m_MissionInfoTween.OpenCloseObjectAnimation();
            }
        }
        else
        {
            m_MissionInfoTween.OpenCloseObjectAnimation();
        }
    }

    public void OnOkButtonClick()
    {
        m_Mission.SetActive(false);

        // With no active mission, OK only closes the panel.
        if (MissionManager.MISSION_MANAGER.actualEnabledMission != null)
        {
            MissionManager.MISSION_MANAGER.actualEnabledMission.ChangeMissionState();
        }
    }
}
