/*
 * Builds a row of game tabs from the server menu list. When a tab is chosen, it closes whichever
 * game is running, prepares the shared Globals state for the new game and loads that game's scene.
 * Other code reaches the instance through static Action delegates, which OnEnable binds to
 * onoffTab, addGame, swtichGame and GetGameMenu. GetGameMenu adds a tab through addGame for each
 * recognised menu name and then opens tab 1, while clicks and GameSwtichOnKeyboard calls go
 * through swtichGame to GameOpen. GameOpen fills the code lists, LevelValuesInitFunc then sets
 * button values and requests data, and CreateDrawTimeArray copies draw times before the scene load
 * starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

// Loads the correct scene for each game when a tab is clicked

public class GameSwtichOnTab : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the instance that woke most recently.
    /// </summary>
    public static GameSwtichOnTab _gameSwtichOnTab;
    /// <summary>
    /// These static hooks are bound to this instance's methods in OnEnable and unbound in
    /// OnDisable; while no instance is enabled they hold no handler.
    /// </summary>
    public static Action<bool> OnOffTabs;
    public static Action<string, string, string> GameTabAdd;
    public static Action<int> GameSwtichOnKeyboard;
    public static Action OnGetGameMenu;
    /// <summary>
    /// 1-based index of the open tab; -5 means no tab has been opened yet, which both GetGameMenu
    /// and swtichGame test.
    /// </summary>
    public static int ActiveGameTab;
    /// <summary>
    /// Number of tabs created by addGame; each new tab takes the incremented value as its 1-based
    /// index. Being static, it keeps its value when the instance is replaced.
    /// </summary>
    public static int GameCount;

    /// <summary>
    /// Tab descriptors in creation order, kept parallel to tabImages so that index - 1 addresses
    /// the same tab in both.
    /// </summary>
    [SerializeField]
    private List<Tab> Listtab = new List<Tab>();
    public Sprite OnTabImage, OffTabImage;
    [SerializeField]
    private List<GameObject> tabImages;
    [SerializeField]
    private GameObject HorizontalLine, Tab, LoadingScreen;
    /// <summary>
    /// Scene names set in the Inspector; GetGameMenu and FourGetDataFill choose among them by menu
    /// name.
    /// </summary>
    [SerializeField]
    private string strLevelSingleTargetjp, strLevelDoubleJP, strLevelTrippleJP,
                   strLevelMatka, strLevel4Digit, strLevelPick3, strLevelDoubleDigit,
                   strTriple, strHeatskill4d, strJoker, strDot,
                   strFour_Digit, strFour_Digit_Screen3;
    /// <summary>
    /// Menu name found in GameOpen and passed to LevelValuesInitFunc; it stays empty if no menu
    /// item matched.
    /// </summary>
    string menuname = "";


    /// <summary>
    /// Filled by FourGetDataFill with three scene entries for the "Skill11 4D" menu.
    /// </summary>
    [SerializeField]
    public List<ScneInfo> _sceneinfo=new List<ScneInfo>();

    public InputField oldPassword;
    public InputField NewPassword;
    public Canvas ResetPasswordCanvas;
    bool IsresetcanvasOpen = false;
    [SerializeField]
    private GameObject resetButton, Gamequit;
    /// <summary>
    /// Found in Start on the object named Connectivity; GameOpen calls Get_Games through it, while
    /// LevelValuesInitFunc uses KRDB.objKrdb.
    /// </summary>
    KRDB krdb;
    /// <summary>
    /// Hides the reset and quit buttons until GetGameMenu has built the tabs, replaces the
    /// Inspector list of tab images with an empty one, and marks no tab as open.
    /// </summary>
    private void Awake()
    {
        _gameSwtichOnTab = this;
        IsresetcanvasOpen = false;
        resetButton.SetActive(false);
        Gamequit.SetActive(false);
        tabImages = new List<GameObject>();
        ActiveGameTab = -5;
    }
    void Start()
    {
        krdb = GameObject.Find("Connectivity").GetComponent<KRDB>();
    }
    /// <summary>
    /// Binding here and unbinding in OnDisable keeps the static delegates from calling into a
    /// disabled or destroyed instance.
    /// </summary>
    private void OnEnable()
    {        
        LoadingScreen.SetActive(false);
        OnOffTabs += onoffTab;
        GameTabAdd += addGame;      
        GameSwtichOnKeyboard += swtichGame;
        OnGetGameMenu += GetGameMenu;        
    }

    private void OnDisable()
    {        
        OnOffTabs -= onoffTab;
        GameTabAdd -= addGame;
        GameSwtichOnKeyboard -= swtichGame;
        OnGetGameMenu -= GetGameMenu;
    }

    public void GetGameMenu()
    {
        // The tab bar is built once per login: once a tab has been opened, a later visit to the login scene keeps it.
        if (ActiveGameTab != -5)
            return;
        // Menu names that none of the branches below match get no tab, and tabs are numbered in
        // the order addGame is reached.
        for (int i = 0; i < Globals.MenuItems.Count; i++)
        {
            // Only the first entry of each menu's item list supplies the code; an empty menu
            // gets no tab.
            if (Globals.MenuItems[i].menuitems.Count == 0)
                continue;
            // The code arrives as bytes; it is decoded as UTF-8 and trimmed before being stored in
            // the tab.
            string LTcode = System.Text.Encoding.UTF8.GetString(Globals.MenuItems[i].menuitems[0].lt_code).Trim();            
            string menuName = Globals.MenuItems[i].menu_name.Trim();
            print(menuName + "    lt   " + LTcode);

            if (menuName == "Skill11 G")
            {
                GameTabAdd(strLevelDoubleJP, LTcode, menuName);
            }
            else if (menuName == "Skill11 4D")
            {

                GameTabAdd(strLevel4Digit, LTcode, menuName);
                // This menu also records its three screens in _sceneinfo.
                FourGetDataFill(LTcode, menuName);
            }
            else if (menuName == "Skill11 SPOT 3")
            {

                GameTabAdd(strLevelPick3, LTcode, menuName);
            }
            else if (menuName == "Skill11 H")
            {
                GameTabAdd(strHeatskill4d, LTcode, menuName);
            }
            else if (menuName == "SKILL CARD")
            {
               
                GameTabAdd(strJoker, LTcode, menuName);
            }
            else if (menuName == "SKILL DOT")
            {
                
                GameTabAdd(strDot, LTcode, menuName);
            }
        }

        if (Globals.MenuItems.Count>0)
        {
            // Opens the first tab created above, which highlights it and loads its scene; after
            // that, the reset and quit buttons are shown.
            swtichGame(1);
            Client.clientObj.Msg_Req();
            resetButton.SetActive(true);
            Gamequit.SetActive(true);
        }
        else
        {

            MessageBox.Show("Game Menu Is Not Showing");
        }
        
    }

    /// <summary>
    /// Shows or hides every tab together with the reset and quit buttons; before any tab exists it
    /// does nothing, so the buttons keep their state.
    /// </summary>
    void onoffTab(bool _b)
    {
        if (tabImages.Count <= 0)
            return;
        foreach (GameObject go in tabImages)
        {
            go.SetActive(_b);
        }
        resetButton.SetActive(_b);
        Gamequit.SetActive(_b);
    }

    /// <summary>
    /// Creates a hidden tab button under HorizontalLine and records its descriptor; onoffTab(true)
    /// makes it visible.
    /// </summary>
    public void addGame(string _sceneName, string _ltCode, string _name)
    {
        // Tab is a struct, so Contains compares field values: a second call with the same scene,
        // code and name adds nothing.
        if (Listtab.Contains(new Tab(_sceneName, _ltCode, _name)))
            return;
        GameObject tab = Instantiate(Tab);
        int index = 0;
        tab.SetActive(false);
        // Passing false keeps the prefab's local layout instead of preserving its world position
        // under the new parent.
        tab.transform.SetParent(HorizontalLine.transform, false);
        tabImages.Add(tab);
        tab.name = _name;
        // The label is taken from the prefab's second child.
        tab.transform.GetChild(1).GetComponent<TMP_Text>().text = _name;
        GameCount = GameCount + 1;
        // The lambda captures this local copy, not GameCount, so each button keeps its own number;
        // the third tab created calls swtichGame(3) even after more tabs are added.
        index = GameCount;
        tab.GetComponent<Button>().onClick.AddListener(() => {
            swtichGame(index);
        });
        Listtab.Add(new Tab(_sceneName, _ltCode, _name));
    }

    /// <summary>
    /// The index is 1-based. Selecting the open tab again only shows a message; otherwise the old
    /// tab is dimmed, the new one highlighted, and its scene opened through GameOpen.
    /// </summary>
    void swtichGame(int index)
    {
        if (index == ActiveGameTab)
        {
            MessageBox.Show(" PAGE ALREADY OPEN ");
            return;
        }
        // With -5 there is no previous tab to dim, and -5 - 1 would not be a valid index.
        if (ActiveGameTab == -5)
        {
            tabImages[index - 1].GetComponent<Image>().sprite = OnTabImage;
        }
        else
        {
            tabImages[ActiveGameTab - 1].GetComponent<Image>().sprite = OffTabImage;
            tabImages[index - 1].GetComponent<Image>().sprite = OnTabImage;
        }
        ActiveGameTab = index;
        var swtichGame = Listtab[index - 1];
        GameOpen(swtichGame.SceneName, swtichGame.LtCode, swtichGame.Name);
    }

    /// <summary>
    /// Clearing PasswordResetSucessfuly here stops an earlier success from closing the canvas at
    /// once in Update.
    /// </summary>
    public void OpenresetPasswordCanvas()
    {
            ResetPasswordCanvas.enabled = true;
            oldPassword.text = "";
            NewPassword.text = "";           
            Globals.PasswordResetSucessfuly = false;
            Globals.IsReserPasswardCanvasChek = true;
    }

    /// <summary>
    /// Application.Quit has no effect in the Editor, so the log line is the only visible sign
    /// there.
    /// </summary>
    public void AppQuit()
    {
        Application.Quit();
        print("QuitGAme");
    }

    /// <summary>
    /// Sends both fields through Client; the canvas stays open until Update sees the success flag
    /// or the user cancels.
    /// </summary>
    public void ResetPassword()
    {
        Client.clientObj.Resetpassword(oldPassword.text, NewPassword.text);
        Globals.IsReserPasswardCanvasChek = false;
    }

    public void ResetPwdCancle()
    {
        ResetPasswordCanvas.enabled = false;
    }

    private void Update()
    {
        // Polls the success flag each frame while the canvas is shown; on success it reports once
        // and closes the canvas, which ends the checks.
        if(ResetPasswordCanvas.enabled && Globals.PasswordResetSucessfuly)
        {
            MessageBox.Show("Password  Reset Sucessfuly");
            ResetPasswordCanvas.enabled = false;
            Globals.IsReserPasswardCanvasChek = false;
        }
    }

    /// <summary>
    /// Shows a message and finishes after one frame; GameOpen does not wait for it.
    /// </summary>
    IEnumerator LoadingScreenMethod()
    {
        MessageBox.Show("Loading ...!");
        yield return null;
    }

    /// <summary>
    /// Closes the running game, rebuilds the code lists for the menu named _name, prepares level
    /// values and draw times, then starts loading _sceneName. The order matters:
    /// LevelValuesInitFunc reads PIC3LIST and Globals.GameList and resets CurrentGameNumber before
    /// CreateDrawTimeArray uses it.
    /// </summary>
    public void GameOpen(string _sceneName, string _ltCode, string _name)
    {
        menuname = "";
        Debug.Log("GAME CLICKED " + System.DateTime.Now.ToString());
        StartCoroutine(LoadingScreenMethod());
        // close existing scene
        if (SingleJPMainScript.mainScript != null)
        {
            // Only the first non-null game singleton in this chain is closed, checked in the order
            // listed.
            SingleJPMainScript.mainScript.ExitToMenu();
        }
        else if (DoubleMainSCript.objDoubleMainSCript != null)
        {
            DoubleMainSCript.objDoubleMainSCript.ExitToMenu();
        }
        else if (TrippleJPMainScript.mainScript != null)
        {
            TrippleJPMainScript.mainScript.ExitToMenu();
        }
        else if (MatkaMainScript.mainScript != null)
        {
            MatkaMainScript.mainScript.BackToMenu();
        }
        else if (GameManager4D.objgameManager4D != null)
        {
            GameManager4D.objgameManager4D.Exit();
        }
        else if (FB_GameManager.obj_fb_gamemanager != null)
        {
            FB_GameManager.obj_fb_gamemanager.Exit();
        }
        else if (DDGameManager.instance != null)
        {
            DDGameManager.instance.Exit();
        }
        else if (GameController._objController != null)
        {
            // This game is reset through Globals rather than through an exit method on its
            // controller.
            Globals.ControllerReset();
        }
        else if (TableLottery.instance != null)
        {
            TableLottery.instance.ExitGame();
        }

        // Runs after the chain for any handlers subscribed to GAME_PARENT.EXIT; with none, the
        // call is skipped.
        GAME_PARENT.EXIT?.Invoke();
        // open new scene

        for (int i=0;i< Globals.MenuItems.Count; i++)
        {
            // Each matching item clears and refills both lists, so if several items share the
            // name, the last one's lists remain.
            if (Globals.MenuItems[i].menu_name == _name)
            {
                menuname = Globals.MenuItems[i].menu_name;
                int h = 0;
                // Both code lists are cleared for each new game before they are filled again.
                Globals.PIC3LIST.Clear();
                Globals.FOURDIGITLIST.Clear();
                // Called before the scan below, which reads Globals.GameList.
                krdb.Get_Games(Globals.MenuItems[i]);


                for (; h < Globals.GameList.Length; h++)
                {
                    string drtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[h].dr_type);
                    string lttype = System.Text.Encoding.UTF8.GetString(Globals.GameList[h].lt_type);
                    // A game whose draw type and type both contain F adds its whole code, parsed
                    // as an integer; for example, "0457" becomes 457.
                    if (drtype.Contains("F") && lttype.Contains("F"))
                    {
                        string Numb = System.Text.Encoding.UTF8.GetString(Globals.GameList[h].lt_code);
                        print("add "+ Numb);
                        Globals.FOURDIGITLIST.Add(int.Parse(Numb));
                        continue;
                    }
                    if (drtype.Contains("F") && lttype.Contains("4"))
                    {
                        // Remove(3) keeps the first three characters, so "0457" gives "045".
                        string Numb = System.Text.Encoding.UTF8.GetString(Globals.GameList[h].lt_code).Remove(3);
                        Globals.PIC3LIST.Add(Numb);
                    }
                }
            }
        }

        // Gets an empty menu name if no item matched.
        LevelValuesInitFunc(_ltCode, menuname);
        CreateDrawTimeArray(Globals.CurrentGameNumber);
        // LoadSceneAsync replaces the current scene in single mode and finishes on later frames.
        SceneManager.LoadSceneAsync(_sceneName);
       


        //New Changes URL texture
        if (Globals._UrlTexture)
        {
             Globals.IsURLCall = true;
        }
        
    }






   

    /// <summary>
    /// Takes the type string of the first game in Globals.GameList and requests per-user data for
    /// the listed type letters. It then finds menu items whose code matches dt and sets
    /// NumberOfButtons and isrolling from the type letter both share, before requesting payout,
    /// series, menu-code and type-specific result data.
    /// </summary>
    void LevelValuesInitFunc(string dt, string _menuname)
    {
        int i = 0;
        // Every menu-item check below uses index 0, the first item of each menu.
        Globals.CurrentGameNumber = 0;
        string lt = System.Text.Encoding.UTF8.GetString(Globals.GameList[i].lt_type);
        Globals.CurrentGameNumber = 0;

        // Only the first character is tested here, whereas the checks below search the whole
        // string with Contains.
        if (lt[0] == 'R' || lt[0] == 'T' || lt[0] == 'N' || lt[0] == 'I' || lt[0] == 'M' || lt[0] == 'X' || lt[0] == 'B' || lt[0] == 'O' || lt[0] == 'C' || lt[0] == 'P' || lt[0] == 'E' || lt[0] == 'F' || lt[0] == 'G' || (lt[0] == '4') || (lt[0] == 'J') || (lt[0] == 'A'))
        {
            // UserType 0 requests sale, level limit and player level, and UserType 1 is fixed at
            // level 1; any other value does neither.
            if (Globals.UserType == 0)
            {
                KRDB.objKrdb.Get_Sale();
                KRDB.objKrdb.Get_Level_Limit();
                KRDB.objKrdb.Get_Player_Level();
            }
            else if (Globals.UserType == 1)
            {
                Globals.currentGameLevel = 1;
            }
        }

        for (i = 0; i < Globals.MenuItems.Count; i++)
        {
            // Menus with no items are skipped.
            if (Globals.CurrentGameNumber < Globals.MenuItems[i].menuitems.Count)
            {
                // The stored code is decoded and cut to its byte length minus one before trimming;
                // for single-byte text this drops the last character, so "1234X" becomes "1234"
                // and matches dt "1234". Menus that don't match are skipped by the else.
                if (System.Text.Encoding.UTF8.GetString(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_code).Substring(0, Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_code.Length - 1).Trim().Equals(dt.Trim()))
                {
                    // The R case is checked first and ends the iteration; an item of type R whose
                    // game type lacks R falls through to the chain below.
                    if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("R") && lt.Contains("R"))
                    {
                        Globals.NumberOfButtons = Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination;
                        Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);

                        continue;
                    }
                }
                else
                    continue;

                // The first letter in this chain that equals the item's type and also appears in
                // lt decides the values. Each later matching menu overwrites them, so the last
                // match wins; types that aren't listed, or aren't in lt, leave both values
                // unchanged.
                if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("T") && lt.Contains("T"))
                {
                    Globals.NumberOfButtons = Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);



                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("N") && lt.Contains("N"))
                {
                    Globals.NumberOfButtons = Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);

                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("I") && lt.Contains("I"))
                {
                    Globals.NumberOfButtons = Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination;

                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);

                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("K") && lt.Contains("K"))
                {
                    Globals.NumberOfButtons = Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);

                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("C") && lt.Contains("C"))
                {
                    Globals.NumberOfButtons = Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);

                    continue;
                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("D") && lt.Contains("D"))
                {
                    Globals.NumberOfButtons = Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);

                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("M") && lt.Contains("M"))
                {
                    // M, O, B and X set fixed button counts (230, 10, 10 and 1) instead of the
                    // item's combination.
                    Globals.NumberOfButtons = 230;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);

                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("O") && lt.Contains("O"))
                {
                    Globals.NumberOfButtons = 10;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);

                    continue;
                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("B") && lt.Contains("B"))
                {
                    Globals.NumberOfButtons = 10;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);

                    continue;
                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("P") && lt.Contains("P"))
                {
                    Globals.NumberOfButtons = Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);

                    continue;
                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("X") && lt.Contains("X"))
                {
                    Globals.NumberOfButtons = 1;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);

                    continue;
                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("E") && lt.Contains("E"))
                {
                    Globals.NumberOfButtons = Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);

                    continue;
                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("G") && lt.Contains("G"))
                {
                    Globals.NumberOfButtons = Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);

                    continue;
                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("F") && lt.Contains("F"))
                {
                    // F and J match but set nothing, so earlier values stay.
                    continue;
                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("J") && lt.Contains("J"))
                {

                }
            }
        }




        // These requests run for every game type, before the type-specific result requests.
        KRDB.objKrdb.Get_Payout_Scheme();
        KRDB.objKrdb.Get_Payout_Scheme2();
        KRDB.objKrdb.Get_Series();
        KRDB.objKrdb.Get_MenuCodeFromKRDB(_menuname);
        // Types containing F clear both four-digit result arrays before fetching.
        if (lt.Contains("F"))
        {
            System.Array.Clear(Globals.KRDB_4Digit_GetResults, 0, Globals.KRDB_4Digit_GetResults.Length);
            System.Array.Clear(Globals.FourDigitDrawResultListDayWise, 0, Globals.FourDigitDrawResultListDayWise.Length);
            KRDB.objKrdb.Get_4digitResults(Globals.GetServerTime(), false, true);
        }


        if(lt.Contains("4"))
        {
            System.Array.Clear(Globals.KRDB_SPOT3_GetResult, 0, Globals.KRDB_SPOT3_GetResult.Length);
            System.Array.Clear(Globals.SPOTDigitDrawResultListDayWise, 0, Globals.SPOTDigitDrawResultListDayWise.Length);
            // The arrays are reallocated with one slot per code in PIC3LIST, which GameOpen filled
            // before this call; three codes give three slots each.
            Globals.KRDB_SPOT3_GetResult = new Globals.krdb_SPOT3_getResults[Globals.PIC3LIST.Count];
            Globals.SPOTDigitDrawResultListDayWise = new Globals.krdb_SPOT3_getResults[Globals.PIC3LIST.Count];
            KRDB.objKrdb.KRDBGetPic3Result(Globals.GetServerTime(), false, true);
        }
        // The general results request runs only when none of X, F and 4 appears; a type containing
        // both F and 4 runs both specific requests.
        if (!lt.Contains("X") && !lt.Contains("F") && !lt.Contains("4"))
            KRDB.objKrdb.Get_Results(Globals.GetServerTime(), false);




    }
    /// <summary>
    /// Copies the draw times of game num from DrawTimeArray3D into a new DrawTimeArray, one
    /// six-byte row per time. Counting stops at the first row whose first byte is 0: if rows 0 to 2
    /// are set and row 3 starts with 0, the result is 3 by 6; if row 0 starts with 0, it is 0 by 6.
    /// </summary>
    void CreateDrawTimeArray(int num)
    {
        int i = 0;
        for (int j = 0; j < Globals.DrawTimeArray3D.GetLength(1); j++)
        {
            if (Globals.DrawTimeArray3D[num, j, 0] == 0)
            {
                break;
            }
            else
                i = i + 1;
        }
        Globals.DrawTimeArray = new byte[i, 6];
        for (int j = 0; j < i; j++)
        {
            for (int k = 0; k < 6; k++)
            {
                Globals.DrawTimeArray[j, k] = Globals.DrawTimeArray3D[num, j, k];
            }
        }
    }
    IEnumerator LoadLevelRoutine(string levelName)
    {
        Debug.Log(levelName);
        yield return null;
    }

    /// <summary>
    /// Appends entries for indices 0, 1 and 2 with their scene names, all sharing code and menu;
    /// _sceneinfo is not cleared first, so each call adds three more.
    /// </summary>
    void FourGetDataFill(string lt, string menu)
    {
        //-----1st index
        var s0 = new ScneInfo();
        s0.sceneIndex = 0;
        s0.Scene_Name = strLevel4Digit;
        s0.lt_code = lt;
        s0.MenuName = menu;
        _sceneinfo.Add(s0);


        //-----2nd index
        var s1 = new ScneInfo();
        s1.sceneIndex = 1;
        s1.Scene_Name = strFour_Digit;
        s1.lt_code = lt;
        s1.MenuName = menu;
        _sceneinfo.Add(s1);


        //-----3rd index
        var s2 = new ScneInfo();
        s2.sceneIndex = 2;
        s2.Scene_Name = strFour_Digit_Screen3;
        s2.lt_code = lt;
        s2.MenuName = menu;
        _sceneinfo.Add(s2);
    }
}

/// <summary>
/// Plain value type, so the default Equals used by List.Contains compares all three fields.
/// </summary>
public struct Tab
{
    public string SceneName, LtCode, Name;
    public Tab(string _sceneName, string _ltCode, string _name)
    {
        SceneName = _sceneName;
        LtCode = _ltCode;
        Name = _name;
    }
}



/// <summary>
/// Serializable so the list can be shown and edited in the Inspector.
/// </summary>
[System.Serializable]
public class ScneInfo
{
    public int sceneIndex;
    public string Scene_Name;
    public string lt_code;
    public string MenuName;
}
