/*
 * Drives the single-target jackpot wheel for one round. play turns on the spindle colliders and
 * sound, loads the winning and jackpot numbers from SingleJPMainScript into the wheel labels and
 * sphere, and fires the wheel and jackpot animator triggers. showWin queues a win marker when the
 * winning cell holds a bet, plays win sounds, then has SingleJPResultanimScript resync the wheel
 * with the server draw. ResetAnim stops the sound, fetches the last draw and clears the bets. The
 * static winno, set by SetWheelNumbers, links the numbers shown on the wheel to the cell that
 * showWin checks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SingleJPRotateWheelScript : MonoBehaviour {
    public bool resetAnimFlag=false;
    Animator wheelAnimatorController;
    DateTime dateTimeObject;
    SingleJPMainScript mainScriptObject;
    public bool m_showwin = false;
    public GameObject mainScriptGameobject;
    public Text timerText;
    public GameObject playerPrefsGameObject;
    public Text[] wheelText;
    /// <summary>
    /// Last value passed to SetWheelNumbers; showWin uses it to index singleBet and the bet button
    /// scripts, so it must be set before showWin runs.
    /// </summary>
    public static int winno;
    bool uiIntractible;
    private bool rotateWheelFlag=true;
    public static SingleJPRotateWheelScript objRatatewheescript;
    public Text ResultText;
    public Animator ResultAnimatorController;
    public Animator jackpotAnimatorcontroller;
    public MeshRenderer sphere;
    public Material[] sphereMaterial;
    public GameObject m_WheelSpindleCollider;
    CircleCollider2D[] CircularCollider;
    public GameObject Spindel;
    public Sprite[] m_wheelSPrites;
    public Image m_targetImage;
    // Use this for initialization
    void Start () {
        CircularCollider = new CircleCollider2D[20];
        // GetComponents returns every CircleCollider2D on the spindle object; play and
        // m_WheelSpindleColliderOff toggle exactly those.
        CircularCollider = m_WheelSpindleCollider.GetComponents<CircleCollider2D>();
        objRatatewheescript=this;
        wheelAnimatorController =GetComponent<Animator>();
        mainScriptObject = mainScriptGameobject.GetComponent<SingleJPMainScript>();
        uiIntractible = true;
    }

    // Update is called once per frame
    void Update () {

        dateTimeObject = DateTime.Now;
    }
    public void m_WheelSpindleColliderOff()
    {
        for (int i = 0; i < CircularCollider.Length; i++)
        {
            CircularCollider[i].enabled = false;
        }
    }
    public void play()
    {
        Spindel.transform.GetComponent<AudioSource>().Play();
        Debug.Log("MMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMMM");
        for (int i = 0; i < CircularCollider.Length; i++)
        {
            CircularCollider[i].enabled = true;
        }
        // Stays true while a spin runs; SingleJPResultanimScript.SingleResultAnimEnd clears it.
        resetAnimFlag = true;
        // Labels and the sphere material are refreshed from SingleJPMainScript before the animator
        // triggers fire.
        SetWheelNumbers(SingleJPMainScript.GetWinningNumber());
        SetJackpotNumber(SingleJPMainScript.GetJackpotNumber());
        wheelAnimatorController.SetTrigger("Play");
        jackpotAnimatorcontroller.SetTrigger("JackPotPlay");
        uiIntractible = false;
        SingleJPMainScript.mainScript.homeButton.interactable = false;
        // The transaction id is shown only when something was bet this round; otherwise the label
        // is blanked.
        if (Globals.TotalBet > 0)
            SingleJPMainScript.mainScript.txttranid.text = Client.clientObj.trans_id.ToString();
        else
            SingleJPMainScript.mainScript.txttranid.text = "";
    }
    public void showWin()
    {
        SingleJPMainScript.mainScript.ShowSingletargetResult(false);
        if (Globals.TotalBet > 0)
        {
            // Only a bet on the winning number counts here: its win marker is queued in
            // Globals.m_winObj at speed 1, and the main script blinks at that marker's position.
            if (SingleJPMainScript.singleBet[winno] > 0)
            {
                Globals.WinObjs winObj = new Globals.WinObjs()
                {
                    m_sped = 1.0f,
                    WinObj = SingleJPBetButtons.m_singleBUtScript[winno].m_win.gameObject
                };
                print(winno + "win");
                Globals.m_winObj.Add(winObj);
                SingleJPMainScript.mainScript.winPos = SingleJPBetButtons.m_singleBUtScript[winno].m_win.transform.localPosition;
                SingleJPMainScript.mainScript.totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
                SingleJPMainScript.mainScript.StartCoroutine("StartBlink");
            }

        }
        if (Globals.TotalWin > 0)
        {
            // Both win clips start together as one-shots whenever TotalWin is positive, whether or
            // not a marker was queued above.
            SingleJPMainScript.mainScript.GetComponent<AudioSource>().PlayOneShot(SingleJPMainScript.mainScript.win);
            SingleJPMainScript.mainScript.GetComponent<AudioSource>().PlayOneShot(SingleJPMainScript.mainScript.win1);
        }
        // With nothing queued, OffWin runs as a coroutine on this object, not on the main script.
        if (Globals.m_winObj.Count == 0)
            StartCoroutine(SingleJPMainScript.mainScript.OffWin());
        // This may call SetWheelNumbers again if the server's last draw differs from the number
        // shown.
        SingleJPResultanimScript.objResultanimScript.SingleResultAnimEnd();
    }
    public void ResetAnim()
    {
        Spindel.transform.GetComponent<AudioSource>().Stop();
        Debug.Log("TTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTT");
        print("End anim");
        Globals.GetLastDraw();
        Globals.RestartBroadcastReseiver(false);
        SingleJPMainScript.mainScript.ClearBets();
        uiIntractible = true;
    }
    public void SetJackpotNumber(int input)
    {
        // input indexes sphereMaterial directly, so it must be within the array's bounds.
        sphere.material = sphereMaterial[input];
    }
    public void SetWheelNumbers(int input)
    {
        // Labels count up from the winning number modulo 10: with input 7 and five labels, they
        // read 7, 8, 9, 0, 1.
        winno = input;
        for (int i = 0; i < wheelText.Length; i++)
        {
            wheelText[i].text = (input % 10).ToString();
            input++;
        }
        // The sprite is chosen with the unwrapped winning number, so m_wheelSPrites needs one
        // entry per possible number.
        m_targetImage.sprite = m_wheelSPrites[winno];
    }
    public void showResult()
    {
        ResultText.text = (SingleJPMainScript.GetWinningNumber()).ToString();
        ResultAnimatorController.SetTrigger("Play");
    }
}
