/*
 * Switches an information window between three panels, history, payout and game rules, each paired
 * with a toggle. Start sends every toggle's value change to one handler. That handler sets each
 * panel active to match its own toggle. It shows the history navigation buttons and text only when
 * the history toggle is on, and then asks the shared History instance to open its content. Closing
 * removes the whole window object.
 */
using System.Numerics;
using Drarolia;
using DG.Tweening;
using System.Net.Security;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Rendering;
using TMPro;



public class InfoScript : MonoBehaviour
{
    public Toggle toggleHistory;
    public GameObject ObjHistory;
    public Toggle togglePayout;
    public GameObject objPayout;
    public Toggle toggleGameRules;
    public GameObject objGameRules;
    public Button[] m_navigateButtons;
    public Text m_navText;
    void Start()
    {
        toggleHistory.onValueChanged.AddListener(delegate
        {
            TogglesOnValueChanged();
        });
        togglePayout.onValueChanged.AddListener(delegate
        {
            TogglesOnValueChanged();
        });
        toggleGameRules.onValueChanged.AddListener(delegate
        {
            TogglesOnValueChanged();
        });
    }

    /// <summary>
    /// History is tested first, so if more than one toggle is on, the navigation controls follow
    /// history. When no toggle is on they keep their last state.
    /// </summary>
    void TogglesOnValueChanged()
    {
        ObjHistory.SetActive(toggleHistory.isOn);
        objPayout.SetActive(togglePayout.isOn);
        objGameRules.SetActive(toggleGameRules.isOn);
        if (toggleHistory.isOn)
        {
            History.m_history.OpenHistory();
            for(int i=0; i< m_navigateButtons.Length;i++)
            {
                m_navigateButtons[i].gameObject.SetActive(true);
            }
            m_navText.gameObject.SetActive(true);
            
        }
        else if(togglePayout.isOn)
        {
            for (int i = 0; i < m_navigateButtons.Length; i++)
            {
                m_navigateButtons[i].gameObject.SetActive(false);
            }
            m_navText.gameObject.SetActive(false);
        }
        else if(toggleGameRules.isOn)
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
        Destroy(gameObject);
    }
}
