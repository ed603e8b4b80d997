/*
 * Lists previous tickets and opens a detailed slip for one of them. ShowData reads the ticket list
 * from KRDB into Globals.GetOpeingCloseindDATA and adds one row per ticket under TicketInfoParent.
 * Each row's view button calls TicketShow, which loads that ticket's bet lines into
 * Globals.GetlsbDetails and picks a builder by lt_type. Each builder adds one line per bet under
 * ViewTicketParent, keeps running totals in Total and TotalSpots, and ends in CommonDataATtcahed,
 * which fills the slip header and the points summary. ClearParentInfo and CloseViewData destroy
 * the added rows and hide the panels.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class SPOTPrivouesTicket : MonoBehaviour
{
    /// <summary>
    /// Static handle to the instance, set in Start; if several instances start, the last one to do
    /// so is kept.
    /// </summary>
    public static SPOTPrivouesTicket _priveticket;

    /// <summary>
    /// Scratch text for the bet line being built, reset at the start of each loop pass in every
    /// builder.
    /// </summary>
    string Data = "";


    #region InspectorDefine

    /// <summary>
    /// Maps a digit 0–9 to a letter A–J; the DOT and double jackpot builders index it with the
    /// first digit of slno.
    /// </summary>
    public static char[] Table_IPArrayChar = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J' };


    public static Action TickeinfoClose;


    public GameObject TicketInfo;
    public Transform TicketInfoParent;
    public GameObject TicketInfoObject;

    

    [Space]
    [Header("Child---------")]
    public GameObject ViewTicket;
    public Transform ViewTicketParent;
    public GameObject ViewAllData;
    public GameObject ViewTicketObject;
    public Button ViewClosed;

    public Sprite[] JokaCardSprite;

    #endregion
    
    
    
    /// <summary>
    /// Total is the sum of the parsed sqty values and TotalSpots the number of bet lines; every
    /// builder resets both before its loop.
    /// </summary>
    private float Total;
    private float TotalSpots;

    void OnEnable()
    {
    }
    /// <summary>
    /// Tears down any open ticket view whenever this component is disabled, so it never reappears
    /// with stale lines.
    /// </summary>
    void OnDisable()
    {
        CloseViewData();
    }

    void Start()
    {
        _priveticket = this;
        // The close button goes through the same teardown as OnDisable.
        ViewClosed.onClick.AddListener(() => { CloseViewData(); });
    }



    /// <summary>
    /// Rows are only appended here, never removed, so ClearParentInfo must run between two calls or
    /// the list shows tickets twice.
    /// </summary>
    public void ShowData()
    {
        TicketInfoObject.SetActive(true);
        Globals.GetOpeingCloseindDATA = KRDB.objKrdb.GetOpeingCloseing();
        int count = 0;
        // With no tickets, the list panel is already active but stays empty, and a message is
        // shown instead.
        if (Globals.GetOpeingCloseindDATA.Length == 0)
        {
            MessageBox.Show("No Result Found!");
            return;
        }
        for (int i = 0; i < Globals.GetOpeingCloseindDATA.Length; i++)
        {
            // Records whose lt_type is '-' get no row and do not advance the visible serial number
            // in count.
            if (Globals.GetOpeingCloseindDATA[i].lt_type != '-')
            {
                count++;
                GameObject _info = Instantiate(TicketInfo);
                _info.SetActive(true);
                _info.transform.SetParent(TicketInfoParent);
                // These values are copied into locals declared inside the loop so that each
                // button's lambda captures its own row; a lambda that read
                // GetOpeingCloseindDATA[i] would see the shared loop variable i after the loop had
                // ended.
                uint Tran = Globals.GetOpeingCloseindDATA[i].srv_trno;
                var _lttype = Globals.GetOpeingCloseindDATA[i].lt_type;

                var _DrawTime = Globals.GetOpeingCloseindDATA[i].draw_time;

                var _DrawDate = Globals.NsecToDT(Globals.GetOpeingCloseindDATA[i].tr_time).ToString();
                var _MrpRate = Globals.GetOpeingCloseindDATA[i].mrp_rate;

                string _br = Globals.GetOpeingCloseindDATA[i].Barcode;

                // Keeps the first three characters of lt_code; "P3 " becomes "A", anything else
                // becomes its third character, so "P3B" gives "B".
                var LtCode = Globals.GetOpeingCloseindDATA[i].lt_code.Remove(3);
                LtCode = (LtCode == "P3 " ? "A" : LtCode.Substring(2));
                var LtName = Globals.GetOpeingCloseindDATA[i].lt_name;
                // The draw date is rebuilt from the year, month and day fields, and the default
                // ToString adds a midnight time before draw_time is appended.
                DateTime NSex = new DateTime((int)Globals.GetOpeingCloseindDATA[i].dr_date.year, (int)Globals.GetOpeingCloseindDATA[i].dr_date.month, (int)Globals.GetOpeingCloseindDATA[i].dr_date.day);
                _info.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = count.ToString();
                _info.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = NSex.ToString()+" "+Globals.GetOpeingCloseindDATA[i].draw_time;
                _info.transform.GetChild(2).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetOpeingCloseindDATA[i].play_cnt.ToString();
                _info.transform.GetChild(3).GetChild(0).GetComponent<TMP_Text>().text = Math.Round(Globals.GetOpeingCloseindDATA[i].amt, 2).ToString();
                _info.transform.GetChild(4).GetChild(0).GetComponent<TMP_Text>().text = "0";
                _info.transform.GetChild(5).GetChild(0).GetComponent<TMP_Text>().text = (Globals.GetOpeingCloseindDATA[i].winamt).ToString();


                _info.transform.GetChild(6).GetComponent<Button>().onClick.AddListener(() => { CopyClipBoard(_br); });
                _info.transform.GetChild(6).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetOpeingCloseindDATA[i].Barcode.ToString();

                System.Globalization.CultureInfo agent = new System.Globalization.CultureInfo("en-US");
                // The en-US format info keeps the separators in this column fixed whatever the
                // device culture is.
                _info.transform.GetChild(7).GetChild(0).GetComponent<TMP_Text>().text = Globals.NsecToDT(Globals.GetOpeingCloseindDATA[i].tr_time).ToString("dd/MM/yyyy hh:mm", agent.DateTimeFormat);
               
                // The comparison includes the trailing NUL character, so only the exact value
                // "Y\0" shows as Cancel; any other value, including "Y", shows Active.
                _info.transform.GetChild(8).GetChild(0).GetComponent<TMP_Text>().text = Globals.GetOpeingCloseindDATA[i].is_cancel == "Y\0" ? "Cancel" : "Active";
                // Passes the draw time first and the transaction time text second; the handlers
                // below receive them in that order even where their parameter names say otherwise.
                _info.transform.GetChild(9).GetChild(1).GetComponent<Button>().onClick.AddListener(() => { TicketShow(Tran, _lttype, _DrawTime, _DrawDate, _MrpRate, LtCode, LtName); });
                _info.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }
    }

    /// <summary>
    /// Copy To ClipBoard wants to be get data any time
    /// </summary>
    /// <param name="_bracode">BarCode String</param>
    public void CopyClipBoard(string _bracode)
    {
        // TextEditor is used only as a holder: selecting all of its text and copying puts the
        // barcode on the system clipboard.
        print(_bracode);
        TextEditor texteditor = new TextEditor();
        texteditor.text = _bracode;
        texteditor.SelectAll();
        texteditor.Copy();
    }

    /// <summary>
    /// toi know according to game name type 
    /// g-> Double jackpot ||| 4-> Point 3 || j => joker || f => skill number || a => DOT
    /// </summary>
    /// <param name="tran">Transaction ID</param>
    /// <param name="lttype">Local Type</param>
    /// <param name="Drawtime">vthe Draw Time</param>
    /// <param name="DrawDate">the The Where is the draw</param>
    /// <param name="mrprate">The MRP Of Localy</param>
    /// <param name="lt">the local Code</param>
    /// <param name="GameName"></param>
    public void TicketShow(uint tran, char lttype, string Drawtime, string DrawDate, double mrprate, string lt,string GameName)
    {
        print("a" + tran);
        // The bet lines are stored globally because the builders and CommonDataATtcahed both read
        // Globals.GetlsbDetails rather than taking it as an argument.
        Globals.GetlsbDetails = KRDB.objKrdb.lastbetDetailsData(tran);
        if (Globals.GetlsbDetails.Length == 0)
        {
            MessageBox.Show("No Result Found!");
            return;
        }
        // Uppercase codes are matched here. 'H' and 'I', and any code not listed, open no view at
        // all.
        switch (lttype)
        {
            case 'G':
                DoubleJackpotTicket(Drawtime,DrawDate,mrprate,GameName);
                break;
            case '4':
                Pic3Data(Drawtime,DrawDate,mrprate,lt,GameName);
                break;
            case 'J':
                JokerData(Drawtime, DrawDate, mrprate,GameName);
                break;
            case 'F':
                // Substring(0, 9) throws if the game name is shorter than nine characters.
                if(GameName.Substring(0,9).Equals("1000-1999"))
                {
                    GameName = "Skill 4D";
                }
                GetBetBoxData_HeatSkill(Drawtime, DrawDate, mrprate,GameName);
                break;
            case 'A':
                GetBetBoxData_DOT(Drawtime, DrawDate, mrprate,GameName);
                break;
            case 'H':
            case 'I':
                break;
        }
    }

    /// <summary>
    /// SpotTheball 
    /// </summary>
    /// <param name="drawtime"> the Game Time</param>
    /// <param name="drawDate">The Date Calendar</param>
    /// <param name="mrprate"> the MRP Rate</param>
    /// <param name="_GameName"> the Game Name</param>
    private void GetBetBoxData_DOT(string drawtime,string drawDate,double mrprate,string _GameName)
    {
        // Content height is 31 per line plus 100 of padding, so 5 lines give 255.
        ViewTicketObject.SetActive(true);
        TotalSpots = 0;
        Total = 0;
        float Distance = 31 * Globals.GetlsbDetails.Length;
        ViewTicketParent.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(591.78f, Distance + (100));
        for (int i = 0; i < Globals.GetlsbDetails.Length; i++)
        {
            Data = "";
            GameObject _info = Instantiate(ViewTicket);
            _info.SetActive(true);
            _info.transform.SetParent(ViewTicketParent);
            Data = Globals.GetlsbDetails[i].sqty.TrimStart();
            // For slno "37" and sqty " 5", the first digit 3 selects 'D', and the line reads "D
            // 37-5"; a non-digit first character makes int.Parse throw.
            _info.transform.GetComponent<TMP_Text>().text = Table_IPArrayChar[(int.Parse(Globals.GetlsbDetails[i].slno.Remove(1)))] + " " + Globals.GetlsbDetails[i].slno.Remove(2) + "-" + Data;
            // The untrimmed sqty is parsed; this sum is what the slip shows as total selected
            // spots.
            Total += float.Parse(Globals.GetlsbDetails[i].sqty);
            _info.transform.localScale = new Vector3(1f, 1f, 1f);
            TotalSpots++;
        }
        // The first argument is the draw time and the second the transaction time text, matching
        // what CommonDataATtcahed reads from its DDate and Dtime parameters.
        CommonDataATtcahed(drawtime, drawDate, TotalSpots, Total, Globals.DOTMrp, mrprate,_GameName);
    }

    /// <summary>
    /// Create DoubleJackport Ticket
    /// date and time , _gamename
    /// </summary>
    /// <param name="DDate"></param>
    /// <param name="Dtime"></param>
    /// <param name="mrprate"></param>
    /// <param name="_GameName"></param>
    void DoubleJackpotTicket(string DDate,string Dtime,double mrprate,string _GameName)
    {
        // Builds its lines exactly as the DOT builder does, differing only in the
        // Globals.DoubleDigitMrp value it passes on.
        ViewTicketObject.SetActive(true);
        TotalSpots = 0;
        Total = 0;
        float Distance = 31 * Globals.GetlsbDetails.Length;
        ViewTicketParent.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(591.78f, Distance + (100));
        for (int i = 0; i < Globals.GetlsbDetails.Length; i++)
        {
            Data = "";
            GameObject _info = Instantiate(ViewTicket);
            _info.SetActive(true);
            _info.transform.SetParent(ViewTicketParent);
            Data = Globals.GetlsbDetails[i].sqty.TrimStart();
            _info.transform.GetComponent<TMP_Text>().text = Table_IPArrayChar[(int.Parse(Globals.GetlsbDetails[i].slno.Remove(1)))] + " " + Globals.GetlsbDetails[i].slno.Remove(2) + "-" + Data;
            Total += float.Parse(Globals.GetlsbDetails[i].sqty);
            _info.transform.localScale = new Vector3(1f, 1f, 1f);
            TotalSpots++;
        }
        CommonDataATtcahed(DDate,Dtime, TotalSpots, Total, Globals.DoubleDigitMrp, mrprate,_GameName);
    }


    /// <summary>
    /// Create Point 3 Ticket
    /// </summary>
    /// <param name="DDate"></param>
    /// <param name="Dtime"></param>
    /// <param name="mrprate"></param>
    /// <param name="_LtCode"></param>
    /// <param name="_GameName"></param>
    void Pic3Data(string DDate, string Dtime, double mrprate,string _LtCode,string _GameName)
    {
        int _CountBoard = 0;
        ViewTicketObject.SetActive(true);
        TotalSpots = 0;
        Total = 0;
        float Distance = 31 * Globals.GetlsbDetails.Length;
        ViewTicketParent.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(591.78f, Distance + (100));
        for (int i = 0; i < Globals.GetlsbDetails.Length; i++)
        {
            _CountBoard = 0;
            Data = "";
            GameObject _info = Instantiate(ViewTicket);
            _info.SetActive(true);
            _info.transform.SetParent(ViewTicketParent);
            // slno is read as a number whose thousands digit picks the bet kind and whose lower
            // digits hold the chosen number.
            _CountBoard = int.Parse(Globals.GetlsbDetails[i].slno);
            // 1 and 2 are straight and box bets, shown with their last three digits zero-padded,
            // so 1007 shows "007".
            if (_CountBoard / 1000 == 1)
            {
                Data = Globals.GetlsbDetails[i].sqty.TrimStart();
                _info.transform.GetComponent<TMP_Text>().text = _LtCode + " Stright   " + (_CountBoard % 1000).ToString("000") + "-" + (Data);

            }
            else if (_CountBoard / 1000 == 2)
            {
                Data = Globals.GetlsbDetails[i].sqty.TrimStart();
                _info.transform.GetComponent<TMP_Text>().text = _LtCode + " Box   " + (_CountBoard % 1000).ToString("000") + "-" + (Data);
            }
            else if (_CountBoard / 1000 == 3)
            {
                Data = Globals.GetlsbDetails[i].sqty.TrimStart();
                // Drops the units digit and prints a trailing star, so 3120 gives 12 and shows
                // "12*".
                _info.transform.GetComponent<TMP_Text>().text = _LtCode + " FP   " + ((_CountBoard % 1000) / 10).ToString("00*") + "   " + (Data);
            }
            else if (_CountBoard / 1000 == 4)
            {
                Data = Globals.GetlsbDetails[i].sqty.TrimStart();
                // Keeps the last two digits behind a star, so 4045 shows "*45".
                _info.transform.GetComponent<TMP_Text>().text = _LtCode + " BP   " + (_CountBoard % 100).ToString("*00") + "   " + (Data);
            }
            else if (_CountBoard / 1000 == 5)
            {
                Data = Globals.GetlsbDetails[i].sqty.TrimStart();
                // Takes the hundreds and units digits, so 5304 gives 3 and 4, num1 34, and "0*0"
                // prints "3*4".
                int i1 = (_CountBoard / 100) % 10;
                int i2 = (_CountBoard % 10);
                int num1 = i1 * 10 + i2;
                _info.transform.GetComponent<TMP_Text>().text = _LtCode + " SP   " + num1.ToString("0*0") + "   " + (Data);
            }
            else if (_CountBoard / 1000 == 6)
            {
                Data = Globals.GetlsbDetails[i].sqty.TrimStart();
                // Like FP but without the star, so 6120 shows "12".
                _info.transform.GetComponent<TMP_Text>().text = _LtCode + " AP   " + ((_CountBoard % 1000) / 10).ToString("00") + "  - " + (Data);
            }

            // A slno whose thousands digit falls outside 1–6 still counts toward the totals, but
            // its line keeps the text of the ViewTicket template.
            Total += float.Parse(Globals.GetlsbDetails[i].sqty);
            _info.transform.localScale = new Vector3(1f, 1f, 1f);
            TotalSpots++;
        }
        CommonDataATtcahed(DDate, Dtime, TotalSpots,Total, Globals.Pick3Mrp, mrprate,_GameName);
    }

    /// <summary>
    /// Joker lines show a card image instead of the number text. The padding under the list is 50
    /// here rather than 100.
    /// </summary>
    void JokerData(string DDate, string Dtime, double mrprate,string _GameName)
    {

        ViewTicketObject.SetActive(true);
        TotalSpots = 0;
        Total = 0;
        float _distance = 31 * Globals.GetlsbDetails.Length;
        ViewTicketParent.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(591.78f, _distance + (50));
        for (int i = 0; i < Globals.GetlsbDetails.Length; i++)
        {
            Data = "";
            GameObject _info = Instantiate(ViewTicket);
            _info.SetActive(true);
            _info.transform.SetParent(ViewTicketParent);
            Data = Globals.GetlsbDetails[i].sqty.TrimStart();
            _info.transform.GetChild(0).GetComponent<Image>().enabled = true;
            char[] ch = Globals.GetlsbDetails[i].slno.ToCharArray();
            print(Globals.GetlsbDetails[i].slno);
            // The first two characters of slno are looked up in Globals.SetGameSeriesList, and the
            // position modulo 4 is passed as the second GetCardImage argument; if IndexOf gives
            // -1, the C# remainder is also -1.
            int index = Globals.SetGameSeriesList.IndexOf(Globals.GetlsbDetails[i].slno.Remove(2));
            // The first character of slno is passed as the first GetCardImage argument.
            _info.transform.GetChild(0).GetComponent<Image>().sprite = SJokerGameHolder._objSjoker.GetCardImage(ch[0].ToString(), index % 4);
            _info.transform.GetComponent<TMP_Text>().text = "    - " + (Data);
            Total += float.Parse(Globals.GetlsbDetails[i].sqty);
            _info.transform.localScale = new Vector3(1f, 1f, 1f);
            TotalSpots++;
        }
        
        CommonDataATtcahed(DDate, Dtime, TotalSpots,Total, Globals.JokerMrp, mrprate,_GameName);
    }

    /// <summary>
    /// Skill 4digit
    /// </summary>
    /// <param name="DDate"></param>
    /// <param name="Dtime"></param>
    /// <param name="mrprate"></param>
    /// <param name="_GameName"></param>
    void GetBetBoxData_HeatSkill(string DDate, string Dtime, double mrprate,string _GameName)
    {
        ViewTicketObject.SetActive(true);
        TotalSpots = 0;
        Total = 0;
        float Distance = 31 * Globals.GetlsbDetails.Length;
        ViewTicketParent.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(591.78f, Distance + (100));
        for (int i = 0; i < Globals.GetlsbDetails.Length; i++)
        {
            Data = "";
            GameObject _info = Instantiate(ViewTicket);
            _info.SetActive(true);
            _info.transform.SetParent(ViewTicketParent);
            Data = Globals.GetlsbDetails[i].sqty.TrimStart();
            // slno is printed as a four-digit number, so "42" shows "0042"; it must parse as an
            // integer.
            _info.transform.GetComponent<TMP_Text>().text = int.Parse(Globals.GetlsbDetails[i].slno).ToString("0000") + "-" + Data;
            Total += float.Parse(Globals.GetlsbDetails[i].sqty);
            _info.transform.localScale = new Vector3(1f, 1f, 1f);
            TotalSpots++;
        }
        // Passes 0 as the MRP argument, which CommonDataATtcahed does not read.
        CommonDataATtcahed(DDate, Dtime, TotalSpots, Total,0,mrprate,_GameName);
    }
    public void ClearParentInfo()
    {
        TicketInfoObject.SetActive(false);
        // Unity's Destroy takes effect at the end of the frame, so childCount does not shrink
        // during this loop. Starting at index 1 leaves the first child in place.
        for (int i = 1; i < TicketInfoParent.childCount; i++)
        {
            if (TicketInfoParent.transform.GetChild(i).gameObject != null)
            {
                Destroy(TicketInfoParent.transform.GetChild(i).gameObject);
            }
        }
        // Dropping the list makes the next ShowData reload it from KRDB.
        if (Globals.GetOpeingCloseindDATA != null)
        {
            Globals.GetOpeingCloseindDATA = null;
        }
        CloseViewData();
    }
    /// <summary>
    /// this  is used for close all the data
    /// </summary>
    void CloseViewData()
    {
        ViewTicketObject.SetActive(false);

        // Blanks the text of every header line from index 1 on, so a later slip never shows an
        // earlier ticket's values.
        for (int i = 1; i < ViewAllData.transform.childCount; i++)
        {
            ViewAllData.transform.GetChild(i).GetChild(0).transform.GetComponent<TMP_Text>().text = "";
        }
        // Like ClearParentInfo, this keeps the first child and relies on Destroy being deferred.
        for (int i = 1; i < ViewTicketParent.childCount; i++)
        {
            Destroy(ViewTicketParent.transform.GetChild(i).gameObject);
        }
    }
    void TicketObjectShow()
    {
        // ClearParentInfo already hides TicketInfoObject and closes the ticket view.
        ClearParentInfo();
        TicketInfoObject.SetActive(false);
    }

    /// <summary>
    /// Commom Data present would be active
    /// like Todate, FromDate 
    /// </summary>
    /// <param name="DDate">the Date</param>
    /// <param name="Dtime"> Date And Time while agent Created</param>
    /// <param name="TotalSpots"> Total Spot Played</param>
    /// <param name="_total"> Amount of the Game</param>
    /// <param name="MRP"> MRP rate wan</param>
    /// <param name="mrprate"> the Rate Bases on his Local</param>
    /// <param name="GameName"> GameName</param>
    void CommonDataATtcahed(string DDate, string Dtime, float TotalSpots, float _total, float MRP, double mrprate, string GameName)
    {
        // Fills fixed header lines by child index, skipping index 7; the points lines follow from
        // mrprate and _total.
        ViewAllData.transform.GetChild(1).GetChild(0).transform.GetComponent<TMP_Text>().text = "Game Acknowledgement SlipFantasy         Spot the Ball";
        ViewAllData.transform.GetChild(2).GetChild(0).transform.GetComponent<TMP_Text>().text = "SPOTSKILL11. "+GameName;
        // Both date strings go through Convert.ToDateTime with the current culture and throw
        // FormatException if they can't be parsed.
        ViewAllData.transform.GetChild(3).GetChild(0).transform.GetComponent<TMP_Text>().text = "GameDate. " + Convert.ToDateTime(Dtime).ToString("dd/MM/yyyy");
        ViewAllData.transform.GetChild(4).GetChild(0).transform.GetComponent<TMP_Text>().text = "GameTime. " + Convert.ToDateTime(DDate).ToString("HH:mm");
        ViewAllData.transform.GetChild(5).GetChild(0).transform.GetComponent<TMP_Text>().text = "Confirm Time. " + Convert.ToDateTime(DDate).ToString("HH:mm");
        ViewAllData.transform.GetChild(6).GetChild(0).transform.GetComponent<TMP_Text>().text = "Channel Service Operator id. " + Globals.UserName;
        // This shows the summed quantity, not the line count.
        ViewAllData.transform.GetChild(8).GetChild(0).transform.GetComponent<TMP_Text>().text = "Total selected Spots: " + _total.ToString();
        // Total points are mrprate/100 × _total, service points a tenth of that, and the pool the
        // rest; mrprate 100 and _total 5 give 5, 0.5 and 4.5.
        ViewAllData.transform.GetChild(9).GetChild(0).transform.GetComponent<TMP_Text>().text = "Prize Pool Contribution: " + ((mrprate /100 *_total) - (mrprate/100/(10) * _total)).ToString();
        ViewAllData.transform.GetChild(10).GetChild(0).transform.GetComponent<TMP_Text>().text = "Game Service Points: " +((mrprate /100/(10)) * _total).ToString();
        ViewAllData.transform.GetChild(11).GetChild(0).transform.GetComponent<TMP_Text>().text = "Total Points : " + (mrprate /100 * _total).ToString();
        // TicketShow returns early when no lines are found, so index 0 exists whenever this runs.
        ViewAllData.transform.GetChild(12).GetChild(0).transform.GetComponent<TMP_Text>().text = "G.ID: " + Globals.GetlsbDetails[0].srv_trno.ToString();
    }


}
