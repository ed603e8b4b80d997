/*
 * Drives the on-screen draw countdown and closes betting as the draw nears. Start launches the
 * Countdown coroutine only when MatkaMainScript.drtype contains "F". The loop then reads
 * Globals.GetRemainingTime and Globals.timeRemaining on every frame. From 15 down to 6 seconds it
 * starts the looping warning clip. From 5 down to 1 second it closes side panels and dialogs,
 * disables betting controls, plays the no-more-bets cue and shows the win result canvas; at zero
 * it rearms that stage. Two bool flags let each stage fire once per cycle while the text colour
 * moves from white to yellow to red.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MatkaCoundownScript : MonoBehaviour
{
    public Text countDownText;
    public AudioClip clipUnder15;
    public AudioClip clipNoMoreBets;
    public AudioClip clipUnder5;
    /// <summary>
    /// Arm flag for the 15-second stage; cleared when it fires and set back to true by the 5-second
    /// stage so the next cycle can fire it again.
    /// </summary>
    bool clipUnder15Bool = true;
    /// <summary>
    /// Arm flag for the 5-second stage; cleared when it fires and set back to true while the timer
    /// reads zero seconds.
    /// </summary>
    bool clipUnder5Bool = true;
    void Start()
    {
        if (MatkaMainScript.drtype.Contains("F"))
        {
            StartCoroutine(Countdown());
        }
    }
    IEnumerator Countdown()
    {
        bool start = true;
        while (start)
        {
            // Yields once per frame, so the text and the stage checks are refreshed every rendered
            // frame.
            yield return new WaitForEndOfFrame();
            // While Exit is true the loop keeps running but does no work, so the coroutine stays
            // alive and picks up again once Exit is false.
            if (MatkaMainScript.Exit == false)
            {
                // Ends the coroutine once the text object is gone, so the loop stops touching a
                // destroyed UI element.
                if (countDownText == null)
                {
                    start = false;
                    yield break;
                }
                countDownText.text = Globals.GetRemainingTime();
                // The window is 6 to 15 seconds with zero hours and minutes; e.g. at 00:00:12 with
                // the flag armed, the warning clip starts once and the cleared flag blocks repeats
                // on later frames.
                if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && (Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Seconds > 5) && clipUnder15Bool == true)
                {
                    clipUnder15Bool = false;
                    StartCoroutine("PlayClipUnder15");
                }
                // The window is 1 to 5 seconds; this block runs on the first frame inside it and
                // shuts the table to betting for this draw.
                if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && (Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0) && clipUnder5Bool == true)
                {
                    if (MatkaHistoryDetailScript.historyDetail != null)
                    {
                        Destroy(MatkaHistoryDetailScript.historyDetail);
                    }
                    if (History.m_history)
                    {
                        History.m_history.CloseButtonClick();
                    }
                    MatkaMainScript.mainScript.canvasHistory.enabled = false;
                    MatkaMainScript.mainScript.canvasInfo.enabled = false;
                    MatkaMainScript.mainScript.canvasMain.enabled = true;
                    // Stopped by its string name, which matches how it was started; PlayNoMoreBets
                    // then turns off looping on the shared AudioSource.
                    StopCoroutine("PlayClipUnder15");
                    PlayNoMoreBets();
                    // Rearms the 15-second stage for the next countdown cycle.
                    clipUnder15Bool = true;
                    MatkaMainScript.mainScript.doubleUpButton.interactable = false;
                    MatkaMainScript.mainScript.doubleUpButton.gameObject.SetActive(false);
                    MatkaMainScript.mainScript.lastBetButton.gameObject.SetActive(true);
                    MatkaMainScript.mainScript.lastBetButton.interactable = false;
                    MatkaMainScript.mainScript.undoButton.interactable = false;
                    MatkaMainScript.mainScript.historyButton.interactable = false;
                    MatkaMainScript.mainScript.infoButton.interactable = false;
                    MatkaMainScript.mainScript.homeButton.interactable = false;
                    MatkaMainScript.mainScript.autoButton.interactable = false;
                    // Bet handlers such as MatkaHorizontalBet.OnPointerDown refuse bets while this
                    // flag is false.
                    Globals.boolInteractable = false;
                    if (MatkaMainScript.mainScript.m_ResultCanvas.enabled == true)
                    {
                        ResultSheet.M_Obj.ExitRsultCanvs();
                    }
                    if (MatkaMainScript.mainScript.m_ReportCanvas.enabled == true)
                    {
                        ReportSheet.reportSheet.ReportCanvasClose();
                    }
                    if (MatkaMainScript.mainScript.m_gamewisereportcanvas.enabled == true)
                    {
                        GameWiseReport.gameWiseReport.ReportCanvasClose();
                    }
                    if (MatkaMainScript.mainScript.ReportPop.activeSelf)
                    {
                        MatkaMainScript.mainScript.ReportPop.SetActive(false);
                    }
                    if (MatkaMainScript.mainScript.ReprintPanel.activeSelf)
                    {
                        MatkaMainScript.mainScript.ReprintPanel.SetActive(false);
                    }
                    MatkaMainScript.mainScript.Resultbtn.interactable = false;
                    MatkaMainScript.mainScript.Reportbtn.interactable = false;
                    // Deactivating first makes the following SetActive(true) enable the object
                    // afresh, so its enable-time behaviour runs again even if it was already
                    // showing.
                    if (MatkaMainScript.mainScript.m_WinResultCanvas.activeSelf)
                    {
                        MatkaMainScript.mainScript.m_WinResultCanvas.SetActive(false);
                    }
                    MatkaMainScript.mainScript.m_WinResultCanvas.SetActive(true);
                    Globals.timerBetPlaced = false;
                    if (AdvanceDraw.Advobj.M_AdvanceDrawCanvas.enabled == true)
                    {
                        AdvanceDraw.Advobj.CloseAdvanceCanvas();
                    }
                    clipUnder5Bool = false;
                    StartCoroutine("PlayClipUnder5");
                }
                // Runs on every frame while the timer reads 00:00:00, keeping bets disabled and
                // rearming the 5-second stage.
                if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && (Globals.timeRemaining.Seconds == 0))
                {
                    Globals.boolInteractable = false;
                    StopCoroutine("PlayClipUnder5");
                    clipUnder5Bool = true;
                }
                // Colour bands are red for 0 to 5 seconds, yellow for 6 to 15 and white otherwise;
                // hours and minutes must both be zero for red or yellow.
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
    }
    /// <summary>
    /// Starts the warning clip looping on the attached AudioSource, then waits ten one-second
    /// intervals; ending the coroutine does not stop the audio itself.
    /// </summary>
    IEnumerator PlayClipUnder15()
    {
        int countUner15 = 0;
        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().clip = clipUnder15;
        GetComponent<AudioSource>().Play();
        while (countUner15 < 10)
        {
            countUner15++;
            yield return new WaitForSeconds(1f);
        }
    }
    /// <summary>
    /// Waits five one-second intervals without touching audio; the countdown starts it at 5 seconds
    /// and stops it by name at zero.
    /// </summary>
    IEnumerator PlayClipUnder5()
    {
        int countUner5 = 0;
        while (countUner5 < 5)
        {
            countUner5++;
            yield return new WaitForSeconds(1f);
        }
    }
    /// <summary>
    /// With looping off, the warning clip ends after its current pass. The cue plays once over it
    /// and the no-more-bets message is shown.
    /// </summary>
    public void PlayNoMoreBets()
    {
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
        MessageBox.Show("No more bets please!");
    }
}
