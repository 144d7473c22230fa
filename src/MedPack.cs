/*
 * Revive screen after death. On enable it shows the cash balance and a not-enough-money notice
 * when the balance is below 1000. Buying a med pack charges 1000, respawns the main pedestrian and
 * returns to the game UI. A rewarded video respawns at no cost.
 */
using UnityEngine;
using UnityEngine.UI;

using ZENVOVIK;

public class MedPack : MonoBehaviour
{
    [SerializeField]
    private GameObject m_NotEnoughMoney;
    [SerializeField]
    private Text m_Cash;

    private void OnEnable()
    {
        CheckCash();
    }

    private void OnDisable()
    {
    }

    public void OnMedPackClick()
    {
        // Charges the 1000 price that CheckCash compares against, then refreshes the label, fades
        // the background, respawns and switches back to the game UI.
        ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash -= 1000;
        m_Cash.text = "$\t" + ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash;
        UIManager.Instance.ToggleScreen(ScreenType.FadeBG, true);
        Pedestrian.MAIN_PEDESTRIAN.Respawn();
        UIManager.Instance.ToggleScreen(ScreenType.GameUI, true);
    }

    public void OnWatchVidoClick()
    {
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            IronSource.Agent.showRewardedVideo();

            // The amount passed is 0 because a med pack grants a respawn rather than cash.
            OnVideoAdFinished(0, RewardedVideoType.MedPack);
        }
    }

    void OnVideoAdFinished(int cash, RewardedVideoType rewardedVideoType)
    {
        if (rewardedVideoType == RewardedVideoType.MedPack)
        {
            // Closes this screen before respawning, then switches back to the game UI and records
            // the "ads" PlayerPrefs flag.
            this.gameObject.SetActive(false);
            Pedestrian.MAIN_PEDESTRIAN.Respawn();
            UIManager.Instance.ToggleScreen(ScreenType.GameUI, true);
            PlayerPrefs.SetInt("ads", 1);
        }
    }

    public void CheckCash()
    {
        m_Cash.text = "$\t" + ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash;

        // The threshold is strict, so exactly 1000 hides the notice.
        if (ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash < 1000)
        {
            m_NotEnoughMoney.SetActive(true);
        }
        else
        {
            m_NotEnoughMoney.SetActive(false);
        }
    }
}
