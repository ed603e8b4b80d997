/*
 * Manages the paged bet-history window for whichever game is current. Start binds
 * loadHistoryFunction to the current game's LoadHistory using the first character of lt_type.
 * OpenHistory picks the spin or timer heading, hides the auto-play controls on mobile, shows the
 * history view and jumps to the last page through endpg. prevpg, nextpg, homepg and endpg move the
 * window from startHistoryindex up to endHistoryindex over Globals.listHistory. Each one first
 * clears the rendered rows with DestoyAllRows and then asks the bound loader to fill the new
 * range. CloseButtonClick resets the range and restores the game's main view.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class History : MonoBehaviour
{
    public GameObject objHistory;
    public GameObject M_timerHisBack;
    public GameObject m_spinHisBack;

    /// <summary>
    /// Page number shown in page as pageno/totalpg. OpenHistory sets totalpg, endpg and homepg set
    /// pageno outright, and prevpg and nextpg step it by one.
    /// </summary>
    private int pageno;
    private int totalpg;
    public LoadHistory loadHistoryFunction;
    public static History m_history;
    /// <summary>
    /// Bounds of the listHistory slice currently shown, with the end never above Count. Both are 0
    /// when no page has been loaded, which is what lets endpg run right after OpenHistory or
    /// CloseButtonClick.
    /// </summary>
    public int startHistoryindex;
    public int endHistoryindex;
    /// <summary>
    /// Records per page. It must be positive, because OpenHistory and endpg divide by it and take
    /// remainders by it.
    /// </summary>
    public int recordesOn1Page;
    public Text page;
    public GameObject m_auto;
    public GameObject[] m_ABGameObjArray;
    public GameObject[] m_baccartObjArray;
    public GameObject[] m_diceObjArray;
    public GameObject[] m_rouletteObjs;
    public Text m_rouletttxt;
    public Image[] m_autoFrameImgArr;
    public Text[] m_autoFrameTxtArr;
    /// <summary>
    /// Signature each game's loader must match: the history root object plus the start and end
    /// indices of the slice of Globals.listHistory to render.
    /// </summary>
    public delegate void LoadHistory(GameObject tempHistory, int startHistoryindex, int endHistoryindex);








    // Use this for initialization
    public void Start()
    {
        // Publishes this instance through m_history before the loader is bound.
        m_history = this;
        // Only the first character of lt_type picks the loader, and each target method is taken
        // from that game's static instance, so that instance must be non-null when Start runs. Any
        // character not listed leaves loadHistoryFunction null.
        switch (System.Text.Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type)[0])
        {
            case 'K':
                loadHistoryFunction = new LoadHistory(KenoMainScript.mainScript.LoadHistory);
                break;
            case 'E':
                loadHistoryFunction = new LoadHistory(DoubleMainSCript.objDoubleMainSCript.LoadHistory);
                break;
            case 'R':
                loadHistoryFunction = new LoadHistory(TopLeftCamera.topLeftCameraObject.LoadHistory);
                break;
            case 'I':
                loadHistoryFunction = new LoadHistory(ThreeDiceMainScript.mainScript.LoadHistory);
                break;
            case 'C':
                loadHistoryFunction = new LoadHistory(TripleMainScript.mainScript.LoadHistory);
                break;
            case 'B':
                loadHistoryFunction = new LoadHistory(STMainScript.mainScript.LoadHistory);
                break;
            case 'N':
                loadHistoryFunction = new LoadHistory(ABMainScript.mainScriptObj.LoadHistory);
                break;
            case 'T':
                loadHistoryFunction = new LoadHistory(BaccaratMainScript.mainScript.LoadHistory);
                break;
            case 'P':
                loadHistoryFunction = new LoadHistory(TrippleJPMainScript.mainScript.LoadHistory);
                break;
            case 'O':
                loadHistoryFunction = new LoadHistory(SingleJPMainScript.mainScript.LoadHistory);
                break;
            case 'D':
                loadHistoryFunction = new LoadHistory(DerbyMainScript.mainScript.LoadHistory);
                break;
            case 'M':
                loadHistoryFunction = new LoadHistory(MatkaMainScript.mainScript.LoadHistory);
                break;
            case 'X':
                loadHistoryFunction = new LoadHistory(ScratchMainScript.mainScript.LoadHistory);
                break;

        }

    }
    public void CloseButtonClick()
    {
        // In the ARoulette scene, closing the window re-enables the top middle camera.
        if ("ARoulette" == SceneManager.GetActiveScene().name)
        {
            CameraScript.cameraScriptObj.objTopMiddleCamera.GetComponent<Camera>().enabled = true;
        }
        // Clearing both indices lets the next OpenHistory reach endpg with endHistoryindex <
        // Count, so it loads the last page again.
        startHistoryindex = 0;
        endHistoryindex = 0;

        // The checks below use Contains on the whole lt_type string rather than only its first
        // character as Start does, so one string can satisfy several branches.
        string l_GameType = System.Text.Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
        // On mobile this restores the auto-play image and its frame images and texts, which
        // OpenHistory hid.
        if (Globals.isMobile)
        {
            if (m_auto != null)
            {
                m_auto.GetComponent<Image>().enabled = true;
            }

            if (m_autoFrameImgArr != null)
            {
                foreach (var img in m_autoFrameImgArr)
                {
                    img.enabled = true;
                }
            }

            if (m_autoFrameTxtArr != null)
            {
                foreach (var txt in m_autoFrameTxtArr)
                {
                    txt.enabled = true;
                }
            }
        }

        // The P branch closes its own history canvas and info window, then falls through to the
        // checks below.
        if (l_GameType.Contains("P"))
        {
            TrippleJPMainScript.mainScript.historyCanvas.GetComponent<Canvas>().enabled = false;

            TrippleJPMainScript.mainScript.InfoWindowPrefab.SetActive(false);
            TrippleJPMainScript.mainScript.HistoryClose();
        }

        // E returns early, so objHistory and the other games' canvases are left untouched for it.
        if (l_GameType.Contains("E"))
        {
            DoubleMainSCript.objDoubleMainSCript.historyCanvas.GetComponent<Canvas>().enabled = false;
            DoubleMainSCript.objDoubleMainSCript.HistoryClose();
            return;
        }
        if (l_GameType.Contains("C"))
        {

            // Within C, an O or B in the string closes only that game's info window. Only the
            // plain C case also calls HistoryClose.
            if (l_GameType.Contains("O"))
            {
                SingleJPMainScript.mainScript.InfoWindowPrefab.SetActive(false);
            }
            else if (l_GameType.Contains("B"))
            {
                STMainScript.mainScript.InfoWindowPrefab.SetActive(false);
            }
            else
            {
                TripleMainScript.mainScript.InfoWindowPrefab.SetActive(false);
                TripleMainScript.mainScript.HistoryClose();
            }
        }
        else if (l_GameType.Contains("M"))
        {
            // Matka uses its own history canvas instead of objHistory, so closing swaps back to
            // canvasMain, mirroring OpenHistory.
            MatkaMainScript.mainScript.canvasHistory.enabled = false;
            MatkaMainScript.mainScript.canvasMain.enabled = true;
            if (Globals.isMobile)
            {
                MatkaMainScript.SetPlaymodeCanvas(true);
            }
        }
        else
        {
            // Every other type hides objHistory. T and N also re-enable the main canvas that
            // OpenHistory turned off.
            objHistory.SetActive(false);

            if (l_GameType.Contains("T"))
                BaccaratMainScript.mainScript.canvasMain.enabled = true;
            if (l_GameType.Contains("N"))
                ABMainScript.mainScriptObj.canvasmain.enabled = true;
        }

    }

    public void OpenHistory()
    {
        // Resetting the range here makes the endpg call at the end load the last page.
        startHistoryindex = 0;
        endHistoryindex = 0;
        string l_dr_type = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        string l_lt_type = System.Text.Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);

        // Heading step: a dr_type containing F selects the timer background, otherwise the spin
        // background. This runs even when the history is empty or boolInteractable is false.
        if (m_spinHisBack != null || M_timerHisBack != null)
        {
            if (l_dr_type.Contains("F"))
            {
                if (l_lt_type.Contains("R"))
                {
                    // On mobile with non-American roulette, only the shared label text changes and
                    // a click sound plays; the two backgrounds are left as they are.
                    if (Globals.isMobile && !Globals.isAmericanRoullete)
                    {
                        if (m_rouletttxt != null)
                            m_rouletttxt.text = "Roulette Timer History";
                        ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
                    }
                    else
                    {
                        m_spinHisBack.SetActive(false);
                        M_timerHisBack.SetActive(true);
                    }
                }
                else if (l_lt_type.Contains("O"))
                {
                    // Single-jackpot types relabel the first child Text of the background before
                    // showing it.
                    M_timerHisBack.transform.GetChild(0).GetComponent<Text>().text = "Single Jackpot Timer History";
                    m_spinHisBack.SetActive(false);
                    M_timerHisBack.SetActive(true);
                }
                else
                {
                    m_spinHisBack.SetActive(false);
                    M_timerHisBack.SetActive(true);
                }
            }
            else
            {
                if (l_lt_type.Contains("R"))
                {
                    if (Globals.isMobile && !Globals.isAmericanRoullete)
                    {
                        if (m_rouletttxt != null)
                            m_rouletttxt.text = "Roulette Spin History";
                        ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
                    }
                    else
                    {
                        m_spinHisBack.SetActive(true);
                        M_timerHisBack.SetActive(false);
                    }

                }
                else if (l_lt_type.Contains("O"))
                {
                    m_spinHisBack.transform.GetChild(0).GetComponent<Text>().text = "Single Jackpot Spin History";
                    m_spinHisBack.SetActive(true);
                    M_timerHisBack.SetActive(false);
                }
                else
                {
                    m_spinHisBack.SetActive(true);
                    M_timerHisBack.SetActive(false);
                }
            }
        }

        // Nothing below runs unless Globals.boolInteractable is set, and an empty history only
        // shows a message.
        if (Globals.boolInteractable)
        {
            if (Globals.listHistory.Count > 0)
            {
                // The page count rounds up. With 10 per page, 23 records give 23/10 = 2 with
                // remainder 3, so 3 pages; 20 records give exactly 2.
                totalpg = pageno = Globals.listHistory.Count / recordesOn1Page;

                if (Globals.listHistory.Count % recordesOn1Page != 0)
                {
                    pageno++;
                    totalpg++;
                }
                // Hides the auto-play controls while history is open; CloseButtonClick turns them
                // back on.
                if (Globals.isMobile)
                {
                    if (m_auto != null)
                    {
                        m_auto.GetComponent<Image>().enabled = false;
                    }

                    if (m_autoFrameImgArr != null)
                    {
                        foreach (var img in m_autoFrameImgArr)
                        {
                            img.enabled = false;
                        }
                    }

                    if (m_autoFrameTxtArr != null)
                    {
                        foreach (var txt in m_autoFrameTxtArr)
                        {
                            txt.enabled = false;
                        }
                    }
                }
                // Matka swaps its own canvases instead of activating objHistory.
                if (l_lt_type.Contains("M"))
                {
                    MatkaMainScript.mainScript.canvasHistory.enabled = true;
                    MatkaMainScript.mainScript.canvasMain.enabled = false;
                    if (Globals.isMobile)
                    {
                        MatkaMainScript.SetPlaymodeCanvas(false);
                    }
                }
                else if (!objHistory.activeSelf)
                {                
                    objHistory.SetActive(true);
                }
                // T and N hide their main canvas behind the history view.
                if (l_lt_type.Contains("T"))
                    BaccaratMainScript.mainScript.canvasMain.enabled = false;
                if (l_lt_type.Contains("N"))
                    ABMainScript.mainScriptObj.canvasmain.enabled = false;
                // C, P and E choose one of four row-background templates. isrolling 0 picks the
                // plain style and any other value the RC style, each in a desktop or Mob variant.
                // All other types only switch between HeadingPanel and HeadingPanelRC.
                if ((l_lt_type.Contains("C")) || (l_lt_type.Contains("P")) || (l_lt_type.Contains("E")))

                {

                    if (Globals.isrolling == 0)
                    {
                        if (!Globals.isMobile)
                        {
                            objHistory.transform.Find("Panel").gameObject.SetActive(true);
                            objHistory.transform.Find("Scrollbar").gameObject.SetActive(true);
                            if (objHistory.transform.Find("Panel").gameObject.activeSelf)
                            {
                                objHistory.transform.Find("HistoryElementBG").gameObject.SetActive(true);
                                objHistory.transform.Find("HistoryElementRCBG").gameObject.SetActive(false);
                                objHistory.transform.Find("HistoryElementMobBG").gameObject.SetActive(false);
                                objHistory.transform.Find("HistoryElementRCMobBG").gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            objHistory.transform.Find("Panel").gameObject.SetActive(true);
                            objHistory.transform.Find("Scrollbar").gameObject.SetActive(true);
                            if (objHistory.transform.Find("Panel").gameObject.activeSelf)
                            {
                                objHistory.transform.Find("HistoryElementBG").gameObject.SetActive(false);
                                objHistory.transform.Find("HistoryElementRCBG").gameObject.SetActive(false);
                                objHistory.transform.Find("HistoryElementMobBG").gameObject.SetActive(true);
                                objHistory.transform.Find("HistoryElementRCMobBG").gameObject.SetActive(false);
                            }
                        }
                    }
                    else
                    {
                        if (!Globals.isMobile)
                        {
                            objHistory.transform.Find("Panel").gameObject.SetActive(true);
                            objHistory.transform.Find("Scrollbar").gameObject.SetActive(true);
                            if (objHistory.transform.Find("Panel").gameObject.activeSelf)
                            {
                                objHistory.transform.Find("HistoryElementRCBG").gameObject.SetActive(true);
                                objHistory.transform.Find("HistoryElementBG").gameObject.SetActive(false);
                                objHistory.transform.Find("HistoryElementMobBG").gameObject.SetActive(false);
                                objHistory.transform.Find("HistoryElementRCMobBG").gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            objHistory.transform.Find("Panel").gameObject.SetActive(true);
                            objHistory.transform.Find("Scrollbar").gameObject.SetActive(true);
                            if (objHistory.transform.Find("Panel").gameObject.activeSelf)
                            {
                                objHistory.transform.Find("HistoryElementRCBG").gameObject.SetActive(false);
                                objHistory.transform.Find("HistoryElementBG").gameObject.SetActive(false);
                                objHistory.transform.Find("HistoryElementMobBG").gameObject.SetActive(false);
                                objHistory.transform.Find("HistoryElementRCMobBG").gameObject.SetActive(true);
                            }
                        }
                    }
                }
                else
                {
                    if (Globals.isrolling == 0)
                    {
                        objHistory.transform.Find("Back").Find("HeadingPanel").gameObject.SetActive(true);
                        objHistory.transform.Find("Back").Find("HeadingPanelRC").gameObject.SetActive(false);
                    }
                    else
                    {
                        objHistory.transform.Find("Back").Find("HeadingPanel").gameObject.SetActive(false);
                        objHistory.transform.Find("Back").Find("HeadingPanelRC").gameObject.SetActive(true);
                    }
                }
                // The window opens on the last page; endpg sets pageno to totalpg and draws the
                // rows.
                this.endpg();
            }
            else
            {
                MessageBox.Show("No History ");
            }
        }
    }


    /// <summary>
    /// Removes only the rendered row clones under parent and leaves every other child in place. For
    /// C, P and E on mobile it matches HistoryElementMob, HistoryElementRCMob and HistoryElement
    /// clones; every other case matches HistoryElement and HistoryElementRC clones. Unity's Destroy
    /// takes effect after the current update, so destroying children while enumerating them does
    /// not disturb the loop.
    /// </summary>
    public static void DestoyAllRows(Transform parent)
    {
        foreach (Transform child in parent)
        {
            string _gameType = System.Text.Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
            if ((_gameType.Contains("C")) || (_gameType.Contains("P")) || (_gameType.Contains("E")))
            {
                if (Globals.isMobile)
                {
                    if (child.gameObject.name == "HistoryElementMob(Clone)" || child.gameObject.name == "HistoryElementRCMob(Clone)" || child.gameObject.name == "HistoryElement(Clone)")
                    {
                        Destroy(child.gameObject);
                    }
                }
                else
                {
                    if (child.gameObject.name == "HistoryElement(Clone)" || child.gameObject.name == "HistoryElementRC(Clone)")
                    {
                        Destroy(child.gameObject);
                    }
                }
            }
            else
            {
                if (child.gameObject.name == "HistoryElement(Clone)" || child.gameObject.name == "HistoryElementRC(Clone)")
                {
                    Destroy(child.gameObject);
                }
            }
        }
    }

    public void prevpg()
    {
        // A start of 0 means the first page is already shown.
        if (startHistoryindex == 0)
        {
              MessageBox.Show("No Record");
        }
        else
        {
            string l_lt_type = System.Text.Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
            if ((l_lt_type.Contains("C")) || (l_lt_type.Contains("P")) || (l_lt_type.Contains("E")))
            {
                if (!Globals.isMobile)
                {
                    // The row container path depends on type. C, P and E rows sit under Panel,
                    // using PanelHistoryListMob on mobile; other types use
                    // Back/Panel/PanelHistoryList. The same choice repeats in each paging method.
                    DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryList").transform);
                }
                else
                {
                    DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryListMob").transform);
                }
            }
            else
            {
                DestoyAllRows(objHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform);
            }
            // With 10 per page, a start of 20 becomes the range 10 to 20. A start below 10 clamps
            // to 0, and the end takes the old start.
            if (startHistoryindex - recordesOn1Page < 0)
            {
                endHistoryindex = startHistoryindex;
                startHistoryindex = 0;
            }
            else
            {
                startHistoryindex -= recordesOn1Page;
                endHistoryindex = startHistoryindex + recordesOn1Page;
            }
            pageno--;
            this.page.text = pageno.ToString() + "/" + totalpg.ToString();
            loadHistoryFunction(objHistory, this.startHistoryindex, this.endHistoryindex);
        }
    }
    public void nextpg()
    {
        // An end equal to Count means the last page is already shown.
        if (this.endHistoryindex == Globals.listHistory.Count)
        {
              MessageBox.Show("No Record");
        }
        else
        {
            string l_lt_type = System.Text.Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
            if ((l_lt_type.Contains("C")) || (l_lt_type.Contains("P")) || (l_lt_type.Contains("E")))
            {
                if (!Globals.isMobile)
                {
                    DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryList").transform);
                }
                else
                {
                    DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryListMob").transform);
                }
            }
            else
            {
                DestoyAllRows(objHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform);
            }
            // When all records fit on one page, the only page runs from 0 to Count. Otherwise the
            // next slice starts where the last one ended and is clipped to Count: with 23 records
            // and end 20, it becomes 20 to 23.
            if (Globals.listHistory.Count < recordesOn1Page)
            {
                this.startHistoryindex = 0;
                this.endHistoryindex = Globals.listHistory.Count;
            }
            else
            {
                this.startHistoryindex = endHistoryindex;
                this.endHistoryindex = this.startHistoryindex + recordesOn1Page;
                if (this.endHistoryindex > Globals.listHistory.Count)
                {
                    this.endHistoryindex = Globals.listHistory.Count;
                }

            }

            pageno++;
            this.page.text = pageno.ToString() + "/" + totalpg.ToString();
            loadHistoryFunction(objHistory, this.startHistoryindex, this.endHistoryindex);
        }
    }
    public void homepg()
    {
        // This needs records and a start other than 0, so on the first page it only shows a
        // message.
        if (Globals.listHistory.Count > 0 && this.startHistoryindex != 0)
        {

            string l_lt_type = System.Text.Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
            if ((l_lt_type.Contains("C")) || (l_lt_type.Contains("P")) || (l_lt_type.Contains("E")))
            {
                if (!Globals.isMobile)
                {
                    DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryList").transform);
                }
                else
                {
                    DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryListMob").transform);
                }
            }
            else
            {
                DestoyAllRows(objHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform);
            }
            this.startHistoryindex = 0;
            // The first page ends at Count when everything fits on one page, otherwise at
            // recordesOn1Page.
            if (Globals.listHistory.Count <= recordesOn1Page)
            {
                this.endHistoryindex = Globals.listHistory.Count;
            }
            else
            {
                this.endHistoryindex = startHistoryindex + recordesOn1Page;
            }
            pageno = 1;
            this.page.text = pageno.ToString() + "/" + totalpg.ToString();

            loadHistoryFunction(objHistory, this.startHistoryindex, this.endHistoryindex);
        }
        else
        {
            MessageBox.Show("No Record");
        }
    }
    public void endpg()
    {
        string l_lt_type = "";
        // This proceeds only while endHistoryindex < Count, so it warns when the last page is
        // already shown.
        if (Globals.listHistory.Count > 0 && this.endHistoryindex < Globals.listHistory.Count)
        {
            l_lt_type = System.Text.Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
            if ((l_lt_type.Contains("C")) || (l_lt_type.Contains("P")) || (l_lt_type.Contains("E")))
            {
                if (!Globals.isMobile)
                {
                    DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryList").transform);
                }
                else
                {
                    DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryListMob").transform);
                }
            }
            else
            {
                DestoyAllRows(objHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform);
            }
            // With 10 per page, 8 records give the range 0 to 8.
            if (Globals.listHistory.Count <= recordesOn1Page)
            {
                this.startHistoryindex = 0;
                this.endHistoryindex = Globals.listHistory.Count;
            }
            else
            {
                // The last page holds the remainder. With 10 per page, 23 records give 20 to 23,
                // and 20 records give 10 to 20.
                if (Globals.listHistory.Count % recordesOn1Page != 0)
                {
                    this.startHistoryindex = Globals.listHistory.Count - Globals.listHistory.Count % recordesOn1Page;
                    this.endHistoryindex = this.startHistoryindex + Globals.listHistory.Count % recordesOn1Page;

                }
                else
                {
                    this.startHistoryindex = Globals.listHistory.Count - recordesOn1Page;
                    this.endHistoryindex = this.startHistoryindex + recordesOn1Page;

                }

            }
            pageno = totalpg;
            this.page.text = pageno.ToString() + "/" + totalpg.ToString();
            // Matka's loader is deferred through LoadHistoryRoutine. OpenHistory switches Matka's
            // canvases just before it calls endpg.
            if (l_lt_type.Contains("M"))
            {
                this.StartCoroutine(LoadHistoryRoutine(objHistory, this.startHistoryindex, this.endHistoryindex));
            }
            else
                 loadHistoryFunction(objHistory, this.startHistoryindex, this.endHistoryindex);
        }
        else
        {
             MessageBox.Show("No Record");
        }

    }

    /// <summary>
    /// Waits until the current frame has finished rendering, then calls the bound loader with the
    /// range passed in at start rather than the current field values.
    /// </summary>
    IEnumerator LoadHistoryRoutine(GameObject objHistory, int startHistoryindex, int endHistoryindex)
    {
        yield return new WaitForEndOfFrame();
        loadHistoryFunction(objHistory, startHistoryindex, endHistoryindex);
    }
}
