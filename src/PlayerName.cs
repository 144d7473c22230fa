/*
 * First screen shown in game. Start shows the name prompt when no name is stored, or else a
 * welcome popup with that name, and it also fills the level label and the mission progress slider.
 * The OK button stores a non-empty name and closes; Continue closes the welcome.
 */
using UnityEngine;
using UnityEngine.UI;

using ZENVOVIK;

public class PlayerName : MonoBehaviour
{
    [SerializeField]
    private GameObject m_PopUpName;
    [SerializeField]
    private GameObject m_PopUpWelcome;
    [SerializeField]
    private InputField m_PlayerInput;
    [SerializeField]
    private Text m_WelcomeHeader;

    [SerializeField]
    private Text m_Level;
    [SerializeField]
    private Slider m_MissionSlider;

    void Start()
    {
        // GetString returns an empty string for a missing key, so a first launch shows the name
        // prompt.
        if(PlayerPrefs.GetString("PlayerName") == string.Empty 
            || PlayerPrefs.GetString("PlayerName") == "")
        {
            m_PopUpName.SetActive(true);
        }
        else
        {
            m_WelcomeHeader.text = "Hello " + PlayerPrefs.GetString("PlayerName");
            m_PopUpWelcome.SetActive(true);
        }

        SetLevelProgress();
    }

    public void OnPlayerNameOkClick()
    {
        // Empty input leaves the prompt open and stores nothing.
        if(m_PlayerInput.text == string.Empty 
            || m_PlayerInput.text == "")
        {
            return;
        }
        PlayerPrefs.SetString("PlayerName", m_PlayerInput.text);
        m_PopUpName.SetActive(false);
        this.gameObject.SetActive(false);
    }

    public void OnContinueGameClick()
    {
        m_PopUpWelcome.SetActive(false);
        this.gameObject.SetActive(false);
    }

    void SetLevelProgress()
    {
        m_Level.text = "LEVEL " + PlayerManager.Instance.playerData.currentLevel;
        // The slider maximum is the sum of the current level's six task targets, and its value is
        // the sum of the player's six matching counters. Targets 3+1+5+2+0+1 = 12 with progress 6
        // fill it halfway.
        m_MissionSlider.maxValue = PlayerManager.Instance.CurrentLevelData.stealCars
                                    + PlayerManager.Instance.CurrentLevelData.stealCopter
                                    + PlayerManager.Instance.CurrentLevelData.killPeople
                                    + PlayerManager.Instance.CurrentLevelData.blastCars
                                    + PlayerManager.Instance.CurrentLevelData.killPeopleByCar
                                    + PlayerManager.Instance.CurrentLevelData.shareScreenshot;
        m_MissionSlider.value = PlayerManager.Instance.playerData.stealCars
                                + PlayerManager.Instance.playerData.stealCopter
                                + PlayerManager.Instance.playerData.killPeople
                                + PlayerManager.Instance.playerData.blastCars
                                + PlayerManager.Instance.playerData.killPeopleByCar
                                + PlayerManager.Instance.playerData.shareScreenshot;
    }
}
