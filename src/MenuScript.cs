/*
 * Drives the game-selection menu. At start it looks up and caches each game's launcher object by
 * name, hides them, and then refreshes the user's machine id and balance text every frame. When a
 * static flag is raised, it builds one left-panel entry per menu from Globals.MenuItems. Clicking
 * an entry hides every launcher, asks KRDB for that menu's games, and shows only the launchers
 * whose draw-type and game-type letters match, renaming each to its game code. A launcher's
 * handler then sets the shared Globals for the chosen game, copies draw times for most timed
 * games, and loads the game scene asynchronously while filling the loader image. The launcher
 * fields are static and are filled only in Start, so Start must run before MenuItemClick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Game state passes onward only through static Globals fields and the KRDB.objKrdb instance. The
/// instance fields here hold only UI objects: the loader, balance label, top bar, raycast image and
/// panel prefab.
/// </summary>
public class MenuScript : MonoBehaviour
{
    /// <summary>
    /// Scene names handed to LoadLevelRoutine by the handlers below. Update also passes five of
    /// them to GameSwtichOnTab.GameTabAdd. Being public, Unity serializes them, so the values set
    /// on the component replace these empty defaults.
    /// </summary>
    public string strLevelRoulette = "";
    public string strLevelRouletteMobile = "";
    public string strLevelTriple = "";
    public string strLevelTripleMobile = "";
    public string strLevelKeno = "";
    public string strLevelDerby = "";
    public string strLevelBaccarat = "";
    public string strLevelAB = "";
    public string strLevel3Dice = "";
    public string strLevelMatka = "";
    public string strLevelSingleTargetjp = "";
    public string strLevelSingleTarget = "";
    public string strLevelTrippleJP = "";
    public string strLevelDoubleJP = "";
    public string strLevelAmericanRoulette = "";
    public string strLevelScratch = "";
    public string strLevel4Digit = "";
    public string strLevelPick3 = "";
    /// <summary>
    /// Found by name in Start and read by ShowBalance on every frame, so an object named Balance
    /// with a Text component must be active when Start runs.
    /// </summary>
    private GameObject objBalanceBar;
    /// <summary>
    /// Hidden in Start and shown again only by LoadLevelRoutine while a scene is loading.
    /// </summary>
    private GameObject objLoader;
    /// <summary>
    /// Shown and hidden by OpenIdOptions, which flips its current state on each call.
    /// </summary>
    public GameObject m_topBar;
    /// <summary>
    /// Hidden in Start and shown by every handler before its scene load begins. Only the roulette
    /// and triple handlers check it for null.
    /// </summary>
    public GameObject raycastimg;
    /// <summary>
    /// The launchers are static, so they are shared by every MenuScript and keep their values
    /// across scene loads. Start reassigns each one, and GameObject.Find gives null when no active
    /// object of that name exists at that moment.
    /// </summary>
    private static GameObject objGamesMain;
    private static GameObject objRouletteTable;
    private static GameObject objRouletteTimer;
    private static GameObject objRouletteSpin;
    private static GameObject objRouletteAmericanTimer;
    private static GameObject objRouletteAmericanSpin;
    private static GameObject objMini12RouletteTable;
    private static GameObject objMini12RouletteTimer;
    private static GameObject objMini12RouletteSpin;
    private static GameObject objTargetTimer;
    private static GameObject objTargetSpin;
    private static GameObject objKenoTimer;
    private static GameObject objKenoSpin;
    private static GameObject objDerbyTimer;
    private static GameObject objDerbySpin;
    private static GameObject objBaccaratTimer;
    private static GameObject objBaccaratSpin;
    private static GameObject objABTimer;
    private static GameObject objABSpin;
    private static GameObject obj3DiceTimer;
    private static GameObject obj3DiceSpin;
    private static GameObject objMatkaTimer;
    private static GameObject objMatkaSpin;
    private static GameObject objSingleTargetJPTimer;
    private static GameObject objSingleTargetJPSpin;
    private static GameObject objSingleTargetTimer;
    private static GameObject objSingleTargetSpin;
    private static GameObject objTrippleJackpotTimer;
    private static GameObject objTrippleJackpotSpin;
    private static GameObject objDoubleJackpotTimer;
    private static GameObject objDoubleJackpotSpin;
    private static GameObject objScratch;
    private static GameObject obj4Digit;
    private static GameObject objPick3;
    /// <summary>
    /// ShowBalance writes Globals.machine into the Text of this object's first child, so it needs
    /// at least one child carrying a Text.
    /// </summary>
    public GameObject m_userIdLogout;
    public UnityEngine.UI.Text objServerTime;
    /// <summary>
    /// Prefab cloned once per menu by Update. It must have a Text in its children, because both
    /// Update and MenuItemClick read one.
    /// </summary>
    public GameObject objPanelElement;
    /// <summary>
    /// Set from outside this class to request that the left panel be built. Update clears it before
    /// building, so each request builds the panel once.
    /// </summary>
    public static bool boolSetupLeftPanel;

    void Start()
    {
        Globals.RouletteStarted = false;
        print("AAAAAAAAAAAAA");
        GameSwtichOnTab.OnOffTabs(false);
        objBalanceBar = GameObject.Find("Balance");
        objLoader = GameObject.Find("Loader");
        // Hidden here after the lookup, because GameObject.Find cannot see an inactive object.
        objLoader.SetActive(false);

        // Find returns only active objects, so every launcher must be active when Start runs.
        // MenuItemClick null-checks only the Matka, single-target, triple-jackpot and scratch
        // launchers, so all the others must exist in the scene.
        objRouletteTable = GameObject.Find("RouletteTable");
        objRouletteTimer = GameObject.Find("RouletteTimer");
        objRouletteSpin = GameObject.Find("RouletteSpin");
        objRouletteAmericanTimer = GameObject.Find("AmericanRouletteTimer");
        objRouletteAmericanSpin = GameObject.Find("AmericanRouletteSpin");
        objMini12RouletteTable = GameObject.Find("Mini12RouletteTable");
        objMini12RouletteTimer = GameObject.Find("Mini12RouletteTimer");
        objMini12RouletteSpin = GameObject.Find("Mini12RouletteSpin");
        objTargetTimer = GameObject.Find("TargetTimer");
        objTargetSpin = GameObject.Find("TargetSpin");
        objKenoTimer = GameObject.Find("KenoTimer");
        objKenoSpin = GameObject.Find("KenoSpin");
        objDerbyTimer = GameObject.Find("DerbyTimer");
        objDerbySpin = GameObject.Find("DerbySpin");
        objBaccaratTimer = GameObject.Find("BaccaratTimer");
        objBaccaratSpin = GameObject.Find("BaccaratSpin");
        objABTimer = GameObject.Find("AndarBaharTimer");
        objABSpin = GameObject.Find("AndarBaharSpin");
        obj3DiceTimer = GameObject.Find("3DiceTimer");
        obj3DiceSpin = GameObject.Find("3DiceSpin");
        // If no MatkaTimer or MatkaSpin is found, the static field is not assigned and keeps
        // whatever it held before.
        if (GameObject.Find("MatkaTimer") != null)
        {
            objMatkaTimer = GameObject.Find("MatkaTimer");
        }
        if (GameObject.Find("MatkaSpin") != null)
        {
            objMatkaSpin = GameObject.Find("MatkaSpin");
        }
        objSingleTargetJPTimer = GameObject.Find("JPSingleTargetTimer");
        objSingleTargetJPSpin = GameObject.Find("JPSingleTargetSpin");
        objSingleTargetTimer = GameObject.Find("SingleTargetTimer");
        objSingleTargetSpin = GameObject.Find("SingleTargetSpin");
        objTrippleJackpotTimer = GameObject.Find("TrippleJPTimer");
        objTrippleJackpotSpin= GameObject.Find("TrippleJPSpin");
        objDoubleJackpotTimer = GameObject.Find("DoubleJPTimer");
        objDoubleJackpotSpin = GameObject.Find("DoubleJPSpin");
        objScratch = GameObject.Find("Scratch");
        obj4Digit = GameObject.Find("4Digit");
        objPick3 = GameObject.Find("Pick3");
        // GamesMain is hidden only after every lookup, because Find skips inactive objects, so any
        // launcher under it would be missed if it were hidden earlier. MenuItemClick shows it
        // again once a menu is chosen.
        objGamesMain = GameObject.Find("GamesMain");
        objGamesMain.SetActive(false);
        if (raycastimg != null)
            raycastimg.SetActive(false);
        // Called once here so the labels are filled before the first Update runs.
        ShowBalance();
    }

    private void Update()
    {
        // Runs every frame, so a change to Globals.UserMoney or Globals.machine shows up on the
        // next frame.
        ShowBalance();
        if (boolSetupLeftPanel)
        {
            boolSetupLeftPanel = false;
            // One panel element per menu, in MenuItems order. Its Text holds the untrimmed
            // menu_name, which MenuItemClick later compares exactly against menu_name to find the
            // menu.
            for (int i=0;i<Globals.MenuItems.Count;i++)
            {
                var obj = Instantiate(objPanelElement);
                // Passing false to SetParent keeps the prefab's local layout values under
                // PanelList. PanelList is looked up again for every element.
                obj.transform.SetParent(GameObject.Find("PanelList").transform,false);
                obj.GetComponentInChildren<Text>().text = Globals.MenuItems[i].menu_name;
                // A menu with no items still gets a panel entry but registers no tab.
                if (Globals.MenuItems[i].menuitems.Count == 0)
                    continue;
                // Only the first item of each menu decides which tab gets registered. Its lt_code
                // must be non-empty, since menuitems[0] is read whenever the menu has items.
                print(Encoding.UTF8.GetString(Globals.MenuItems[i].menuitems[0].lt_code) + "Manuname");
                // Both strings are trimmed before comparing, so padding in the decoded code or the
                // menu name does not block a match. A code that matches none of the checks below
                // registers no tab.
                string strltcode = Encoding.UTF8.GetString(Globals.MenuItems[i].menuitems[0].lt_code).Trim();
                string strmenuname = Globals.MenuItems[i].menu_name.Trim();
                // Only exact matches count: SJ1, DJ1, TJ1, M, 0009 and P31 each map to one scene
                // name, and GameTabAdd receives that scene name together with the code and the
                // menu name.
                if (strltcode == "SJ1")
                {
                    GameSwtichOnTab.GameTabAdd(strLevelSingleTargetjp,strltcode,strmenuname);
                }
                else if(strltcode=="DJ1")
                {
                    GameSwtichOnTab.GameTabAdd(strLevelDoubleJP, strltcode, strmenuname);
                }
                else if (strltcode == "TJ1")
                {
                    GameSwtichOnTab.GameTabAdd(strLevelTrippleJP, strltcode, strmenuname);
                }
                else if (strltcode == "M")
                {
                    GameSwtichOnTab.GameTabAdd(strLevelMatka, strltcode, strmenuname);
                }
                else if (strltcode=="0009")
                {
                    GameSwtichOnTab.GameTabAdd(strLevel4Digit, strltcode, strmenuname);
                }
                else if (strltcode == "P31")
                {
                    GameSwtichOnTab.GameTabAdd(strLevelPick3, strltcode, strmenuname);
                }
            }
        }
    }

    /// <summary>
    /// Also stores the balance Text in Globals.balanceText on every call, so other code holding
    /// that reference writes to the same label shown here.
    /// </summary>
    public void ShowBalance()
    {
        m_userIdLogout.transform.GetChild(0).GetComponent<Text>().text = Globals.machine.ToString();
        Globals.balanceText = objBalanceBar.GetComponent<Text>();
        objBalanceBar.GetComponent<Text>().text = Globals.ConvertToDisplayMoney(Globals.UserMoney);
    }

    public void LogOutSelected()
    {
        // Application.Quit closes a player build but is ignored in the editor, where the login
        // flag below is still cleared.
        Application.Quit();
        Globals.isLoggedIn = false;
    }

    public void OpenIdOptions()
    {
        if (!m_topBar.activeSelf)
        {
            m_topBar.SetActive(true);
        }
        else
        {
            m_topBar.SetActive(false);
        }
    }

    /// <summary>
    /// Hides every launcher, then finds the menu whose menu_name equals the clicked entry's Text
    /// and shows only the launchers that menu's games need. The GameObject passed in must carry a
    /// Text in its children.
    /// </summary>
    public void MenuItemClick(GameObject obj)
    {
        // Launchers without a null check here must have been found in Start, or SetActive throws a
        // NullReferenceException.
        objRouletteTable.SetActive(false);
        objRouletteTimer.SetActive(false);
        objRouletteSpin.SetActive(false);
        objRouletteAmericanTimer.SetActive(false);
        objRouletteAmericanSpin.SetActive(false);
        objMini12RouletteTable.SetActive(false);
        objMini12RouletteTimer.SetActive(false);
        objMini12RouletteSpin.SetActive(false);
        objTargetTimer.SetActive(false);
        objTargetSpin.SetActive(false);
        objKenoTimer.SetActive(false);
        objKenoSpin.SetActive(false);
        objDerbyTimer.SetActive(false);
        objDerbySpin.SetActive(false);
        objBaccaratTimer.SetActive(false);
        objBaccaratSpin.SetActive(false);
        objABTimer.SetActive(false);
        objABSpin.SetActive(false);
        objDoubleJackpotSpin.SetActive(false);
        objDoubleJackpotTimer.SetActive(false);
        obj3DiceTimer.SetActive(false);
        obj3DiceSpin.SetActive(false);
        obj4Digit.SetActive(false);
        objPick3.SetActive(false);
        if (objMatkaTimer != null)
        {
            objMatkaTimer.SetActive(false);
        }
        if (objMatkaSpin != null)
        {
            objMatkaSpin.SetActive(false);
        }

        if(objSingleTargetJPTimer != null)
        {
            objSingleTargetJPTimer.SetActive(false);
        }

        if(objSingleTargetJPSpin!=null)
        {
            objSingleTargetJPSpin.SetActive(false);
        }

        if(objSingleTargetTimer!=null)
        {
            objSingleTargetTimer.SetActive(false);
        }

        if(objSingleTargetSpin !=null)
        {
            objSingleTargetSpin.SetActive(false);
        }
        if (objTrippleJackpotTimer != null)
        {
            objTrippleJackpotTimer.SetActive(false);
        }
        if (objTrippleJackpotSpin != null)
        {
            objTrippleJackpotSpin.SetActive(false);
        }
        if (objScratch != null)
        {
            objScratch.SetActive(false);
        }
        // The name is compared against every menu with no break. If two menus share a name, both
        // are processed, and the later one's games decide the final launcher names and
        // FOURDIGITLIST contents.
        for (var i = 0; i < Globals.MenuItems.Count; i++)
        {
            string menuitem = obj.GetComponentInChildren<Text>().text;
            if (Globals.MenuItems[i].menu_name == menuitem)
            {
                var num = 0;
                // GamesMain is shown only when a menu matches, so clicking an entry whose text
                // matches no menu leaves every launcher hidden.
                objGamesMain.SetActive(true);
                // Cleared before Get_Games so that only this menu's F/F codes collect in the list.
                Globals.FOURDIGITLIST.Clear();
                // Get_Games is called on the KRDB component of the Connectivity object with the
                // chosen menu, and Globals.GameList is read as soon as it returns, so the list
                // must be filled by then.
                GameObject.Find("Connectivity").GetComponent<KRDB>().Get_Games(Globals.MenuItems[i]);
                // Each game runs down the chain in order and the first matching branch wins.
                // Because Contains is used, a type string holding several letters goes to the
                // earliest branch that fits, and a game matching no branch is skipped.
                for (; num < Globals.GameList.Length; num++)
                {
                    string t1 = Encoding.UTF8.GetString(Globals.GameList[num].dr_type);
                    string t2 = Encoding.UTF8.GetString(Globals.GameList[num].lt_type);
                    // For R games, totalno must also be 37 (table, timer or spin, chosen by
                    // dr_type T, F or O) or 38 (American timer or spin). menuitems[num] is read
                    // only after the letters match, so the menu needs at least as many items as
                    // GameList for those games. Example: dr_type F, lt_type R and totalno 38 shows
                    // objRouletteAmericanTimer.
                    if (t1.Contains("T") && t2.Contains("R") && Globals.MenuItems[i].menuitems[num].totalno == 37)
                    {
                        objRouletteTable.SetActive(true);
                        // The launcher is renamed to the game's lt_code. A later game of the same
                        // kind renames it again, so the last one wins.
                        objRouletteTable.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("F") && t2.Contains("R") && Globals.MenuItems[i].menuitems[num].totalno == 37)
                    {
                        objRouletteTimer.SetActive(true);
                        objRouletteTimer.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("O") && t2.Contains("R") && Globals.MenuItems[i].menuitems[num].totalno == 37)
                    {
                        objRouletteSpin.SetActive(true);
                        objRouletteSpin.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("F") && t2.Contains("R") && Globals.MenuItems[i].menuitems[num].totalno == 38)
                    {
                        objRouletteAmericanTimer.SetActive(true);
                        objRouletteAmericanTimer.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("O") && t2.Contains("R") && Globals.MenuItems[i].menuitems[num].totalno == 38)
                    {
                        objRouletteAmericanSpin.SetActive(true);
                        objRouletteAmericanSpin.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("F") && t2.Contains("C"))
                    {
                        objTargetTimer.SetActive(true);
                        objTargetTimer.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("O") && t2.Contains("C"))
                    {
                        objTargetSpin.SetActive(true);
                        objTargetSpin.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("F") && t2.Contains("K"))
                    {
                        objKenoTimer.SetActive(true);
                        objKenoTimer.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("O") && t2.Contains("K"))
                    {
                        objKenoSpin.SetActive(true);
                        objKenoSpin.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("F") && t2.Contains("D"))
                    {
                        objDerbyTimer.SetActive(true);
                        objDerbyTimer.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("O") && t2.Contains("D"))
                    {
                        objDerbySpin.SetActive(true);
                        objDerbySpin.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("F") && t2.Contains("T"))
                    {
                        objBaccaratTimer.SetActive(true);
                        objBaccaratTimer.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("O") && t2.Contains("T"))
                    {
                        objBaccaratSpin.SetActive(true);
                        objBaccaratSpin.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("F") && t2.Contains("N"))
                    {
                        objABTimer.SetActive(true);
                        objABTimer.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("O") && t2.Contains("N"))
                    {
                        objABSpin.SetActive(true);
                        objABSpin.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("F") && t2.Contains("I"))
                    {
                        obj3DiceTimer.SetActive(true);
                        obj3DiceTimer.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("O") && t2.Contains("I"))
                    {
                        obj3DiceSpin.SetActive(true);
                        obj3DiceSpin.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("F") && t2.Contains("M"))
                    {
                        // If no Matka launcher was found in Start, a Matka game is passed over
                        // without showing anything.
                        if (objMatkaTimer != null)
                        {
                            objMatkaTimer.SetActive(true);
                            objMatkaTimer.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                        }
                    }
                    else if (t1.Contains("O") && t2.Contains("M"))
                    {
                        if (objMatkaSpin != null)
                        {
                            objMatkaSpin.SetActive(true);
                            objMatkaSpin.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                        }
                    }
                    else if(t1.Contains("F") && t2.Contains("O"))
                    {
                        objSingleTargetJPTimer.SetActive(true);
                        objSingleTargetJPTimer.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if(t1.Contains("O") && t2.Contains("O"))
                    {
                        objSingleTargetJPSpin.SetActive(true);
                        objSingleTargetJPSpin.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if(t1.Contains("F")&& t2.Contains("B"))
                    {
                        objSingleTargetTimer.SetActive(true);
                        objSingleTargetTimer.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if( t1.Contains("O") && t2.Contains("B"))
                    {
                        objSingleTargetSpin.SetActive(true);
                        objSingleTargetSpin.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if(t1.Contains("F")&& t2.Contains("P"))
                    {
                        objTrippleJackpotTimer.SetActive(true);
                        objTrippleJackpotTimer.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if(t1.Contains("O")&& t2.Contains("P"))
                    {
                        objTrippleJackpotSpin.SetActive(true);
                        objTrippleJackpotSpin.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if(t1.Contains("F")&& t2.Contains("X"))
                    {
                        objScratch.SetActive(true);
                        objScratch.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("F") && t2.Contains("E"))
                    {
                        objDoubleJackpotTimer.SetActive(true);
                        objDoubleJackpotTimer.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("O") && t2.Contains("E"))
                    {
                        objDoubleJackpotSpin.SetActive(true);
                        objDoubleJackpotSpin.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("F") && t2.Contains("4"))
                    {
                        objPick3.SetActive(true);
                        objPick3.name = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                    }
                    else if (t1.Contains("F") && t2.Contains("F"))
                    {
                        // Each 'F'/'F' game adds its lt_code, parsed as an integer, to
                        // FOURDIGITLIST, which each menu click clears first. int.Parse throws on a
                        // code that is not purely numeric.
                        string strDigit = Encoding.UTF8.GetString(Globals.GameList[num].lt_code);
                        print(strDigit);
                        Globals.FOURDIGITLIST.Add(int.Parse(strDigit));
                        print(Globals.FOURDIGITLIST.Count.ToString() + "   coun");
                        // Several games share the 4Digit launcher, so it is shown once and keeps
                        // the fixed name 4Digit, while their codes go into FOURDIGITLIST.
                        // int.Parse drops leading zeros: codes 0101 and 0102 would store 101 and
                        // 102.
                        if (!obj4Digit.activeSelf)
                        {
                            obj4Digit.SetActive(true);
                            obj4Digit.name = "4Digit";
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The handlers below keep one order: set isAmericanRoullete, show raycastimg, run
    /// LevelValuesInitFunc with the button's name, build draw times for most timer variants, then
    /// start the load. LevelValuesInitFunc must come first because it resets CurrentGameNumber,
    /// which CreateDrawTimeArray reads.
    /// </summary>
    public void RouletteTableSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        if (raycastimg != null)
            raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        // Globals.isMobile chooses between the mobile and desktop roulette scene names.
        if (Globals.isMobile)
        {
            StartCoroutine(LoadLevelRoutine(strLevelRouletteMobile));
        }
        else
        {
            StartCoroutine(LoadLevelRoutine(strLevelRoulette));
        }
    }
    public void RouletteTimerSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        if (raycastimg != null)
            raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        // Runs after LevelValuesInitFunc has set CurrentGameNumber to 0, so row 0 of
        // DrawTimeArray3D is the one copied.
        CreateDrawTimeArray(Globals.CurrentGameNumber);
        if (Globals.isMobile)
        {
            StartCoroutine(LoadLevelRoutine(strLevelRouletteMobile));
        }
        else
        {
            StartCoroutine(LoadLevelRoutine(strLevelRoulette));
        }
    }
    public void RouletteSpinSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        if (raycastimg != null)
            raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        if (Globals.isMobile)
        {
            StartCoroutine(LoadLevelRoutine(strLevelRouletteMobile));
        }
        else
        {
            StartCoroutine(LoadLevelRoutine(strLevelRoulette));
        }
    }


    public void RouletteAmericanSpinSelected(Button btn)
    {
        // Only the two American handlers set this flag to true. Every other handler clears it, so
        // the flag reflects the last launcher picked.
        Globals.isAmericanRoullete = true;
        if (raycastimg != null)
            raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);

        // Both branches load strLevelAmericanRoulette, so mobile and desktop share one scene here.
        if (Globals.isMobile)
        {
            StartCoroutine(LoadLevelRoutine(strLevelAmericanRoulette));
        }
        else
        {
            StartCoroutine(LoadLevelRoutine(strLevelAmericanRoulette));
        }
    }
    public void RouletteAmericanTimerSelected(Button btn)
    {
        Globals.isAmericanRoullete = true;
        if (raycastimg != null)
            raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);

        if (Globals.isMobile)
        {
            StartCoroutine(LoadLevelRoutine(strLevelAmericanRoulette));
        }
        else
        {
            StartCoroutine(LoadLevelRoutine(strLevelAmericanRoulette));
        }
    }

    public void TripleTimerSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        if (raycastimg != null)
            raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        CreateDrawTimeArray(Globals.CurrentGameNumber);
        // Like roulette, the triple game picks its mobile or desktop scene from Globals.isMobile.
        if (Globals.isMobile)
        {
            StartCoroutine(LoadLevelRoutine(strLevelTripleMobile));
        }
        else
        {
            StartCoroutine(LoadLevelRoutine(strLevelTriple));
        }
    }

    public void TripleSpinSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        if (raycastimg != null)
            raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        if (Globals.isMobile)
        {
            StartCoroutine(LoadLevelRoutine(strLevelTripleMobile));
        }
        else
        {
            StartCoroutine(LoadLevelRoutine(strLevelTriple));
        }
    }

    public void KenoTimerSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        // From here on raycastimg is used without a null check, so it must be assigned for these
        // handlers.
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        CreateDrawTimeArray(Globals.CurrentGameNumber);
        // Keno, and likewise Derby, loads one scene for both its timer and spin launchers, with no
        // mobile variant.
        StartCoroutine(LoadLevelRoutine(strLevelKeno));
    }

    public void KenoSpinSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        StartCoroutine(LoadLevelRoutine(strLevelKeno));
    }

    public void DerbyTimerSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        CreateDrawTimeArray(Globals.CurrentGameNumber);
        StartCoroutine(LoadLevelRoutine(strLevelDerby));
    }

    public void DerbySpinSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        StartCoroutine(LoadLevelRoutine(strLevelDerby));
    }

    public void BaccaratTimerSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        CreateDrawTimeArray(Globals.CurrentGameNumber);
        StartCoroutine(LoadLevelRoutine(strLevelBaccarat));
    }

    public void BaccaratSpinSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        StartCoroutine(LoadLevelRoutine(strLevelBaccarat));
    }

    public void ABTimerSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        CreateDrawTimeArray(Globals.CurrentGameNumber);
        StartCoroutine(LoadLevelRoutine(strLevelAB));
    }
    public void ABSpinSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        StartCoroutine(LoadLevelRoutine(strLevelAB));
    }

    public void ThreeDiceTimerSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        CreateDrawTimeArray(Globals.CurrentGameNumber);
        StartCoroutine(LoadLevelRoutine(strLevel3Dice));
    }
    public void ThreeDiceSpinSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        StartCoroutine(LoadLevelRoutine(strLevel3Dice));
    }

    public void MatkaTimerSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        CreateDrawTimeArray(Globals.CurrentGameNumber);
        // The Matka timer and spin handlers load the same scene; only the timer variant copies
        // draw times first.
        StartCoroutine(LoadLevelRoutine(strLevelMatka));
    }
    public void MatkaSpinSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        StartCoroutine(LoadLevelRoutine(strLevelMatka));
    }

    public void SingleJPTargetTimerSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        CreateDrawTimeArray(Globals.CurrentGameNumber);
        StartCoroutine(LoadLevelRoutine(strLevelSingleTargetjp));
    }
    public void SingleJPTargetSpinSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        StartCoroutine(LoadLevelRoutine(strLevelSingleTargetjp));
    }
    public void SingleTargetTimerSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        CreateDrawTimeArray(Globals.CurrentGameNumber);
        StartCoroutine(LoadLevelRoutine(strLevelSingleTarget));
    }
    public void SingleTargetSpinSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        StartCoroutine(LoadLevelRoutine(strLevelSingleTarget));
    }
    public void TrippleJPTimerSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        CreateDrawTimeArray(Globals.CurrentGameNumber);
        StartCoroutine(LoadLevelRoutine(strLevelTrippleJP));
    }
    public void TrippleJPSpinSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        StartCoroutine(LoadLevelRoutine(strLevelTrippleJP));
    }
    public void DoubleJPTimerSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        StartCoroutine(LoadLevelRoutine(strLevelDoubleJP));
    }
    public void DoubleJPSpinSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        StartCoroutine(LoadLevelRoutine(strLevelDoubleJP));
    }
    public void FourDigitSelect(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        // The scene loads without touching FOURDIGITLIST, which MenuItemClick already filled for
        // the chosen menu.
        StartCoroutine(LoadLevelRoutine(strLevel4Digit));
    }

    public void PickThreeSelect(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        // The Pick-3 set-up Spot3 reads, as the tab's GameSwtichOnTab.GameOpen does: the menu's three-digit games, the
        // payout percent and the games' results.
        Globals.PIC3LIST.Clear();
        foreach (var game in Globals.GameList)
            if (Encoding.UTF8.GetString(game.dr_type).Contains("F") && Encoding.UTF8.GetString(game.lt_type).Contains("4"))
                Globals.PIC3LIST.Add(Encoding.UTF8.GetString(game.lt_code).Remove(3));
        KRDB.objKrdb.Get_Payout_Scheme2();
        // Both result arrays get one slot per collected code, and they are sized before
        // KRDBGetPic3Result is called with the current server time.
        Globals.KRDB_SPOT3_GetResult = new Globals.krdb_SPOT3_getResults[Globals.PIC3LIST.Count];
        Globals.SPOTDigitDrawResultListDayWise = new Globals.krdb_SPOT3_getResults[Globals.PIC3LIST.Count];
        KRDB.objKrdb.KRDBGetPic3Result(Globals.GetServerTime(), false, true);
        // The payout and result requests are issued before the scene load starts, within the same
        // call.
        StartCoroutine(LoadLevelRoutine(strLevelPick3));
    }

    public void ScratchSelected(Button btn)
    {
        Globals.isAmericanRoullete = false;
        raycastimg.SetActive(true);
        LevelValuesInitFunc(btn.name);
        StartCoroutine(LoadLevelRoutine(strLevelScratch));
    }

    /// <summary>
    /// Sets Globals for the chosen game from GameList[0] and from the first item of each menu, then
    /// requests the payout scheme. dt is the button's name and is compared only in the roulette
    /// branch.
    /// </summary>
    private void LevelValuesInitFunc(string dt)
    {
        int i = 0;
        // Resetting to 0 decides which item of each menu is read below, and which draw-time row
        // the timer handlers copy next.
        Globals.CurrentGameNumber = 0;
        // gameType and drawType come from GameList[0] whatever dt holds, so GameList needs at
        // least one game with a non-empty lt_type, or gameType[0] throws.
        string gameType = Encoding.UTF8.GetString(Globals.GameList[i].lt_type);
        string drawType = Encoding.UTF8.GetString(Globals.GameList[i].dr_type);
        int maxDrawSize = i;
        int ctrl = Globals.GameList.Length;
        string str = Encoding.UTF8.GetString(Globals.GameList[0].dr_type);
        Globals.CurrentGameNumber = 0;
        // The first letter must be R, T, N, I, M, X, B, O, C, P, E, F or 4 for the user fetches
        // below. K and D are not in this list, so Keno and Derby games skip them.
        if ((gameType[0] == 'R' || gameType[0] == 'T' || gameType[0] == 'N' || gameType[0] == 'I' || gameType[0] == 'M'
            || gameType[0]=='X' || gameType[0] == 'B' || gameType[0] == 'O' || gameType[0] == 'C' || gameType[0] == 'P' || gameType[0]=='E' || gameType[0]=='F' || gameType[0]=='4'))
        {
            // UserType 0 asks KRDB for the sale, the level limit and the player level. UserType 1
            // sets currentGameLevel to 1 without fetching anything, and any other value does
            // neither.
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
        // Menus are scanned to the end without a break, so the last menu whose first item matches
        // a branch sets NumberOfButtons and isrolling.
        for (i = 0; i < Globals.MenuItems.Count; i++)
        {
            // A menu with no items is skipped here, since index 0 would be out of range.
            if (Globals.CurrentGameNumber < Globals.MenuItems[i].menuitems.Count)
            {
                // The lt_code bytes are decoded and the last character dropped before trimming.
                // With single-byte characters, a code ABC1 gives ABC, which must equal the trimmed
                // dt.
                string menuname = Encoding.UTF8.GetString(
                    Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_code)
                        .Substring(0, Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_code.Length - 1)
                        .Trim();
                // In every branch both sides must hold the same letter: the menu item's lt_type,
                // converted to one char, and gameType from GameList[0].
                if (menuname.Equals(dt.Trim()) &&
                    Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("R") &&
                    gameType.Contains("R"))
                {
                    // For most types the button count is the menu item's combination, and
                    // isrolling is converted to an int.
                    Globals.NumberOfButtons = (Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination);

                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);
                }

                else if (
                    (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("T")
                    &&
                    gameType.Contains("T")))
                {
                    Globals.NumberOfButtons = (Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination);
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);
                }
                else if ((Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("N")
                    &&
                    gameType.Contains("N")))
                {
                    Globals.NumberOfButtons = (Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination);
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);
                }
                else if ((Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("I")
                    &&
                    gameType.Contains("I")))
                {
                    Globals.NumberOfButtons = (Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination);
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);
                }

                else if ((Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("K")
                    &&
                    gameType.Contains("K")))
                {
                    Globals.NumberOfButtons = (Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination);
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);
                }
                else if ((Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("C")
                    &&
                    gameType.Contains("C")))
                {
                    Globals.NumberOfButtons = (Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination);
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);
                }
                else if ((Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("D") &&
                    gameType.Contains("D")))
                {
                    Globals.NumberOfButtons = (Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination);
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);
                }

                else if ((Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("M") &&
                    gameType.Contains("M")))
                {
                    // Matka, single-target JP (O), single-target (B) and scratch (X) use fixed
                    // counts of 230, 10, 10 and 1 instead of combination.
                    Globals.NumberOfButtons = (230);
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);
                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("O") &&
                    gameType.Contains("O"))
                {
                    Globals.NumberOfButtons = 10;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);
                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("B") &&
                    gameType.Contains("B"))
                {
                    Globals.NumberOfButtons = 10;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);
                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("P") &&
                    gameType.Contains("P"))
                {
                    Globals.NumberOfButtons =
                        Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);
                }

                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("X") &&
                    gameType.Contains("X"))
                {
                    Globals.NumberOfButtons =1;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);
                }
                else if (Convert.ToChar(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].lt_type).ToString().Contains("E") &&
                    gameType.Contains("E"))
                {
                    Globals.NumberOfButtons =
                        Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].combination;
                    Globals.isrolling = Convert.ToInt32(Globals.MenuItems[i].menuitems[Globals.CurrentGameNumber].isrolling);
                }
            }
        }

        // Requested on every call, whether or not any branch matched.
        KRDB.objKrdb.Get_Payout_Scheme();
    }

    //To Create Draw Times For The Selected Game
    private void CreateDrawTimeArray(int num)
    {
        // Counts the rows of DrawTimeArray3D[num] up to the first one whose column 0 is 0. If no
        // row has one, all GetLength(1) rows count. Example: rows 0 to 2 start non-zero and row 3
        // starts with 0, so max is 3 and a 3×6 array is built.
        int max = 0;
        for (max = 0; max < Globals.DrawTimeArray3D.GetLength(1); max++)
        {
            if (Globals.DrawTimeArray3D[num, max, 0] == 0)
            break;
        }
        // A new array replaces Globals.DrawTimeArray on each call and is 0×6 when row 0 already
        // starts with 0. The third dimension of DrawTimeArray3D must be at least 6, since columns
        // 0 to 5 are copied.
        Globals.DrawTimeArray = new byte[max, 6];

        for (int i = 0; i < max; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                Globals.DrawTimeArray[i, j] = Globals.DrawTimeArray3D[num, i, j];
            }
        }
    }

    /// <summary>
    /// Started by every handler. With the default single-scene mode the new scene replaces this
    /// one, so the loader is never hidden here.
    /// </summary>
    IEnumerator LoadLevelRoutine(string levelName)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(levelName);
        while (!async.isDone)
        {
            objLoader.SetActive(true);
            // progress runs from 0 to 1, the same range as Image.fillAmount, and is updated once
            // per frame until isDone.
            objLoader.GetComponent<Image>().fillAmount = async.progress;
            yield return null;
        }
    }

}
