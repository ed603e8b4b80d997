/*
 * Runs the joker card screen on top of GAME_PARENT. Quick-entry fields raise CUSTOM_CALL with a
 * card character and an amount; CustomCall picks four table fields by that character and
 * ActiveCustomIP writes the amount plus a row or column field into each, then recalculates once.
 * SetBetList turns the filled table fields into JOKER_LIST, and ShowReult fills up to ten result
 * slots from Globals.DrawResultList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Text;
using Drarolia.Unity.Graphics;
public class JOKER : GAME_PARENT
{
    
    /// <summary>
    /// Table field name to bet amount, filled fields only; rebuilt from scratch by each SetBetList
    /// call.
    /// </summary>
    public static Dictionary<string, int> JOKER_LIST = new Dictionary<string, int>();
    /// <summary>
    /// Raised by the quick-entry fields with their one-character name and value, 0 when empty.
    /// </summary>
    public static Action<char, int> CUSTOM_CALL;
    [SerializeField] List<GameObject> resultArray;
    [SerializeField] Button LuckPickBtn;
    [SerializeField] Sprite[] CardImages;


    public static JOKER instance;
    /// <summary>
    /// Chip value for chip bet boxes (J_BetButtons), set by J_ChipContainer.
    /// </summary>
    public int ChipSelect;
    /// <summary>
    /// BetNumberclear empties the chip bet boxes and is raised with every clear. J_BetButtons raises
    /// JokerCalucaltltions after a box changed; here it reruns the table total, since the bet list
    /// (SetBetList) is read from the card fields, not from chip boxes.
    /// </summary>
    public static Action BetNumberclear, JokerCalucaltltions;
    private void Awake()
    {
        instance = this;
        print("Child Awake");
        // Awake runs before Start during scene load, so these arrays exist before any field's
        // Start. GetCustomCards scans all 16 table entries; ActiveCustomIP reads row and column
        // entries 0 to 3.
        Tableinputs = new TMP_InputField[16];
        Horizontalinputs = new TMP_InputField[4];
        Verticalinputs = new TMP_InputField[4];
        IsGameActive = true;
        Globals.GameMrp = Globals.JokerMrp;
        Globals.GlobalPer = Globals.Skill_Joker_per;
    }

    private void OnEnable()
    {
        Globals.SHOW_RESULT += ShowReult;
        CUSTOM_CALL += CustomCall;
        CLEAR_IP += ClearChipBoxes;
        JokerCalucaltltions += TableTotal;
        // OnDisable removes the same four handlers, so re-enabling does not attach duplicates.
        base.OnEnable();
    }

    private void OnDisable()
    {
        Globals.SHOW_RESULT -= ShowReult;
        CUSTOM_CALL -= CustomCall;
        CLEAR_IP -= ClearChipBoxes;
        JokerCalucaltltions -= TableTotal;
        base.OnDisable();
    }

    private void Start()
    {
        base.Start();
        print("gameStart");
        
        
    }

    void ClearChipBoxes()
    {
        BetNumberclear?.Invoke();
    }
    void TableTotal()
    {
        TABLE_CALCULATIONS?.Invoke();
    }

    public override void SwitchToGame()
    {
        if (Client.clientObj.Set_Player_Level_Request())
        {
            // currentGameLevel counts from 1: level 1 reads limit[0]. Only UserType 0 gets new
            // limits; int.Parse throws if a stored limit is not a whole number.
            if(Globals.UserType==0)
           {
                Globals.JokerMinLimit = int.Parse(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
                Globals.JokerMaxLimit = int.Parse(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
           }
            // If the level request fails, boolCanPlaceBets keeps its previous value.
            if (KRDB.objKrdb.Get_Bet_Status())
            {
                Globals.boolCanPlaceBets = true;
            }
            else
            {
                Globals.boolCanPlaceBets = false;
            }
        }
    }

    void CustomCall(char c,int value)
    {
        print(c + " "+value);
        // Ranks A, J, Q, K match at split position 1 and add Horizontalinputs; suits S, H, D, C
        // match at position 0 and add Verticalinputs. Other characters do nothing.
        switch (c)
        {
            case 'A':
                ActiveCustomIP(GetCustomCards(c,1),value,true);
                break;
            case 'J':
                ActiveCustomIP(GetCustomCards(c,1), value,true);
                break;
            case 'Q':
                ActiveCustomIP(GetCustomCards(c,1), value,true);
                break;
            case 'K':
                ActiveCustomIP(GetCustomCards(c,1), value,true);
                break;
            case 'S':
                ActiveCustomIP(GetCustomCards(c,0), value);
                break;
            case 'H':
                ActiveCustomIP(GetCustomCards(c,0), value);
                break;
            case 'D':
                ActiveCustomIP(GetCustomCards(c,0), value);
                break;
            case 'C':
                ActiveCustomIP(GetCustomCards(c,0), value);
                break;
        }
    }

    /// <summary>
    /// Example: amount 3 with the position-i row field reading "5" writes "8" and the on colours;
    /// amount 0 with that field empty gives 0, written as empty text with the off colours.
    /// </summary>
    void ActiveCustomIP(int[] disArray,int curentValue,bool _isVertical=false)
    {
        int num = 0;
        for (int i = 0; i < disArray.Length; i++)
        {

            // The flag is up during each write, so the table field's own change handler only
            // recolours; the total is computed once after the loop.
            GAME_PARENT.IsIPBusy = true;
            if (_isVertical)
            {
                num = Horizontalinputs[i].text == "" ? curentValue : int.Parse(Horizontalinputs[i].text) + curentValue;
            }
            else
            {
                num = Verticalinputs[i].text == "" ? curentValue : int.Parse(Verticalinputs[i].text) + curentValue;
            }
            
            Tableinputs[disArray[i]].text = num == 0 ? "".ToString() : num.ToString();
            if (Tableinputs[disArray[i]].text == "")
            {
                Tableinputs[disArray[i]].image.color = Colour.BetOff;
                Tableinputs[disArray[i]].gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;
                Tableinputs[disArray[i]].gameObject.transform.GetChild(1).GetComponent<Image>().color = Colour.BetOff;
            }
            else
            {
                Tableinputs[disArray[i]].image.color = Colour.BetOn;
                Tableinputs[disArray[i]].gameObject.transform.GetChild(1).GetComponent<Image>().enabled = true;
                Tableinputs[disArray[i]].gameObject.transform.GetChild(1).GetComponent<Image>().color = Colour.BetOn;
            }
            GAME_PARENT.IsIPBusy = false;
        }
        // Also refreshes the result slots and restarts the countdown, unless DrawResultList is
        // empty.
        ShowReult(false);
        GAME_PARENT.TABLE_CALCULATIONS();
    }

    /// <summary>
    /// Collects table indexes, in table order, whose string form has cardChar at position
    /// splitIndex; for a UnityEngine.Object that string begins with its name. Slots left unfilled
    /// stay 0.
    /// </summary>
    int[] GetCustomCards(char cardChar,int splitIndex)
    {
        int[] list = new int[4];
        int count = 0;
        for (int i = 0; i < Tableinputs.Length; i++)
        {
            if(Tableinputs[i].ToString()[splitIndex] == cardChar)
            {
                list[count] = i;
                count++;
            }
        }
        return list;
    }

    public void ShowReult(bool latter)
    {
        // With no draws nothing is shown, and the countdown and broadcast restarts below are
        // skipped as well.
        if (Globals.DrawResultList.Count <= 0) return;
        // At most ten slots; i = 0 reads the last list entry, so slot 0 holds the newest draw.
        for (int i = 0; i < (Globals.DrawResultList.Count > 10 ? 10 : Globals.DrawResultList.Count); i++)
        {
            string _temp = Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count -1-i].slno);
            // The first four time characters get a colon after two, so "1430" becomes "14:30"
            // before conversion from "HH:mm" to "h:mm tt".
            string _time = Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1-i].draw_time).Substring(0, 4).Insert(2, ":");
            resultArray[i].SetActive(true);
            // Serial character 1 is shown as text; character 0 picks the card sprite through
            // Globals.GetCardImage.
            resultArray[i].transform.GetChild(0).GetComponent<TMP_Text>().text = _temp[1].ToString();
            resultArray[i].transform.GetChild(2).GetComponent<Image>().sprite = CardImages[Globals.GetCardImage(_temp[0])];
            resultArray[i].transform.GetChild(1).GetComponent<TMP_Text>().text = _time.ConvertFromToTime("HH:mm", "h:mm tt");
        }
        Globals.GetLastDraw();
        RestartCountdown();
        Globals.RestartBroadcastReseiver(false);
        drawoverindicate = true;
    }

    public override void SetbtnCalls()
    {
        ClearBtn.onClick.AddListener(() => OnClickedClear());
        AdvanceDrawBtn.onClick.AddListener(() => OnClickedAdvanceDraw());
        BuyBtn.onClick.AddListener(() => OnClickedBuy());
        GamewiseReportBtn.onClick.AddListener(() => OpenGamewiseReport());
        DaywiseReportBtn.onClick.AddListener(() => OpenDaywiseReport());
        ReportBtn.onClick.AddListener(() => OpenReportPop());
        CloseReportBtn.onClick.AddListener(() => ColseReportPop());
        ResultBtn.onClick.AddListener(() => OnClickedResult());
        CancleTicketBtn.onClick.AddListener(() => OnClickedCancleTicket());
        LogoutBtn.onClick.AddListener(() => OnClickedLogout());
        ReprintBtn.onClick.AddListener(() => OnClickedReprint());
        BalenceHideUnhideBtn.onClick.AddListener(() => OnClikedBalanceHideUnhide());
        CloseCancleTicketBtn.onClick.AddListener(() => TicketCancleEsc());
        OKCancleTicketBtn.onClick.AddListener(() =>TicketCancleOK());
        
    }

    public override void SetBetList()
    {
        JOKER_LIST = new Dictionary<string, int>();
        print("set bet list");
        for (int i = 0; i < Tableinputs.Length; i++)
        {
            if (Tableinputs[i].text != "")
            {
                // Add throws if two filled fields share a GameObject name.
                JOKER_LIST.Add(Tableinputs[i].name, (int.Parse(Tableinputs[i].text)));

            }
        }
        foreach(var item in JOKER_LIST)
        {
            print("Key "+item.Key+" value  "+item.Value.ToString());
        }
    }

}
