using UnityEngine;

using ZENVOVIK;

public class IAPScreen : MonoBehaviour
{
    [SerializeField]
    private PurchaseSuccess m_PurchaseSuccess;

    public void On1000CashClick()
    {
    }

    public void On4999CashClick()
    {
    }

    public void On10000CashClick()
    {
    }

    public void OnWatchVideoClick()
    {
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            IronSource.Agent.showRewardedVideo();

            OnVideoAdFinished(1000, RewardedVideoType.CashPurchase);
        }
    }

    void OnVideoAdFinished(int cash, RewardedVideoType rewardedVideoType)
    {
        if (rewardedVideoType == RewardedVideoType.CashPurchase)
        {
            m_PurchaseSuccess.OnPurchaseSuccess(cash);
            UIManager.Instance.ToggleScreen(ScreenType.PurchaseSuccess, true);
            PlayerPrefs.SetInt("ads", 1);
        }
    }
}
