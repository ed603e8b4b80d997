/*
 * Lets the player pick a betting level for the current roulette game, then hands control to the
 * game canvases. Awake fills the level table with each level's inner and outer limits for user
 * type 0, or goes straight to SwitchToGame for user type 1. A level button stores
 * Globals.currentGameLevel and calls SwitchToGame, which sends the level to the server, copies
 * that level's bet limits into Globals and, for some draw types, checks whether the table still
 * takes bets. Update then waits for Globals.isDataAvailabel, shows the game and deactivates this
 * selector, which also stops its own Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using System.Text;

public class RouletteLevelSelector : MonoBehaviour 
{
    GameObject objCamera;
    GameObject objCanvasPlay;
    GameObject objBalance;

    /// <summary>
    /// Game canvases for the roulette screen. They are switched on at Awake when m_gameIndex is 3,
    /// and again in Update once game data has arrived unless the mobile roulette prefab is used
    /// instead.
    /// </summary>
    public GameObject[] m_canvas;
    public GameObject messageBox;

    /// <summary>
    /// Instantiated in place of activating m_canvas, but only when it is assigned and m_gameIndex
    /// is 3.
    /// </summary>
    public GameObject m_mobilerouleteObj;


    /// <summary>
    /// Set only by the PlayLevel handlers. While it is false and a level is already set, Update
    /// calls SwitchToGame every frame.
    /// </summary>
    bool boolPlayPressed;

    #region Current Limits
    /// <summary>
    /// One slot per level label, filled by name lookup in InitializeValues. There are five slots,
    /// so Globals.NumberOfLevels must not exceed 5 or the label loop runs past the arrays.
    /// </summary>
    private GameObject[] objInnerMin = new GameObject[5];
    private GameObject[] objInnerMax = new GameObject[5];
    private GameObject[] objOuterMin = new GameObject[5];
    private GameObject[] objOuterMax = new GameObject[5];
    #endregion 

    /// <summary>
    /// Header sprites chosen in Start by draw type: index 0 for "T", 1 for "F" and 2 for "O".
    /// </summary>
    public Sprite[] arrSprite;

    void Awake()
    {
        // The scene must contain an object named RLSBalance with a Text, or these calls throw; the
        // Text is published through Globals.balanceText.
        objBalance = GameObject.Find("RLSBalance");
        Globals.balanceText = objBalance.GetComponent<Text>();

        if (Globals.m_gameIndex == 3)
        {
            foreach (GameObject obj in m_canvas)
            {
                obj.SetActive(true);
            }
        }

        // User type 0 sees the limit table and type 1 skips it. boolPlayPressed is still false on
        // a fresh component, so a type 1 user goes straight to SwitchToGame.
        if (Globals.UserType == 0)
        {
            InitializeValues();
        }
        else if (Globals.UserType == 1) // demo user
        {
            if (!boolPlayPressed)
                SwitchToGame();            
        }
        boolPlayPressed = false;
    }

    void InitializeValues()
    {
        #region Getting Gameobjects (View)
        // Labels are found by suffix 1 to 5; for example, i = 0 finds InnerMin1, InnerMax1,
        // OuterMin1 and OuterMax1.
        for (int i = 0; i < objInnerMin.Length; i++)
        {
            objInnerMin[i] = GameObject.Find("InnerMin" + (i + 1).ToString());
            objInnerMax[i] = GameObject.Find("InnerMax" + (i + 1).ToString());
            objOuterMin[i] = GameObject.Find("OuterMin" + (i + 1).ToString());
            objOuterMax[i] = GameObject.Find("OuterMax" + (i + 1).ToString());
        }
        #endregion
        #region Setting Values (View)
        // ld0 is shown as the minimum and ld1 as the maximum, the same way SwitchToGame reads
        // them. The inner columns show slot 0 and the outer columns slot 6 of each level.
        for (int i = 0; i < Globals.NumberOfLevels; i++)
        {
            objInnerMin[i].GetComponentInChildren<Text>().text = Globals.limit[i].ld0[0];
            objInnerMax[i].GetComponentInChildren<Text>().text = Globals.limit[i].ld1[0];
            objOuterMin[i].GetComponentInChildren<Text>().text = Globals.limit[i].ld0[6];
            objOuterMax[i].GetComponentInChildren<Text>().text = Globals.limit[i].ld1[6];
        }

        objBalance.GetComponent<Text>().text = Globals.ConvertToDisplayMoney(Globals.UserMoney);
        #endregion
    }

    // Use this for initialization
    void Start()
    {
        // dr_type is stored as bytes and decoded as UTF-8. The three checks are independent, so
        // when several letters are present the last match wins: "O" over "F" over "T".
        string s = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        if (s.Contains("T"))
        {
            gameObject.transform.GetChild(1).GetComponent<Image>().sprite = arrSprite[0];
        }
        if (s.Contains("F"))
        {
            gameObject.transform.GetChild(1).GetComponent<Image>().sprite = arrSprite[1];
        }

        if (s.Contains("O"))
        {
            gameObject.transform.GetChild(1).GetComponent<Image>().sprite = arrSprite[2];
        }

        // With only one level there is nothing to choose, so level 1 is played at once.
        if (Globals.NumberOfLevels == 1)
        {
            PlayLevel1();
        }


    }

    /// <summary>
    /// Each PlayLevel handler marks the press, stores its 1-based level number and calls
    /// SwitchToGame. SwitchToGame later reads that number as Globals.limit[level - 1].
    /// </summary>
    public void PlayLevel1()

    {
        boolPlayPressed = true;
        Globals.currentGameLevel = 1;
        SwitchToGame();
    }

    public void PlayLevel2()
    {
        boolPlayPressed = true;
        Globals.currentGameLevel = 2;
        SwitchToGame();
    }

    public void PlayLevel3()
    {
        boolPlayPressed = true;
        Globals.currentGameLevel = 3;
        SwitchToGame();

    }

    public void PlayLevel4()
    {
        boolPlayPressed = true;
        Globals.currentGameLevel = 4;
        SwitchToGame();
    }

    public void PlayLevel5()
    {
        boolPlayPressed = true;
        Globals.currentGameLevel = 5;
        SwitchToGame();
    }

    /// <summary>
    /// The chosen level goes to the server first. If that request fails, only Globals.Server_Error
    /// is shown, and no limits or bet status are set.
    /// </summary>
    void SwitchToGame()
    {
        if (!Client.clientObj.Set_Player_Level_Request())
        {
            MessageBox.Show(Globals.Server_Error);
        }
        else
        {

            // For user type 0, both bounds of all seven limit slots of the chosen level are
            // copied, slot 0 to Single through slot 6 to OctoDecuple. For example, level 2 reads
            // Globals.limit[1].
            if (Globals.UserType == 0)
            {
                Globals.MinSingleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
                Globals.MaxSingleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
                Globals.MinDoubleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[1]);
                Globals.MaxDoubleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[1]);
                Globals.MinTripleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[2]);
                Globals.MaxTripleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[2]);
                Globals.MinQuadrupleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[3]);
                Globals.MaxQuadrupleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[3]);
                Globals.MinHextupleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[4]);
                Globals.MaxHextupleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[4]);
                Globals.MinDuoDecupleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[5]);
                Globals.MaxDuoDecupleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[5]);
                Globals.MinOctoDecupleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[6]);
                Globals.MaxOctoDecupleValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[6]);
            }


            // Only draw types containing "T" or "O" ask whether bets are still open; other types
            // leave Globals.boolCanPlaceBets unchanged.
            string s = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
            if ((s.Contains("T")) || (s.Contains("O")))
            {
                #region No More Bets Check
                if (KRDB.objKrdb.Get_Bet_Status())
                {
                    Globals.boolCanPlaceBets = true;
                }
                else
                {
                    Globals.boolCanPlaceBets = false;
                    // Server_Error keeps this text until something else overwrites it, so later
                    // displays of Globals.Server_Error show the closed-table message.
                    Globals.Server_Error = "Table Closed For Bets!!\nNo More Bets!!";
                    if ((Globals.isMobile == true) && (Globals.isAmericanRoullete == false))
                        MessageBox.Show("Table Closed For Bets!!\nNo More Bets!!");
                    else
                        MessageBox.Show("Table Closed For Bets!!\nNo More Bets!!");
                }
                #endregion
            }
        }

    }

    void Update()
    {
        // Re-sends the level every frame while a level is set but no PlayLevel handler ran in this
        // component. It stops once the block below deactivates the selector.
        if (Globals.currentGameLevel != -1 && boolPlayPressed == false)
        {
            SwitchToGame();
        }

        // Both branches set RouletteStarted and deactivate this object, so this hand-over happens
        // once.
        if (Globals.isDataAvailabel && Globals.currentGameLevel != -1)
        {
            if((m_mobilerouleteObj != null) && (Globals.m_gameIndex == 3))
            {     
                GameObject InstantiatedRoulette = Instantiate(m_mobilerouleteObj);
                Globals.RouletteStarted = true;
                gameObject.SetActive(false);
            }
            else
            {
                Globals.RouletteStarted = true;
                foreach (GameObject obj in m_canvas)
                {
                    obj.SetActive(true);
                }

                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns to the scene named by m_gameName[m_gameIndex] and clears the current game. LoadScene
    /// takes effect at the end of the frame, so the ecount reset after it still runs.
    /// </summary>
    public void BackToMenu()
    {
        Globals.RouletteStarted = false;
        Globals.CurrentGameNumber = -1;
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);

        Globals.ecount = 0;
    }

}// EOC
