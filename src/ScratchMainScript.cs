/*
 * Drives a scratch-lottery screen. Start resets the shared totals in Globals, sorts
 * Globals.GameList by max_rate and builds one rate toggle per distinct rate. Choosing a rate
 * rebuilds the sub-scheme toggles for every game at that rate. Choosing a sub-scheme sets
 * Globals.CurrentGameNumber, asks KRDB for the payout scheme and results, redraws the prize bar
 * and creates the single scratch card. Play locks navigation and toggles and hands this object to
 * Client; ClearBets unlocks them again once no auto-spin is running, and LoadHistory and
 * BackToMenu handle the history list and leaving the scene.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScratchMainScript : MonoBehaviour
{
    //Canvases
    public Canvas canvasMain, canvasHistory, canvasInfo;

    //Toggles & Prefabs
    public Toggle[] schemeToggles;
    public GameObject subSchemeTogglePrefab, betButtonPrefab, resultPrefab;

    //Labels
    public Text balanceText, totalWinText, totalBetText, txtplayerid, txttranid,
        resultText, resultMrpText, history_ScratchNumberText;

    //Buttons
    public Button infoButton, historyButton, autoButton, homeButton, buyButton;

    //GameObjects & Using for reference
    public GameObject objInfo, historyElement, historyElementRC, historyElementParent,
        historyResultDetails, historyResultPrefab;
    public ScrollRect subSchemeToggleParentScrollRect;

    //Variables
    public GameObject rateTogglePrefab;
    public List<Toggle> rateToggles, lotteryToggles;
    [SerializeField]
    public Sprite[] lotterySprites;
    


    /// <summary>
    /// Assigned in Start; ScratchResultScript reaches the history detail panel through this
    /// instance.
    /// </summary>
    public static ScratchMainScript mainScript;
    public static bool Exit, checkWin;
    public static int result;
    public static int chipSelected;
    /// <summary>
    /// Points at the result label of the most recently created scratch card. It is set in
    /// CreateBetButtons and written by SetScratchNumber, so it stays null until a sub-scheme has
    /// been chosen.
    /// </summary>
    public static Text scratchNumberText;
    static bool scratchCompleted;
    public static bool ScratchCompleted { get => scratchCompleted; set => scratchCompleted = value; }
    public const int NUM_PLAY_SCHEMES = 1;

    //Unity call mandatory functions
    void Start()
    {
        //Intialize objects

        mainScript = this;

        //Label

        Globals.balanceText = balanceText;
        // These labels are handed to Globals along with balanceText, so code outside this class
        // can update them.
        Globals.totalWinText = totalWinText;
        Globals.totalBettext = totalBetText;
        Globals.grandbet = 0;
        Globals.grandwin = 0;
        txtplayerid.text = Globals.machine.ToString();

        Exit = false;

        //Set TotalBet.
        Globals.TotalBet = 0;

        //Set TotalWin
        Globals.TotalWin = 0;

        totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);

        Globals.UserMoney = Globals.UserMoney + 0;


        //Enable disable 
        historyButton.gameObject.SetActive(true);
        autoButton.gameObject.SetActive(true);

        //DRAW TIME FETCH
        Globals.GetLastDrawForTime();
        Globals.GetLastDraw();
        //Add Button Listners

        homeButton.onClick.AddListener(delegate { BackToMenu(); });
        infoButton.onClick.AddListener(delegate { OpenInfo(); });
        buyButton.onClick.AddListener(delegate { Play(); });

        //Setup MRP Toggles
        Array.Sort(Globals.GameList, CompareLotteryByMRP);
        // The sort must run before CreateMrpToggles, which creates a toggle only where max_rate
        // differs from the previous entry. With rates 10, 20, 10 unsorted it would make three
        // toggles; sorted to 10, 10, 20 it makes two. Array.Sort is not stable, so games with
        // equal rates may come out in any order.
        CreateMrpToggles(rateTogglePrefab);

        //First Time
        ClearBets();
    }

    /// <summary>
    /// Builds the one visible scratch card for the chosen lottery from the hidden template. Its
    /// sprite, name and MRP are taken from that lottery, and its result label is published through
    /// scratchNumberText.
    /// </summary>
    public void CreateBetButtons(Globals.lottery lottery)
    {
        betButtonPrefab.transform.parent.DestroyChilds(1);

        GameObject temp = Instantiate(betButtonPrefab);
        temp.transform.SetParent(betButtonPrefab.transform.parent, false);
        temp.SetActive(true);

        Scratch tempButton = temp.transform.GetComponentInChildren<Scratch>();

        // Sprites are offset by one from GameList indices, so lotterySprites needs at least
        // GameList.Length + 1 entries.
        tempButton.backImage.sprite = lotterySprites[Globals.CurrentGameNumber + 1];

        // The display name is the ASCII text of lt_name with its first character dropped and
        // trailing spaces and nulls trimmed; the same rule is used for toggles and the result bar.
        tempButton.SubScheme = Encoding.ASCII.GetString(lottery.lt_name).Substring(1).TrimEnd(' ', '\0');

        tempButton.mrpText.text = (lottery.max_rate / Globals.mrpDivisor).ToString();
        scratchNumberText = tempButton.resultText;
        tempButton.resultText.text = "";
    }

    /// <summary>
    /// Rebuilds the sub-scheme toggles for every game whose max_rate equals that of
    /// GameList[currentGameNumber]. It keeps child 0 of the container as the template and names
    /// each toggle after its GameList index so the handler can parse it back.
    /// </summary>
    public void MrpToggleOnValueChanged(Toggle toggle, int currentGameNumber)
    {
        DestroyChilds(subSchemeTogglePrefab.transform.parent, 1);

        lotteryToggles.Clear();

        GameObject temp = null;

        for (int i = 0; i < Globals.GameList.Length; i++)
        {
            if (Globals.GameList[currentGameNumber].max_rate == Globals.GameList[i].max_rate)
            {
                temp = Instantiate(subSchemeTogglePrefab);
                temp.SetActive(true);
                temp.transform.SetParent(subSchemeTogglePrefab.transform.parent, false);
                temp.name = i.ToString();
                temp.transform.Find("Label").GetComponent<Text>().text = Encoding.ASCII.GetString(Globals.GameList[i].lt_name).Substring(1).TrimEnd(' ', '\0');
                temp.transform.Find("MRPText").GetComponent<Text>().text = (Globals.GameList[i].max_rate / Globals.mrpDivisor).ToString();
                temp.transform.Find("Background").GetComponent<Image>().sprite = lotterySprites[i + 1];

                // A copy is needed because every closure made in a for loop shares the single loop
                // variable; without it each handler would see the final value of i.
                int j = i;

                Toggle tempToggle = temp.transform.GetComponent<Toggle>();
                lotteryToggles.Add(tempToggle);
                tempToggle.onValueChanged.RemoveAllListeners();
                tempToggle.onValueChanged.AddListener(delegate (bool isOn)
                {
                    // Ignores turn-off events and re-selection of the game already current, so
                    // KRDB is not queried again for the same game.
                    if (!tempToggle.isOn || Globals.CurrentGameNumber == int.Parse(tempToggle.name))
                        return;

                    // CurrentGameNumber must be set first: ResultBar indexes GameList with it, and
                    // CreateBetButtons uses it to pick the sprite.
                    Globals.CurrentGameNumber = int.Parse(tempToggle.name);
                    KRDB.objKrdb.Get_Payout_Scheme();
                    KRDB.objKrdb.Get_Results(System.DateTime.Now, false);
                    // ResultBar reads Globals.prize and Globals.DrawResultList, so it runs after
                    // the two KRDB requests.
                    ResultBar();
                    CreateBetButtons(Globals.GameList[j]);
                });

            }

        }

        //Player Default subscheme is the 1st item
        subSchemeTogglePrefab.transform.parent.GetChild(1).GetComponent<Toggle>().isOn = true;
    }

    public void CreateMrpToggles(GameObject prefab)
    {
        // Reset to -1 so the first sub-scheme selection can never match the "already current"
        // guard in the sub-scheme handler.
        Globals.CurrentGameNumber = -1;

        DestroyChilds(prefab.transform.parent, 1);
        GameObject temp = null;
        rateToggles.Clear();
        for (int i = 0; i < Globals.GameList.Length; i++)
        {
            // Relies on the sorted GameList: a toggle is made only at the first entry of each run
            // of equal rates.
            if (i == 0 || Globals.GameList[i - 1].max_rate != Globals.GameList[i].max_rate)
            {
                temp = Instantiate(prefab);
                temp.SetActive(true);
                temp.transform.SetParent(prefab.transform.parent, false);
                // Named with the raw max_rate, while the label shows max_rate divided by
                // Globals.mrpDivisor.
                temp.name = Globals.GameList[i].max_rate.ToString();
                temp.transform.GetComponentInChildren<Text>().text = (Globals.GameList[i].max_rate / Globals.mrpDivisor).ToString();

                // j is the index of the first game with this rate. MrpToggleOnValueChanged uses it
                // only to read the rate being matched.
                int j = i;

                Toggle tempToggle = temp.transform.GetComponent<Toggle>();
                tempToggle.onValueChanged.RemoveAllListeners();
                tempToggle.onValueChanged.AddListener(delegate (bool isOn)
                {
                    if (!tempToggle.isOn)
                        return;

                    MrpToggleOnValueChanged(tempToggle, j);
                });

                rateToggles.Add(tempToggle);

                //Default toggle set to on
                if (i == 0)
                    tempToggle.isOn = true;
            }
        }
    }

    /// <summary>
    /// Comparer for Array.Sort in Start, giving ascending max_rate.
    /// </summary>
    static int CompareLotteryByMRP(Globals.lottery x, Globals.lottery y)
    {
        return x.max_rate.CompareTo(y.max_rate);
    }
    /// <summary>
    /// Compares lt_code as ASCII strings with string.CompareTo, which is culture-sensitive rather
    /// than ordinal.
    /// </summary>
    static int CompareLotteryByLtCode(Globals.lottery x, Globals.lottery y)
    {
        return Encoding.ASCII.GetString(x.lt_code).CompareTo(Encoding.ASCII.GetString(y.lt_code));
    }

    /// <summary>
    /// Destroys children from the last index down until only the first keep children remain, so
    /// templates at the front survive. For example, 4 children with keep 1 destroys indices 3, 2
    /// and 1, while keep 0 clears everything. DestroyImmediate is needed because childCount has to
    /// drop inside the loop; deferred Destroy would leave the count unchanged and the loop would
    /// never end.
    /// </summary>
    public static void DestroyChilds(Transform parent, int keep)
    {
        int i = parent.childCount -1;
        while (parent.childCount > keep)
        {
            DestroyImmediate(parent.GetChild(i).gameObject);
            i--;
        }

    }


    /// <summary>
    /// Fills historyElementParent with rows for listHistory indices startHistoryindex through
    /// endHistoryindex - 1, and does nothing unless Globals.boolInteractable is true.
    /// </summary>
    public void LoadHistory(GameObject tempHistory, int startHistoryindex, int endHistoryindex)
    {
        int i;
        double totalamount = 0;
        double totalwinamount = 0;

        if (Globals.boolInteractable)
        {


            totalwinamount = 0;
            totalamount = 0;
            DestroyChilds(historyElementParent.transform, 0);
            // Rows are created from the highest index down and each is moved to sibling 0. With
            // start 0 and end 3 it creates rows 2, 1, 0, which leaves them ordered 0, 1, 2 from
            // the top.
            for (i = endHistoryindex - 1; i > startHistoryindex - 1; i--)
            {
                GameObject instantiatedgame1 = null;

                // A non-zero Globals.isrolling selects the alternate row prefab. Only rows that
                // have a "Rolling" child get the rolling commission filled in further down.
                if (Globals.isrolling == 0)
                {

                    instantiatedgame1 = Instantiate(historyElement);

                }
                else
                {
                    instantiatedgame1 = Instantiate(historyElementRC);
                }
                instantiatedgame1.transform.SetParent(historyElementParent.transform, false);
                // childCount already includes the new row, so the first row gets no offset and
                // each later row is shifted a further 25 units down.
                instantiatedgame1.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, (historyElementParent.transform.childCount - 1) * -25);

                instantiatedgame1.transform.SetSiblingIndex(0);
                instantiatedgame1.SetActive(true);

                // These values are what ScratchResultScript.ShowResults later uses to query and
                // display the results for this row.
                instantiatedgame1.GetComponent<ScratchResultScript>().lt_code = Globals.listHistory[i].lt_code;
                instantiatedgame1.GetComponent<ScratchResultScript>().scratchNumber = Globals.listHistory[i].series[0].ToString().Trim();

                if (i == 0)
                {
                    instantiatedgame1.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;
                }
                else if (i <= Globals.listHistory.Count - 1)
                {
                    int listTimei = Convert.ToInt32(Globals.listHistory[i].play_draw.Replace(":", ""));
                    int listTimeprevious = Convert.ToInt32(Globals.listHistory[i - 1].play_draw.Replace(":", ""));
                    instantiatedgame1.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].open_bal;

                }
                else
                {
                    instantiatedgame1.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";

                }

                if (i == Globals.listHistory.Count - 1)
                {
                    instantiatedgame1.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;
                }
                else if (i >= 0)
                {
                    int listTimei = Convert.ToInt32(Globals.listHistory[i].play_draw.Replace(":", ""));
                    int listTimeFollow = Convert.ToInt32(Globals.listHistory[i + 1].play_draw.Replace(":", ""));
                    instantiatedgame1.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i].close_bal;

                }
                else
                {
                    instantiatedgame1.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";

                }

                instantiatedgame1.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = Globals.listHistory[i].play_draw;
                instantiatedgame1.transform.Find("TransactionID").GetComponentInChildren<Text>().text = Globals.listHistory[i].trans_id;
                instantiatedgame1.transform.Find("Date").GetComponentInChildren<Text>().text = Globals.listHistory[i].date;

                //total bet
                double total_bet = (float.Parse(Globals.listHistory[i].total_bet));

                totalamount = totalamount + total_bet;
                instantiatedgame1.transform.Find("TotalBet").GetComponentInChildren<Text>().text = total_bet.ToString();
                instantiatedgame1.transform.Find("TotalWin").GetComponentInChildren<Text>().text = Globals.listHistory[i].total_win;
                instantiatedgame1.transform.Find("BalanceChange").GetComponentInChildren<Text>().text = Globals.listHistory[i].bal_cr_dr;

                if (instantiatedgame1.transform.Find("Rolling") != null)
                {
                    instantiatedgame1.transform.Find("Rolling").GetComponentInChildren<Text>().text = Globals.listHistory[i].rolling_com;
                }

                // Only rows whose trantype is 128 get a name and result filled in and add to
                // totalwinamount.
                if (Globals.listHistory[i].trantype == 128)
                {
                    instantiatedgame1.transform.Find("Name").GetComponentInChildren<Text>().text = Globals.listHistory[i].lt_name.Trim('\0', ' ').Substring(1);
                    instantiatedgame1.transform.Find("Result").GetComponentInChildren<Text>().text = Globals.listHistory[i].series[0].ToString().Trim();
                    try
                    {
                        // Convert.ToInt32 throws on empty or non-integer text such as "12.5"; the
                        // catch then leaves the running total unchanged.
                        totalwinamount = totalwinamount + Convert.ToInt32(Globals.listHistory[i].total_win);

                    }
                    catch (Exception)
                    {
                        totalwinamount += 0;
                    }


                }

            }
            // The panel is activated before the footer labels are looked up, because
            // GameObject.Find only locates active objects.
            tempHistory.SetActive(true);

            // The footer shows Globals.grandbet and Globals.grandwin.
            GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = Globals.grandbet.ToString();
            GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = Globals.grandwin.ToString();
        }

    }

    /// <summary>
    /// Restores the shared game state in Globals and loads the scene named by
    /// m_gameName[m_gameIndex]. LoadScene takes effect at the next frame, so the statements after
    /// it still run.
    /// </summary>
    public void BackToMenu()
    {
        Globals.m_chipON_OFF = new[] { true, true, true, true, true, true, true, true, true, true };
        Exit = true;
        Globals.DrawTimeArray = null;
        Globals.DrawResultList.Clear();
        Globals.listHistory.Clear();
        Globals.TotalBet = 0;
        Globals.TotalWin = 0;
        Globals.CurrentGameNumber = -1;
        Globals.currentGameLevel = -1;

        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Globals.RestartBroadcastReseiver(false);
        Globals.ecount = 0;
        chipSelected = 0;
    }
    void OpenInfo()
    {
        canvasMain.enabled = false;
        canvasInfo.enabled = true;

        if (Globals.isMobile)
            return;
    }

    /// <summary>
    /// Locks navigation and the rate and sub-scheme toggles before submitting. They are unlocked
    /// again in ClearBets, and SetScratchNumber disables the buy button once a number arrives.
    /// </summary>
    public void Play()
    {
        homeButton.interactable = false;
        historyButton.interactable = false;
        infoButton.interactable = false;
        autoButton.interactable = false;
        
        Client.clientObj.Submit_Data(gameObject);
        ScratchCompleted = false;
        EnableDisableControls(false);
    }

    public void SetTranText(int tran)
    {
        txttranid.text = "Tran Id: " + tran.ToString();
    }

    /// <summary>
    /// Redraws the prize bar for GameList[CurrentGameNumber], which must not be -1 here. Each prize
    /// row is inserted at sibling 1, just after the template, so rows end up in reverse order of
    /// Globals.prize.
    /// </summary>
    public void ResultBar()
    {
        DestroyChilds(resultPrefab.transform.parent, 1);

        resultMrpText.text = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_name).Substring(1).TrimEnd(' ', '\0');

        for (int i = 0; i < Globals.prize.Count; i++)
        {
            GameObject temp = Instantiate(resultPrefab);
            temp.transform.SetParent(resultPrefab.transform.parent, false);
            temp.SetActive(true);
            temp.transform.SetSiblingIndex(1);

            Text WinText = temp.transform.GetChild(0).GetComponentInChildren<Text>();
            Globals.krdb_win_struct_detail p = Globals.prize[i];

            WinText.text = p.win_amt.ToString();

            for (int j = 0; j < Globals.DrawResultList.Count; j++)
            {
                // prize_no bytes are read as short on both sides. Each matching draw result gets
                // its own reel cloned from the row's reel template.
                if (Client.ByteArrayToStructure<short>(Globals.prize[i].prize_no) == Client.ByteArrayToStructure<short>(Globals.DrawResultList[j].prize_no))
                {
                    GameObject tempReel = Instantiate(temp.transform.GetChild(1).GetChild(0).gameObject);
                    tempReel.transform.SetParent(temp.transform.GetChild(1).GetChild(0).parent, false);
                    
                    tempReel.SetActive(true);
                    tempReel.transform.SetSiblingIndex(1);
                    tempReel.transform.GetChild(0).GetComponentInChildren<Text>().text = Encoding.ASCII.GetString(Globals.DrawResultList[j].t_no).TrimStart();
                }
            }
            // The reel template is removed only after all clones have been made from it. Destroy
            // is deferred to the end of the frame.
            Destroy(temp.transform.GetChild(1).GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Requires scratchNumberText, which is set once CreateBetButtons has run.
    /// </summary>
    public void SetScratchNumber(string number)
    {
        buyButton.interactable = false;
        scratchNumberText.text = number;
    }


    /// <summary>
    /// Resets the round: TotalBet becomes the scratch MRP and TotalWin becomes 0.
    /// </summary>
    public void ClearBets()
    {
        Globals.TotalBet = Globals.scratchMrp;
        Globals.TotalWin = 0;

        totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);

        // Controls come back only when an AutoSpinControler instance exists and its spin count is
        // 0, and info and history also need its flag to be false. Without an instance the buttons
        // keep their current state.
        if (AutoSpinControler.thisObj != null)
        {
            if (AutoSpinControler.thisObj.spin == 0)
            {
                EnableDisableControls(true);
                autoButton.interactable = true;
                if (!AutoSpinControler.thisObj.flag)
                {
                    infoButton.interactable = historyButton.interactable = true;
                }
                homeButton.interactable = true;
            }
        }

        if (AutoSpinControler.thisObj != null)
        {
            AutoSpinControler.thisObj.loop = false;
        }
    }

    /// <summary>
    /// Enables or disables every rate toggle and sub-scheme toggle together.
    /// </summary>
    void EnableDisableControls(bool flag)
    {
        foreach (Toggle rateToggle in rateToggles)
        {
            rateToggle.interactable = flag;
        }

        foreach (Toggle lotteryToggle in lotteryToggles)
        {
            lotteryToggle.interactable = flag;
        }
    }
}
