/*
 * Pause menu. Its sensitivity slider is loaded from and saved to the PlayerPrefs key
 * "Sensitivity", and the pedestrian is told to reapply the value. Other buttons load the main
 * menu, open the store listing for this app's bundle id, or clear the pause flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using ZENVOVIK;

public class PauseScreen : MonoBehaviour
{
    [SerializeField]
    private Slider m_SensitivitySlider;


    private void OnEnable()
    {
        // GetFloat returns 0 when the key was never saved, so the slider starts at 0 on first use.
        m_SensitivitySlider.value = PlayerPrefs.GetFloat("Sensitivity");
    }

    public void OnSensitivityChange()
    {
        PlayerPrefs.SetFloat("Sensitivity", m_SensitivitySlider.value);
        Pedestrian.MAIN_PEDESTRIAN.UpdateSensitivity();
    }

    public void OnMainMenuClick()
    {
        SceneManager.LoadScene(Constant.MENU_SCENE);
    }

    public void OnRateUsClick()
    {
        Application.OpenURL("market://details?id=" + SuperConfigurator.BUNDLE_IDENTIFIER);
    }

    public void OnResumeClick()
    {
        SceneConnector.PAUSE_MODE = false;
    }
}
