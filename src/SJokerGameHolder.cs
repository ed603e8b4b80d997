/*
 * Controls a card-grid betting game derived from GameController. It publishes itself in _objSjoker
 * so that cells and strips can reach it. Row and column strips call CUSTOM_CALL with a card
 * character and a name position. The holder then finds the four table buttons whose names carry
 * that character at that position and adds the selected chip to each. After bet changes,
 * Calaculation sums the amounts shown on all table buttons into ALLTOTAL and TotalBetPlay.
 * ButtonIntractable enables Double, Buy and Clear only while that total is positive. Handlers are
 * attached in OnEnable and detached in OnDisable.
 */
using Drarolia.Platform;
using System;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SJokerGameHolder : GameController
{
    /// <summary>
    /// Set in Awake, so it is ready before other objects' Start or click handlers use it.
    /// </summary>
    public static SJokerGameHolder _objSjoker;
    public static Action<char ,int ,int, string > CUSTOM_CALL;
    public  Action ButtonIntractable;
    public static Action DoubleBet;

    [Header("Child Class---------")]
    [SerializeField] public int ChipSelect;
    [SerializeField] Animator TextMoveAnimator;
    public GameObject[] TableButtons;
    public static Dictionary<string, int> SJOKER_LIST = new Dictionary<string, int>();
      
    [SerializeField] private TMP_Text Minumum, Maximum;

    [SerializeField] private Sprite[] J_Image, Q_Image, K_Image, A_Image;
    [SerializeField] private Button DDoubleUp;
    private void Awake()
    {
        _objSjoker=this;
        // Sixteen slots; OtherDAtaReste zeroes them.
        WriteDataArray = new int[16];
        GameLevelAssigne();
    }
    private void Update()
    {
        // Until Start sets ISSCNEPPRESENT, Update skips everything, including the base Update.
        if (!GameController.ISSCNEPPRESENT) return;
         
         // The D key, like the Double button, fires DoubleBet, which every enabled bet cell
         // subscribes to.
         if (Input.GetKeyDown(KeyCode.D)) DoubleBet();
      

        base.Update();
    }
    // Start is called before the first frame update
    void Start()
    {
        
        init();
        // GameMrp prices every balance check in cells and strips, so it must be set before any bet
        // is placed.
        Globals.GameMrp= Globals.JokerMrp;
        Globals.GlobalPer = Globals.Skill_Joker_per;
        GameController.ISSCNEPPRESENT = true;        
        Minumum.text = Globals.JokerMinLimit.ToString();
        Maximum.text = Globals.JokerMaxLimit.ToString();
        DDoubleUp.onClick.AddListener(() => { 
            DoubleBetOnNumber(); 
        }); 
    }
    private void OnEnable()
    {
        base.OnEnable();
        CUSTOM_CALL += CustomCAll;
        JokerDataFill += AddTableDataOnLIst;
        ButtonIntractable+=ButtonIntracables;
        Globals.CALCULATION += Calaculation;

    }
    private void OnDisable()
    {
        base.OnDisable();
        CUSTOM_CALL -= CustomCAll;
        JokerDataFill -= AddTableDataOnLIst;
        ButtonIntractable-=ButtonIntracables;
        Globals.CALCULATION -= Calaculation;

    }
    public override void SwitchToGame()
    {
        if (Client.clientObj.Set_Player_Level_Request())
        {
            if (Globals.UserType == 0)
            {
                // Limits come from Globals.limit only for UserType 0, indexed by level minus one,
                // so level 1 reads entry 0.
                Globals.JokerMinLimit = int.Parse(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
                Globals.JokerMaxLimit = int.Parse(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
            }
            if (KRDB.objKrdb.Get_Bet_Status())
                Globals.boolCanPlaceBets = true;
            else
                Globals.boolCanPlaceBets = false;
        }
    }
    private void ButtonIntracables()
    {
        if (GameController.TotalBetPlay > 0)
        {
            DDoubleUp.interactable = B_Buy.interactable = B_Clear.interactable = true;
        }
        else
        {
            DDoubleUp.interactable = B_Buy.interactable = B_Clear.interactable = false;
        }
    }
    public override void Calaculation()
    {
        float TOTAL= 0;
        for (int i = 0; i < TableButtons.Length; i++)
        {
            // A button whose text is empty counts as 0, and one showing "25" adds 25; totals are
            // read from the displayed text, not from stored amounts.
            TOTAL += TableButtons[i].transform.GetChild(0).GetComponent<TMP_Text>().text != "" ? TableButtons[i].transform.GetChild(0).GetComponent<TMP_Text>().text != null ?  float.Parse(TableButtons[i].transform.GetChild(0).GetComponent<TMP_Text>().text) : 0 : 0;
        }
        ALLTOTAL = TOTAL;
        GameController.TotalBetPlay = (float)ALLTOTAL;

    }
    private void DoubleBetOnNumber()
    {
        DoubleBet();
    }

    private void CustomCAll(char _cardChar , int SortingIndex, int bet, string ClickCall)
    {
        print(_cardChar.ToString() +"  --"+ SortingIndex.ToString() + "  --" + bet.ToString() );
        // The received bet amount is only printed; each matched cell adds the current selected
        // chip through its own checks.
        int[] A = SortData(_cardChar, SortingIndex);
        for (int i = 0; i < A.Length; i++)
        {
            TableButtons[A[i]].transform.GetComponent<SjokerBetButton>().AddOnBet();
        }
    }

    private int[]  SortData(char cardChar, int index)
    {
        // Expects exactly four buttons to match, one strip's worth; the array holds four indices.
        int[] Arr = new int[4];
        int count = 0;
        for (int i = 0; i < TableButtons.Length; i++)
        {
            // Example: cardChar 'J' with index 0 selects every button whose name starts with 'J'.
            if (TableButtons[i].name[index] == cardChar)
            {
                Arr[count] = i;
                count++;
            }
        }
        return Arr;
    }

    public override void Show3DigitReult()
    {
        if (Globals.DrawResultList.Count < 0) return;

        // Shows at most the ten newest draws, newest first: i = 0 reads the last list entry into
        // Result[0].
        for (int i = 0; i < ( (Globals.DrawResultList.Count > 10 ? 10 : Globals.DrawResultList.Count)); i++)
        {
            // Each slno starts with the card character; the next three characters are trimmed into
            // a number that is only printed.
            string Character = Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].slno).Substring(0, 1);
            string Number = Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].slno).Substring(1, 3).Trim();
            // The first four characters of draw_time get a colon, so "1430" becomes "14:30", which
            // is then shown in 12-hour form.
            string Time = Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].draw_time).Substring(0, 4).Insert(2, ":");
            // The first two slno characters are looked up in SetGameSeriesList, and the found
            // position modulo 4 picks which of the four card images to show.
            int Index = Globals.SetGameSeriesList.IndexOf(Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].slno).Remove(2));
            Result[i].transform.GetComponent<Image>().sprite = GetCardImage(Character , Index % 4);
            Result[i].transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = DateTimeExtentions.ConvertFromToTime(Time, "HH:mm", "hh:mm ");
            print(Character + "---- result--  " + Number + "    " + Time + " ---" + Encoding.ASCII.GetString(Globals.DrawResultList[Globals.DrawResultList.Count - 1 - i].slno));
        }
        // After the list is shown, the last draw is refreshed and the countdown and broadcast
        // receiver are restarted.
        Globals.GetLastDraw();
        RestartCountdown();
        Globals.RestartBroadcastReseiver(false);
    }

    public int GetCardNumbers(string c)
    {
        int Index = 0;

        // H, S, D and C map to 0 through 3; any other string also yields 0.
        switch (c)
        {
            case "H" : Index =0;
                break;
            case "S": Index = 1;
                break;
            case "D": Index = 2;
                break;
            case "C": Index = 3;
                break;
        }
        return Index;
    }

    public Sprite GetCardImage(string c, int index)
    {
        Sprite Data = null;
        // Letters other than J, Q, K or A return null; index must lie within the chosen sprite
        // array.
        switch (c)
        {
            case "J": Data = J_Image[index];
                break;
            case "Q": Data = Q_Image[index];
                break;
            case "K": Data = K_Image[index];
                break;
            case "A": Data = A_Image[index];
                break;
       
        }
        return Data;
    }
    public override void OtherDAtaReste()
    {
        print("Other Data Resete Enter");
        // Zeroes the write data and both totals, then ButtonIntractable disables Double, Buy and
        // Clear, since the total is now 0.
        Array.Clear(WriteDataArray, 0, WriteDataArray.Length);
        ALLTOTAL = 0;
        GameController.TotalBetPlay = 0;
        ButtonIntractable();
    }

    public void AddTableDataOnLIst()
    {
        // Rebuilt from scratch on each call, keyed by button name, from cells whose text is not
        // empty; two buttons with the same name would make Add throw.
        SJOKER_LIST = new Dictionary<string, int>();
        for (int i = 0; i < TableButtons.Length; i++)
        {
            if (TableButtons[i].transform.GetChild(0).GetComponent<TMP_Text>().text != "")
            {
                SJOKER_LIST.Add(TableButtons[i].name, int.Parse(TableButtons[i].transform.GetChild(0).GetComponent<TMP_Text>().text));
            }
        }
    }

}
