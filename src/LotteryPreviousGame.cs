/*
 * Activates the assigned panel object when OpenPreviousPanel is called.
 */
using UnityEngine;

public class LotteryPreviousGame : MonoBehaviour
{

    public GameObject PreviousGamePanel;
    public void OpenPreviousPanel()
    {
        PreviousGamePanel.SetActive(true);
    }
}
