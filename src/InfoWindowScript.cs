/*
 * Drives an info window with three toggles, for how-to-play, payout and game rules. Each toggle
 * shows its own content object. The navigate buttons appear only while how-to-play is on. For
 * games whose lt_type starts with 'R', on mobile and not American roulette, toggle changes and
 * closing play a button sound. Closing returns Matka-type games to their main canvas and otherwise
 * hides this window, and in both cases reactivates SingleJPMainScript's Sphere.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;


public class InfoWindowScript : MonoBehaviour
{
    public Toggle toggleHowToPlay;
    public Toggle togglePayout;
    public Toggle toggleGameRules;
    
    public GameObject objHowToPlay;
    public GameObject objPayout;
    public GameObject objGameRules;
    public UnityEngine.UI.Button[] m_navigateButtons;
    void Start()
    {
        // Each listener discards the new value and re-reads all three toggles, so one handler
        // serves every change.
        toggleHowToPlay.onValueChanged.AddListener((bool _) => { TogglesOnValueChanged(); });
        togglePayout.onValueChanged.AddListener((bool _) => { TogglesOnValueChanged(); });
        toggleGameRules.onValueChanged.AddListener((bool _) => { TogglesOnValueChanged(); });
    }
  
    void TogglesOnValueChanged()
    {
        // Each content object simply mirrors its own toggle's current state.
        objHowToPlay.SetActive(toggleHowToPlay.isOn);
        objPayout.SetActive(togglePayout.isOn);
        objGameRules.SetActive(toggleGameRules.isOn);

        // Only the first toggle found on, in the order how-to-play, payout, rules, decides the
        // sound and the navigate buttons.
        if (toggleHowToPlay.isOn)
        {
            if (Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type)[0] == 'R' && Globals.isMobile && !Globals.isAmericanRoullete)
                ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
            foreach (UnityEngine.UI.Button btn in m_navigateButtons)
                btn.gameObject.SetActive(true); 
        }
        else if (togglePayout.isOn)
        {
            if (Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type)[0] == 'R' && Globals.isMobile  && !Globals.isAmericanRoullete)
                ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
            foreach (UnityEngine.UI.Button btn in m_navigateButtons)
                btn.gameObject.SetActive(false);
        }
        else if (toggleGameRules.isOn)
        {
            if (Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type)[0] == 'R' && Globals.isMobile && !Globals.isAmericanRoullete)
                ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
            foreach (UnityEngine.UI.Button btn in m_navigateButtons)
                btn.gameObject.SetActive(false);
        }
    }

    public void CloseInfoWindow()
    {
        string gameType = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
    if (gameType[0] == 'R' && Globals.isMobile && !Globals.isAmericanRoullete)
        ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
    // Matches an "M" anywhere in the type string, not only at its start.
    if (gameType.Contains("M"))
    {
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            // The play-mode canvas is restored only on mobile outside American roulette; the main
            // and info canvases are swapped in every Matka case.
            MatkaMainScript.SetPlaymodeCanvas(true);
        }
        MatkaMainScript.mainScript.canvasMain.enabled = true;
        MatkaMainScript.mainScript.canvasInfo.enabled = false;
    }
        else
    gameObject.SetActive(false);

        // Runs after either branch.
        SingleJPMainScript.mainScript.Sphere.SetActive(true);
    }
}
