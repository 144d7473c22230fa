/*
 * On enable, fills the level clear texts with one less than PlayerManager's currentLevel, so
 * currentLevel 4 shows "LEVEL 3 CLEAR".
 */
using UnityEngine;
using UnityEngine.UI;

using ZENVOVIK;

public class LevelClearScreen : MonoBehaviour
{
    [SerializeField]
    private Text m_HeaderText;
    [SerializeField]
    private Text m_MessageText;

    private void OnEnable()
    {
        int currentLevel = PlayerManager.Instance.playerData.currentLevel - 1;
        m_HeaderText.text = "LEVEL " + currentLevel + " CLEAR";
        m_MessageText.text = "You have successfully cleared Level " + currentLevel + ". Next level is going to be tougher.";
    }
}
