/*
 * Spins three digit wheels to show the winning number and, on mobile, finishes the round.
 * RotateWheels splits TripleMainScript's winning number into the static winners digits, labels
 * each wheel's ten slots from its digit and triggers the wheel animation. ShowResult writes the
 * digits to the result labels and triggers their animation; on mobile it also shows the result,
 * refreshes draws for F types, plays the win sound, waits 4.5 seconds, clears bets and win images,
 * re-enables exit and resyncs the wheels with the latest draw. The static instance and winners are
 * shared with other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Text;
using System.Net.Sockets;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WheelRotationScript : MonoBehaviour
{
    public GameObject wheel1, wheel2, wheel3, gear, arrow, m_exBT;
    private Rigidbody2D[] rb = new Rigidbody2D[3];
    public Text[] wheel1Text, wheel2Text, wheel3Text, resultText;
    public Animator WheelAnimator, ResultAnimator;
    public Button m_exitButton;
    public AudioClip clipSpindle;
    public static bool m_animDone = false;
    public static WheelRotationScript wheelRotationScript;
    public InputField autoInputField;
    private float torque;
    public static int[] winners = new int[3];
    void Start()
    {
        wheelRotationScript = this;
        VirtualKeybourdScript.current = EventSystem.current;
        if (Globals.isMobile)
        {
            // The rigidbodies are fetched only on mobile; elsewhere rb stays all null.
            rb[0] = wheel1.GetComponent<Rigidbody2D>();
            rb[1] = wheel2.GetComponent<Rigidbody2D>();
            rb[2] = wheel3.GetComponent<Rigidbody2D>();
        }
    }

    /// <summary>
    /// Waits 20 seconds before starting ShowResult.
    /// </summary>
    IEnumerator showresult()
    {
        yield return new WaitForSeconds(20);
        StartCoroutine(ShowResult());
    }
    public void RotateWheels()
    {
        TripleMainScript.boolAnimover = false;
        if (TripleMainScript.mainScript.txttranid != null)
        {
            // The transaction id is shown only when a bet was placed; otherwise the label is
            // blanked.
            if (Globals.TotalBet > 0)
            {
                TripleMainScript.mainScript.txttranid.text = "TranID : " + Client.clientObj.trans_id;
            }
            else
            {
                TripleMainScript.mainScript.txttranid.text = "";
            }
        }
        m_exitButton.interactable = false;
        autoInputField.interactable = false;
        // Moving selection to the root object takes focus off the auto input field while the
        // wheels spin.
        VirtualKeybourdScript.current.SetSelectedGameObject(transform.root.gameObject);
        SeparateNumbers(TripleMainScript.GetWinningNumber());
        SetWheelNumbers(winners);
        WheelAnimator.SetTrigger("Play");
    }
    /// <summary>
    /// Keeps only the last three decimal digits: 472 gives 4, 7, 2; 5 gives 0, 0, 5; 1234 gives 2,
    /// 3, 4.
    /// </summary>
    public void SeparateNumbers(int input)
    {
        winners[0] = (input / 100) % 10;
        winners[1] = (input / 10) % 10;
        winners[2] = (input % 10);
    }

    void SetWheelRotation(GameObject wheel, int number)
    {
        // Each number is 36 degrees, ten per full turn, so 7 turns 252 degrees; Rotate adds to the
        // current angle.
        wheel.transform.Rotate(new Vector3(0, 0, number * 36));
    }
    /// <summary>
    /// Each wheel text array needs at least ten entries; slot 0 shows the digit and later slots
    /// count up, wrapping after 9, so digit 7 gives 7, 8, 9, 0 up to 6.
    /// </summary>
    public void SetWheelNumbers(int[] input)
    {
        int num1 = input[0];
        for (int i = 0; i < 10; i++)
        {
            wheel1Text[i].text = num1.ToString();
            num1++;
            if (num1 >= 10)
            {
                num1 = 0;
            }
        }
        int num2 = input[1];
        for (int i = 0; i < 10; i++)
        {
            wheel2Text[i].text = num2.ToString();
            num2++;
            if (num2 >= 10)
            {
                num2 = 0;
            }
        }
        int num3 = input[2];
        for (int i = 0; i < 10; i++)
        {
            wheel3Text[i].text = num3.ToString();
            num3++;
            if (num3 >= 10)
            {
                num3 = 0;
            }
        }
    }

    public IEnumerator ShowResult()
    {
        // resultText must have at most three entries, the size of winners.
        for (int i = 0; i < wheelRotationScript.resultText.Length; i++)
        {
            wheelRotationScript.resultText[i].text = winners[i].ToString();
        }
        ResultAnimator.SetTrigger("Play");
        if (Globals.isMobile)
        {
            TripleMainScript.boolAnimover = true;
            TripleMainScript.mainScript.ShowTripleResult(false);
            Globals.boolInteractable = true;
            // For F draw types the last draw is fetched and the main script's countdown restarts.
            string str = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
            if (str.Contains("F"))
            {
                print(str + " ========" + Globals.CurrentGameNumber);
                Globals.GetLastDraw();
                StartCoroutine(TripleMainScript.mainScript.Countdown());
            }
            if (TripleMainScript.mainScript.m_singleWinImg.IsActive() || TripleMainScript.mainScript.m_doubleWinImg.IsActive() || TripleMainScript.mainScript.m_tripleWinImg.IsActive())
            {
                TripleMainScript.mainScript.GetComponent<AudioSource>().PlayOneShot(TripleMainScript.mainScript.win);
            }
            TripleMainScript.mainScript.totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
            // The result and win images stay on screen for 4.5 seconds before being cleared.
            yield return new WaitForSeconds(4.5f);
            TripleMainScript.mainScript.ClearBets();
            TripleMainScript.mainScript.m_trippleWinText.text = TripleMainScript.mainScript.m_doubleWIntext.text = TripleMainScript.mainScript.m_singleWintext.text = "WIN:" + 0;
            if (TripleMainScript.mainScript.m_singleWinImg.IsActive())
            {
                TripleMainScript.mainScript.m_singleWinImg.gameObject.SetActive(false);
            }
            if (TripleMainScript.mainScript.m_doubleWinImg.IsActive())
            {
                TripleMainScript.mainScript.m_doubleWinImg.gameObject.SetActive(false);
            }
            if (TripleMainScript.mainScript.m_tripleWinImg.IsActive())
            {
                TripleMainScript.mainScript.m_tripleWinImg.gameObject.SetActive(false);
            }
            m_exitButton.interactable = true;
            Globals.RestartBroadcastReseiver(false);
            // The newest draw's slno bytes are parsed as an integer; the list must be non-empty
            // and the text numeric or Convert.ToInt32 throws, and a differing value replaces the
            // winning number and relabels the wheels.
            string draws = System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1].slno);
            if (TripleMainScript.GetWinningNumber() != Convert.ToInt32(draws))
            {
                TripleMainScript.SetWinningNumber(Convert.ToInt32(draws));
                wheelRotationScript.SeparateNumbers(TripleMainScript.GetWinningNumber());
                wheelRotationScript.SetWheelNumbers(winners);
            }
        }
        yield return null;
    }

    public void PlayWheelAudio()
    {
        GetComponent<AudioSource>().PlayOneShot(clipSpindle);
    }

}
