/*
 * Switches the info window between its history, payout and game-rules panels. Every toggle change
 * runs one handler that activates each panel to match its toggle and refreshes the history when
 * that panel is shown. The handler shows the page navigation buttons and text only for history.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleJPInfoScript : MonoBehaviour {
    public Toggle toggleHistory;
    public Toggle togglePayout;
    public Toggle toggleGameRules;

    public GameObject ObjHistory;
    public GameObject objPayout;
    public GameObject objGameRules;
    public Button[] m_navigateButtons;
    public Text m_navText;
    void Start ()
    {
        toggleHistory.onValueChanged.AddListener((bool transient) =>
        {
            TogglesOnValueChanged();
        });
        togglePayout.onValueChanged.AddListener((bool transient) =>
        {
            TogglesOnValueChanged();

        });
        toggleGameRules.onValueChanged.AddListener((bool transient) =>
        {
            TogglesOnValueChanged();
        });
	}

    private void TogglesOnValueChanged()
    {
        ObjHistory.SetActive(toggleHistory.isOn);
        objPayout.SetActive(togglePayout.isOn);
        objGameRules.SetActive(toggleGameRules.isOn);        
        // If no toggle is on, all panels are hidden but the navigation controls keep their
        // previous state.
        if (toggleHistory.isOn)
        {
            History.m_history.OpenHistory();
            foreach (Button navigate in m_navigateButtons)
            {
                navigate.gameObject.SetActive(true);
            }
            m_navText.gameObject.SetActive(true);
        }
        else if (togglePayout.isOn)
        {
            foreach (Button navigate in m_navigateButtons)
            {
                navigate.gameObject.SetActive(false);
            }
            m_navText.gameObject.SetActive(false);
        }
        else if (toggleGameRules.isOn)
        {
            foreach (Button navigate in m_navigateButtons)
            {
                navigate.gameObject.SetActive(false);
            }
            m_navText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Destroys the whole window object this script sits on, not just the active panel.
    /// </summary>
    public void CloseInfoWindow()
    {        
        Destroy(gameObject);
    }
}
