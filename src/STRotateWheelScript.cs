/*
 * Drives the result wheel. play() starts the spin and shows the wheel digits from the winning
 * number, and showWin() reveals the result and queues a win highlight when the winning number
 * carried a bet. ResetAnim() fetches the last draw, restarts the broadcast receiver and clears the
 * bets. The static winno is written only by SetWheelNumbers and is the index showWin uses into the
 * bet arrays, so SetWheelNumbers must run with the winning number before showWin.
 */
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 618

public class STRotateWheelScript : MonoBehaviour
{
    public bool resetAnimFlag;
    bool rotateWheelFlag = true;
    private Animator wheelAnimatorController;
    private System.DateTime dateTimeObject;
    private STMainScript mainScriptObject;
    public bool m_showwin;
    public GameObject mainScriptGameobject;
    public Text timerText;
    public GameObject playerPrefsGameObject;

    public Text[] wheelText;
    public static int winno = 0;
    private bool uiIntractible = false;
    public static STRotateWheelScript objRatatewheescript;
    public Text ResultText;
    public Animator ResultAnimatorController;
    void Start()
    {
        // The static reference stays null until this Start runs, and if several wheels exist, the
        // last one to start is the one kept.
        objRatatewheescript = this;
        wheelAnimatorController = GetComponent<Animator>();
        mainScriptObject = mainScriptGameobject.GetComponent<STMainScript>();
        uiIntractible = true;
    }

    // Update is called once per frame
    void Update()
    {
        dateTimeObject = System.DateTime.Now;
    }
    public void play()
    {
        resetAnimFlag = true;
        SetWheelNumbers(STMainScript.GetWinningNumber());
        wheelAnimatorController.SetTrigger("Play");
        uiIntractible = false;
        STMainScript.mainScript.homeButton.interactable = false;
        if (Globals.TotalBet > 0)
        {
            STMainScript.mainScript.txttranid.text = Client.clientObj.trans_id.ToString();
        }
        else
        {
            STMainScript.mainScript.txttranid.text = "";
        }
    }
    public void showWin()
    {
        if (Globals.TotalBet >= 1)
        {
            showResult();
            STMainScript.mainScript.ShowSingletargetResult(false);
            if (STMainScript.singleBet[winno] > 0)
            {
                Globals.WinObjs temp;
                temp.m_sped = 1;
                temp.WinObj = STBetButtons.m_singleBUtScript[winno].m_win.gameObject;
                print(winno + "win");
                Globals.m_winObj.Add(temp);
                STMainScript.mainScript.winPos = STBetButtons.m_singleBUtScript[winno].m_win.transform.localPosition;
                STMainScript.mainScript.totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);

                // StartBlink is started by name on the main script, so it runs on that component
                // rather than on the wheel.
                STMainScript.mainScript.StartCoroutine("StartBlink");
            }
        }
        if (Globals.m_winObj.Count > 0)
        {
            STMainScript.mainScript.gameObject.GetComponent<AudioSource>().PlayOneShot(STMainScript.mainScript.win);
        }
        // With no win queued, OffWin runs as a coroutine on the wheel object itself.
        if (Globals.m_winObj.Count == 0)
        {
            StartCoroutine(STMainScript.mainScript.OffWin());
        }
    }
    public void ResetAnim()
    {
        print("End anim");
        Globals.GetLastDraw();
        Globals.RestartBroadcastReseiver(false);
        STMainScript.mainScript.ClearBets();
        uiIntractible = true;
    }
    /// <summary>
    /// Each text shows one digit counting up from input and wrapping at 10, so input 7 with four
    /// texts gives 7, 8, 9, 0.
    /// </summary>
    public void SetWheelNumbers(int input)
    {
        winno = input;
        for (int i = 0; i < wheelText.Length; i++)
        {
            wheelText[i].text = "" + (input % 10);
            input++;
        }

    }
    public void showResult()
    {
        ResultText.text = STMainScript.GetWinningNumber().ToString();
        ResultAnimatorController.SetTrigger("Play");
    }
}
