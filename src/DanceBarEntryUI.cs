/*
 * Dance bar entry prompt. With at least 1000 cash it charges 1000, plays the money sound, closes
 * itself and moves the main pedestrian into the bar. With less, it opens the in-app purchase
 * screen instead.
 */
using UnityEngine;

using ZENVOVIK;

public class DanceBarEntryUI : MonoBehaviour
{
    public void OnOKClick()
    {
        if (ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash >= 1000)
        {
            ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash -= 1000;
            MissionManager.MISSION_MANAGER.PlayGetMoneySoundSound();
            this.gameObject.SetActive(false);
            Pedestrian.MAIN_PEDESTRIAN.EnterDanceBar();
        }
        else
        {
            UIManager.Instance.ToggleScreen(ScreenType.InApp, true);
        }
    }
}
