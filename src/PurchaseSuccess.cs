/*
 * Shows how much cash was credited and applies it. OnPurchaseSuccess writes the old balance, the
 * amount and the new total, then adds the amount to the config and saves. Update spins the god-ray
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

using ZENVOVIK;

public class PurchaseSuccess : MonoBehaviour
{
    [SerializeField]
    private Transform m_CashGodsRay;

    [SerializeField]
    private float m_GodsRaySpeed;

    [SerializeField]
    private Text m_OldCashText;
    [SerializeField]
    private Text m_NewCashText;
    [SerializeField]
    private Text m_TotalCashText;
    [SerializeField]
    private Text m_RecievedCashText;

    public void OnPurchaseSuccess(int cashPurchased)
    {
        // The labels are written before the += below because they read the balance before the
        // credit. A 500 balance plus 1000 shows 500, 1000 and 1500.
        m_OldCashText.text = "$ " + ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash;
        m_NewCashText.text = "$ " + cashPurchased;
        m_TotalCashText.text = "$ " + (ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash + cashPurchased);
        m_RecievedCashText.text = "$ " + (ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash + cashPurchased);
        MissionManager.MISSION_MANAGER.PlayGetMoneySoundSound();

        ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash += cashPurchased;
        ConfigSaver.CONFIG_SAVER.SaveConfig();
    }

    void Update()
    {
        m_CashGodsRay.Rotate(m_CashGodsRay.forward * m_GodsRaySpeed * Time.deltaTime);
    }
}
