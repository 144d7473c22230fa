/*
 * Welcome popup that hides itself when its OK button is clicked.
 */
using UnityEngine;

public class FirstWelcomeText : MonoBehaviour
{
    void Start()
    {

    }

    public void OnOkButtonClick()
    {
        this.gameObject.SetActive(false);
    }
}
