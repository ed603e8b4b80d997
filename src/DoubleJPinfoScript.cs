/*
 * Switches an info window between history, payout and game-rules panels from three toggles, all
 * wired to one handler that reads every toggle's state. The history panel also opens the history
 * view and shows the navigation buttons and text, which the other two panels hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleJPinfoScript : MonoBehaviour
{
    public Toggle toggleHistory;
    public Toggle togglePayout;
    public Toggle toggleGameRules;

    public GameObject ObjHistory;
    public GameObject objPayout;
    public GameObject objGameRules;

    public GameObject[] m_navigateButtons;
    public Text m_navText;
    private void Start()
    {
        // The new value passed in is ignored; the handler rereads all three toggles.
        toggleHistory.onValueChanged.AddListener((a) =>
        {
            TogglesOnValueChanged();
        });
        togglePayout.onValueChanged.AddListener((a) =>
        {
            TogglesOnValueChanged();
        });
        toggleGameRules.onValueChanged.AddListener((a) =>
        {
            TogglesOnValueChanged();
        });
    }

    private void TogglesOnValueChanged()
    {
        ObjHistory.SetActive(toggleHistory.isOn);
        objPayout.SetActive(togglePayout.isOn);
        objGameRules.SetActive(toggleGameRules.isOn);

        // If several toggles are on, history wins over payout and payout over rules; with none on,
        // the navigation stays as it was.
        if (toggleHistory.isOn)
        {
            // Runs on any toggle change that leaves history on, so the history is reopened each
            // time.
            DoubleHistoryClick.m_DoubleHistoryClick.OpenHistory();
            for (int i = 0; i < m_navigateButtons.Length; i++)
            {
                m_navigateButtons[i].gameObject.SetActive(true);
            }
            m_navText.gameObject.SetActive(true);
        }
        else if (togglePayout.isOn)
        {
            for (int i = 0; i < m_navigateButtons.Length; i++)
            {
                m_navigateButtons[i].gameObject.SetActive(false);
            }
            m_navText.gameObject.SetActive(false);
        }
        else if (toggleGameRules.isOn)
        {
            for (int i = 0; i < m_navigateButtons.Length; i++)
            {
                m_navigateButtons[i].gameObject.SetActive(false);
            }
            m_navText.gameObject.SetActive(false);
        }
    }

    public void CloseInfoWindow()
    {
        // Destroys the whole window object rather than hiding it.
        Destroy(gameObject);
    }
}
