/*
 * Runs the betting countdown in timer mode: Start launches Countdown only when drtype contains
 * "F". Countdown polls the global remaining time every frame to set the text and its colour, and
 * fires cues at fixed thresholds. In the warning window a clip plays. From 5 seconds down to 1, it
 * closes history panels, locks every betting control, submits any placed bet through ABMainScript
 * and starts the final clips. Latches make each cue fire once per round, and each is rearmed at
 * the next threshold.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ABCountDownScript : MonoBehaviour
{
    public Text countDownText;

    public AudioClip clipUnder15;

    public AudioClip clipNoMoreBets;

    public AudioClip clipUnder5;

    /// <summary>
    /// Latch for the warning cue: cleared when the cue fires and set again in the 5-second window
    /// so the next round can warn.
    /// </summary>
    private bool boolclipUnder15 = true;

    /// <summary>
    /// Latch for the lockout block: cleared when the block runs and set again when the timer reads
    /// zero.
    /// </summary>
    private bool boolclipUnder5 = true;
    public GameObject lastchance, Nomorebets;
    private void Start()
    {
        if (ABMainScript.drtype.Contains("F"))
        {
            StartCoroutine(Countdown());
        }
    }

    public IEnumerator Countdown()
    {
        bool start = true;
        while (start)
        {
            yield return new WaitForEndOfFrame();
            // While Exit is set, the loop keeps running but skips every update.
            if (ABMainScript.Exit)
            {
                continue;
            }
            countDownText.text = Globals.GetRemainingTime();
            if (countDownText.text == null)
            {
                start = false;
                continue;
            }
            // When m_id is 2, the warning is one clip plus the lastchance banner from 10 down to 6
            // seconds; other m_id values get the repeating clip from 15 down to 6.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 10 && Globals.timeRemaining.Seconds>5 && boolclipUnder15 && FileReader.m_fileReader.m_id == 2)
            {
                 boolclipUnder15 = false;
                 GetComponent<AudioSource>().PlayOneShot(clipUnder15);
                  StartCoroutine(Lastbet());
                 
                
            }
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15 && FileReader.m_fileReader.m_id != 2)
            {
                boolclipUnder15 = false;
                // Started by name so that the lockout block can stop it by name.
                StartCoroutine("PlayClipUnder15");
            }
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds>0 && boolclipUnder5)
            {
                if (GameObject.Find("HistoryDetail(Clone)") != null)
                {
                    Destroy(GameObject.Find("HistoryDetail(Clone)"));
                }

                if (FileReader.m_fileReader.m_id != 2)
                {
                    History.m_history.CloseButtonClick();
                }
                else
                {
                    StartCoroutine(NoMoreBets());
                    
                    HistoryTalmetec.kj_history.CloseButtonClick();
                }
                StopCoroutine("PlayClipUnder15");
                Globals.boolInteractable = false;
                PlayNoMoreBets();
                boolclipUnder15 = true;
                ABMainScript.mainScriptObj.EnableDisableSelctableObjects(interact: false);
                ABMainScript.mainScriptObj.undoButton.interactable = false;
                ABMainScript.mainScriptObj.clearButton.interactable = false;
                ABMainScript.mainScriptObj.deleteBetToggle.isOn = false;
                ABMainScript.mainScriptObj.deleteBetToggle.interactable = false;
                ABMainScript.mainScriptObj.m_doubleUp.interactable = false;
                ABMainScript.mainScriptObj.undoButton.interactable = false;
                ABMainScript.mainScriptObj.historyButton.interactable = false;
                ABMainScript.mainScriptObj.infoButton.interactable = false;
                ABMainScript.mainScriptObj.lastBetButton.interactable = false;
                ABMainScript.mainScriptObj.spinButton.interactable = false;
                ABMainScript.mainScriptObj.closeInformation();
                ABMainScript.mainScriptObj.homeButton.interactable = false;
                ABMainScript.mainScriptObj.autoButton.interactable = false;
                // A placed bet is submitted automatically through the ABMainScript on this same
                // object, and timerBetPlaced records whether a bet was submitted.
                if (Globals.TotalBet > 0f)
                {
                    ABMainScript.mainScriptObj.deleteBetToggle.isOn = false;
                    GetComponent<ABMainScript>().OnClickSpinHandler();
                    Globals.timerBetPlaced = true;
                }
                else
                {
                    Globals.timerBetPlaced = false;
                }
                boolclipUnder5 = false;
                StartCoroutine("PlayClipUnder5");
            }
            // At zero, any under-5 clips still due are cut short, and the lockout latch is rearmed
            // for the next round.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds == 0)
            {
                StopCoroutine("PlayClipUnder5");
                boolclipUnder5 = true;
            }
            // Colour is red at 5 seconds or less, yellow from 6 to 15 and white otherwise; for
            // example, 0:00:12 shows yellow.
            if (Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0)
            {
                countDownText.color = Color.red;
            }
            else if (Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0)
            {
                countDownText.color = Color.yellow;
            }
            else
            {
                countDownText.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Plays clipUnder15 once a second for up to ten ticks, staying silent while ABStarted is
    /// false; the lockout block stops it early.
    /// </summary>
    private IEnumerator PlayClipUnder15()
    {
        int countUner15 = 0;
        while (countUner15 < 10)
        {
            if (Globals.ABStarted)
            {
                GetComponent<AudioSource>().PlayOneShot(clipUnder15);
            }
            countUner15++;
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Plays clipNoMoreBets once, then clipUnder5 once a second for five ticks, each only while
    /// ABStarted is set.
    /// </summary>
    private IEnumerator PlayClipUnder5()
    {
        if (Globals.ABStarted)
        {
            GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
        }
        int countUner5 = 0;
        while (countUner5 < 5)
        {
            if (Globals.ABStarted)
            {
                GetComponent<AudioSource>().PlayOneShot(clipUnder5);
            }
            countUner5++;
            yield return new WaitForSeconds(1f);
        }
    }
    public void PlayNoMoreBets()
    {
        GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
    }
    /// <summary>
    /// Shows the lastchance banner for one second; NoMoreBets below does the same for its banner.
    /// </summary>
    public IEnumerator Lastbet()
    {
        lastchance.SetActive(true);
        yield return new WaitForSeconds(1f);
        lastchance.SetActive(false);
    }
    public IEnumerator NoMoreBets()
    {
      Nomorebets.SetActive(true);
        yield return new WaitForSeconds(1f);
        Nomorebets .SetActive(false);
    }
}
