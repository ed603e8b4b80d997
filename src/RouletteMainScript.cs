/*
 * Drives one roulette table scene in Unity: at startup it copies scene objects and table limits
 * into the shared Globals, then tracks the chips placed on bet buttons and runs the Play, Reset,
 * Undo, Last Bet and Double Up actions, as well as table and tier zoom. Each bet lives on a
 * ButtonMouseEvent as CurrentBet, and the chip GameObject for that button is kept in
 * CoinInstances. Play saves the bets into Globals.objLastBet through createLastBet before it
 * submits them through Client. LastBet, DoubleUp and one branch of Undone read that saved bet back
 * by rebuilding each button's name. Undone needs the three Globals stacks StackTag, stackUndo and
 * stackUndoVal to be pushed and popped together, and most actions act only while
 * Globals.boolInteractable is true.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Text;
using Drarolia;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// One instance runs per scene and is reachable statically through m_roulMainScript; most of its
/// state lives in static fields and in Globals so that other scripts can read it.
/// </summary>
public class RouletteMainScript : MonoBehaviour
{
    #region "Declaration"

    public Text m_Drtime;
    public Text m_Drdate;
    public Text m_DrOltid;
    public Text m_txtPlayerId;
    public Text txttranid;
    public Text m_level;
    public GameObject messageBox;

    public static int level;

    // Drag And Drop Prefabs in the editor into this array
    public GameObject[] chipPrefabs;

    // Text to display the user's balance
    public Text balanceText;

    // Text to display the user's bet on the current turn
    public Text totalBettext;
    #region "win tetx winning"

    public Text winamouttext;

    #endregion

    /// <summary>
    /// Found by name in Start and kept static, so chip placement and AnchorsToCornersChild can
    /// parent to it without an instance. It is a separate lookup from the CoinInstancesContainer
    /// field, which Reset and the failure path in Play clear.
    /// </summary>
    public static GameObject coinInstancesContainer;

    /// <summary>
    /// Filled in Start with 38 entries in the ARoulette scene and 37 otherwise.
    /// DisableMouseOverImages indexes TierMouseOverImages with the count of this array, so both
    /// arrays must have the same length.
    /// </summary>
    public static GameObject[] MouseOverImages;
    public static GameObject[] TierMouseOverImages;
    public bool showTooltip = false;
    public GameObject BetButtons;
    public GameObject CoinInstancesContainer;
    /// <summary>
    /// Every ButtonMouseEvent under BetButtons, gathered once in Start. createLastBet writes rows
    /// in this index order, and several loops here touch the first 157 entries directly, so the
    /// hierarchy must hold at least that many buttons.
    /// </summary>
    public ButtonMouseEvent[] BetButtonsChilds;
    public GameObject m_Chippanel;
    // Keep an array of the Gameobjects that are instantiated
    public static List<GameObject> CoinInstances = new List<GameObject>();
    /// <summary>
    /// Ten slots, filled in Start by Array.Copy from chipPrefabs. If chipPrefabs has more than ten
    /// entries, that copy throws an ArgumentException.
    /// </summary>
    public static GameObject[] chips = new GameObject[10];

    public static string message;
    private static int chipSelected;
    private static string tooltipTxt;
    private static Vector2 tooltipsize = new Vector2(125, 80);
    public GameObject m_tablemask;
    /// <summary>
    /// Overwritten with the mouse position on every frame in Update.
    /// </summary>
    private static Vector2 tootlTipPosition = new Vector2(0, 0);
    public Button m_doubleUp;
    public Button m_lastbeButtont;

    public GameObject objPlay;
    public Button m_autoButton;
    public Button m_undo;
    public Button m_reset;

    public Toggle deleteBetToggle;
    public Transform deleteBetToggle123;
    public Transform deleteBetToggle1;
    public Text m_ShowToolTipText;

    /// <summary>
    /// Scratch state shared by DoubleUp, LastBet and Undone: the chip amount being applied and, on
    /// the next line, the button it is applied to. Reset clears both.
    /// </summary>
    public static int recordedChipValue = 0;
    public static ButtonMouseEvent recordedBetButton = null;
    public static string toolTipPayoutsRatio;
    public static float toolTipBet = 0, toolTipPays = 0, toolTipMinBet = 0, toolTipMaxBet = 0;
    public static bool boolDestroyTrophy = false;
    public static bool boolResetCoins = false;
    /// <summary>
    /// Set in Awake from the dr_type bytes of the current game. The Contains checks for "O", "F"
    /// and "T" choose the flow, and Play and Reset also read drtype[0], so those paths need a
    /// non-empty string.
    /// </summary>
    public static string drtype = "";
    public GUISkin myGUI;
    /// <summary>
    /// Working values for the upper-limit checks in DoubleUp and LastBet: the index that
    /// RouletteManager.roulette_index returns for a button's number set, which is -1 when there is
    /// none, and the amount stored at that index in RouletteManager.RouletteBets.
    /// </summary>
    public int PreviousBetIndex;
    public int PreviousBet;
    // Coinsinstance Container to store all coininstances to show the win coins..
    public GameObject WinCoinInstancesContainer;
    // Swap Object TransForm Instance that gets a copy of the transform from sender object
    // that contains all spwaned gameobject containers
    public GameObject m_swapObject;
    // Swap Object Instance's TransForm that are available on the same Parent 
    // and gets the copy before clearing the SwapObject
    public Vector3 m_swapObjectTransForm;
    /// <summary>
    /// Set in Awake to the running instance. ButtonClick, Reset, Play and the static helpers reach
    /// scene objects through it, so only one instance should be active at a time.
    /// </summary>
    public static RouletteMainScript m_roulMainScript;
    /// <summary>
    /// Backing field for DeleteBetFlag; it is true while the delete-bet toggle is on.
    /// </summary>
    public static bool deleteBetFlag;


    public GameObject m_upObj;
    public GameObject m_timerBackGround;
    public Light m_light;
    public GameObject m_downObj;
    public Canvas m_canvas;
    public static GameObject Coin;
    public GameObject[] m_imageMasks;
    public Transform m_mainCameraTransform;
    public InputField autoInputField;
    Touch touch;
    private bool m_mouseUp;
    #endregion

    #region "Roulette Min Max"

    private LineRendering[] LINEOBJS;
    public Text m_inmin, m_outmin, m_inmax, m_outmax;
    #endregion
    public Button m_coinbuttimage , m_zoomoutbutt ;
    public GameObject m_sideMenu;
    public GameObject m_TierImage;
    /// <summary>
    /// Set to true in Start and cleared by the first OpenSidePAge call, so the mobile chip panel's
    /// play scheme is updated only once per scene load.
    /// </summary>
    bool m_instancontrol;

    public Animator m_TierAnim ;
    /// <summary>
    /// Copies the local transform of the swap object onto the win-chip container through the static
    /// instance; the container's parent does not change.
    /// </summary>
    public void ButtonClick()
    {
        m_roulMainScript.CopyTransform(m_roulMainScript.WinCoinInstancesContainer.transform, m_roulMainScript.m_swapObject.transform);
    }

    /// <summary>
    /// Copies local position, rotation and scale from src to dst. These values are relative to each
    /// object's own parent, so the two objects match on screen only when they share a parent, which
    /// Reset sets up before it calls this.
    /// </summary>
    public void CopyTransform(Transform dst, Transform src)
    {
        dst.localPosition = src.localPosition;
        dst.localRotation = src.localRotation;
        dst.localScale = src.localScale;
    }

    /// <summary>
    /// Static wrapper over deleteBetFlag with no other logic. DeleteBetToggleValueChanged, Play and
    /// Reset set it alongside the toggle's own state.
    /// </summary>
    public static bool DeleteBetFlag
    {
        set
        {
            deleteBetFlag = value;
        }
        get
        {
            return deleteBetFlag;
        }
    }

    public GameObject m_betsTierschild;
    public Image m_tierMaskImage;
    /// <summary>
    /// True between zoomInTier and zoomOutTier. While it is set, Reset and LastBet keep the
    /// bet-button line renderers off, and LastBet leaves the Play button non-interactable.
    /// </summary>
    public bool TierZoomBoolVal;
    public Animator m_RouletteGameobjZoom;
    public Transform TableGameobject;
    public Transform CoinElement;
    public Transform ZoomInTable;
    public Transform ChipPanelToZoom;
    public Transform ZoomOutTable;
    public Transform ChipPanelToZoomout;
    public Camera ToMiddleCamera;
    public Button ZoomInButton;
    public GameObject BottomPannel;
    public GameObject ZoomOutButton;
    public Toggle ToggleToZoom;
    public Button ZoomTableButton;
    public Sprite[] ZoomButtonImage;
    public int anim = 5;
    #region "Unity Callback funtions"
    /// <summary>
    /// Runs before any Start, so m_roulMainScript and drtype are ready when other scripts start.
    /// The chip named in Globals.RouletteChipSelected is enlarged to 1.2, the same scale Reset
    /// gives it back.
    /// </summary>
    void Awake()
    {
        m_roulMainScript = this;
		// Reads the dr_type bytes of the current game as UTF-8. A game number outside GameList
		// throws here and stops the rest of Awake.
		drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
		Coin = GameObject.Find(Globals.RouletteChipSelected);
		if (Coin != null)
		{
			Coin.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		}
    }

	/// <summary>
	/// Prepares the table for the first round. It publishes Text references to Globals, fills the
	/// limit labels and mouse-over arrays, copies the chip prefabs and hooks up the delete toggle,
	/// then opens betting with zeroed totals. BetButtonsChilds and coinInstancesContainer are found
	/// here, and later methods depend on them.
	/// </summary>
	void Start()
    {
        // Setting Testing Text
        if (!Globals.isMobile || Globals.isAmericanRoullete)
        {
            GameObject.Find("TestingText").transform.GetComponent<Text>().text = Globals.TestingText;
            GameObject.Find("TestingText").transform.GetComponent<Text>().color = Color.red;
        }
        
		// Mobile American tables open zoomed in, with the same flag, zoom-in button and sprite 0
		// that ZoomTableImage leaves after it sets the flag to true.
		if (Globals.isMobile&&Globals.isAmericanRoullete)
		{
            Globals.IsZoomArRoulette = true;
            ZoomInButton.gameObject.SetActive(true);
            ZoomTableButton.GetComponent<Image>().sprite = ZoomButtonImage[0];
		}
        m_instancontrol = true;
        // Resets the client's transaction id and the grand bet and win totals for a fresh table.
        Client.clientObj.trans_id = 0;
		VirtualKeybourdScript.current = EventSystem.current;
        ChipSelected = 1;
        Globals.grandbet = 0;

        Globals.grandwin = 0;
        // Globals keeps these Text references so that code outside this class can update the bet,
        // balance and win displays.
        Globals.totalBettext = totalBettext;
        Globals.balanceText = balanceText;
        Globals.totalWinText = winamouttext;

        if (m_txtPlayerId != null)
            m_txtPlayerId.text = Globals.machine.ToString();

        // Collected once, so buttons added under BetButtons later are not seen by Play, Reset or
        // createLastBet.
        BetButtonsChilds = BetButtons.GetComponentsInChildren<ButtonMouseEvent>();

        // This static lookup finds the container only if it is active in the scene at this point.
        coinInstancesContainer = GameObject.Find("CoinInstancesContainer");

        // In the ARoulette scene, the current positions of the chip panel, table and delete toggle
        // are saved into the zoom-out placeholders, so ZoomOutTabelARoulette has a layout to
        // return to even before the first zoom in.
        if ("ARoulette" == SceneManager.GetActiveScene().name)
        {
            ChipPanelToZoomout.GetComponent<RectTransform>().position = CoinElement.GetComponent<RectTransform>().position;
            ZoomOutTable.GetComponent<RectTransform>().position = TableGameobject.GetComponent<RectTransform>().position;
            ZoomOutTable.GetComponent<RectTransform>().sizeDelta = TableGameobject.GetComponent<RectTransform>().sizeDelta;
            deleteBetToggle1.GetComponent<RectTransform>().position = deleteBetToggle.GetComponent<RectTransform>().position;
        } 
        // Fills the inside and outside min/max labels from the limit entry of the current level;
        // levels 1 to 5 map to entries 0 to 4. Inside values come from column 0 of ld0 and ld1,
        // and outside values from column 6. For level 3, m_inmin shows limit[2].ld0[0] and
        // m_outmax shows limit[2].ld1[6]. Any other level leaves the labels as they are. Only
        // m_inmin and m_inmax are checked, so m_outmin and m_outmax must be assigned whenever
        // those two are.
        if (m_inmin != null && m_inmax != null)
        {
            
                if (Globals.currentGameLevel == 1)
                {
                    m_inmin.text = Globals.limit[0].ld0[0];
                    m_inmax.text = Globals.limit[0].ld1[0];
                    m_outmin.text = Globals.limit[0].ld0[6];
                    m_outmax.text = Globals.limit[0].ld1[6];
                }

                else if (Globals.currentGameLevel == 2)
                {
                    m_inmin.text = Globals.limit[1].ld0[0];
                    m_inmax.text = Globals.limit[1].ld1[0];
                    m_outmin.text = Globals.limit[1].ld0[6];
                    m_outmax.text = Globals.limit[1].ld1[6];
                }
                else if (Globals.currentGameLevel == 3)
                {
                    m_inmin.text = Globals.limit[2].ld0[0];
                    m_inmax.text = Globals.limit[2].ld1[0];
                    m_outmin.text = Globals.limit[2].ld0[6];
                    m_outmax.text = Globals.limit[2].ld1[6];
                }
                else if (Globals.currentGameLevel == 4)
                {
                    m_inmin.text = Globals.limit[3].ld0[0];
                    m_inmax.text = Globals.limit[3].ld1[0];
                    m_outmin.text = Globals.limit[3].ld0[6];
                    m_outmax.text = Globals.limit[3].ld1[6];
                }
                else if (Globals.currentGameLevel == 5)
                {
                    m_inmin.text = Globals.limit[4].ld0[0];
                    m_inmax.text = Globals.limit[4].ld1[0];
                    m_outmin.text = Globals.limit[4].ld0[6];
                    m_outmax.text = Globals.limit[4].ld1[6];
                }
                
        }
		// The timer background is hidden for draw types that contain "O" and shown for all others.
		if (m_timerBackGround)
        {
            if (drtype.Contains("O"))
            {
				m_timerBackGround.SetActive(false);
            }
            else
            {
				m_timerBackGround.SetActive(true);
			}
           
           
        }
        // Loads MouseOver Images and MouseOver Tier Images
        if ((Globals.isMobile == false) || Globals.isAmericanRoullete)
        {
            if ("ARoulette" == SceneManager.GetActiveScene().name)
            {
                MouseOverImages = new GameObject[38];
                TierMouseOverImages = new GameObject[38];
            }
            else
            {
                MouseOverImages = new GameObject[37];
                TierMouseOverImages = new GameObject[37];
            }
            for (int i = 0; i < MouseOverImages.Length; i++)
            {
                MouseOverImages[i] = GameObject.Find("ButtonMouseOver" + i.ToString());
                TierMouseOverImages[i] = GameObject.Find("" + i.ToString() + "T");
            }
        }
        // Copies the inspector prefabs into the static chips array so that static code can reach
        // them.
        System.Array.Copy(chipPrefabs, chips, chipPrefabs.Length);
        // The Play button is hidden for draw types that contain "F" and shown for all others.
        if (drtype.Contains("F"))
        {
            objPlay.SetActive(false);
        }
        else
        {
            objPlay.SetActive(true);
        }
        DeleteBetFlag = false;
        // The listener ignores the bool it receives; DeleteBetToggleValueChanged reads toggle.isOn
        // itself.
        deleteBetToggle.onValueChanged.AddListener(
            delegate(bool flag) { DeleteBetToggleValueChanged(deleteBetToggle); }
        );
        // Opens the betting phase: interaction is allowed, bet and win totals are zeroed and the
        // win label is refreshed.
        Globals.boolInteractable = true;
        Globals.UserMoney = Globals.UserMoney;
        Globals.TotalBet = 0.0f;
        Globals.TotalWin = 0.0f;
        winamouttext.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
        // Update watches ecount; zeroing it here stops an old value from triggering a Reset on the
        // first frame.
        Globals.ecount = 0;

        // ChipPanel must exist in the scene. On desktop or American builds its ChipScript receives
        // the current level now, while mobile European builds leave the matching MobileChipScript
        // call to the first OpenSidePAge.
        GameObject cPanel =  GameObject.Find("ChipPanel");
        if (!Globals.isMobile || Globals.isAmericanRoullete)
            cPanel.GetComponent<ChipScript>().PlaySchemeUpdate(Globals.currentGameLevel);
      
        if (Globals.isMobile && !Globals.isAmericanRoullete )
        {
            GameObject.Find("HistoryButton").GetComponent<Button>().GetComponent<History>().enabled = true;
        }
        if (m_autoButton != null) { 
            m_autoButton.gameObject.SetActive(true);
		}
        // On mobile, outside ARoulette, the individual tier group buttons start disabled and
        // ignore raycasts; zoomInTier turns them on and zoomOutTier turns them off again.
        if ("ARoulette" != SceneManager.GetActiveScene().name)
        {
            for (int i = 0; i < (m_betsTierschild.transform.childCount); i++)
            {
                if (m_betsTierschild.transform.GetChild(i).tag == "TiersGroup" && Globals.isMobile)
                {
                    m_betsTierschild.transform.GetChild(i).GetComponent<Button>().enabled = false;
                    m_betsTierschild.transform.GetChild(i).GetComponent<Image>().raycastTarget = false;
                }
            }
        }
        
	}

    /// <summary>
    /// Keeps delete mode, the chip overlays and the Double Up button in step with the toggle: while
    /// the toggle is on, Double Up cannot be pressed. The Last Bet button is refreshed from
    /// isLastBetAvailable only when the American table is not zoomed.
    /// </summary>
    void DeleteBetToggleValueChanged(Toggle toggle)
    {
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
        }
        if (toggle.isOn == true)
        {
            DeleteBetFlag = true;
            DeleteBetEventHandler(true);
            if (!Globals.IsZoomArRoulette)
            {
                m_lastbeButtont.interactable = isLastBetAvailable();
            }
            m_doubleUp.interactable = false;
        }
        else
        {
            DeleteBetFlag = false;
            DeleteBetEventHandler(false);
            if (!Globals.IsZoomArRoulette)
            {
                m_lastbeButtont.interactable = isLastBetAvailable();
            }
            m_doubleUp.interactable = true;
        }
    }

    /// <summary>
    /// Runs every frame. It stores the mouse position for the tooltip, and for draw types that
    /// contain "O" it turns a non-zero Globals.ecount into one Reset. ecount is cleared first so
    /// that the reset fires once per signal, and boolInteractable is set first because Reset does
    /// nothing while it is false.
    /// </summary>
    void Update()
    {
		tootlTipPosition = Input.mousePosition;
        if (Globals.ecount != 0 && drtype.Contains("O"))
        {
            Globals.ecount = 0;
            print("In Update Calling Reset");
            Globals.boolInteractable = true;
            Reset();
        }
    }
    /// <summary>
    /// Doubles every bet still on the table that matches the saved last bet. A first pass sums the
    /// current amounts and stops at the first button whose doubled bet would pass its upper limit.
    /// Only if that pass reached every row and twice the sum fits in UserMoney does a second pass
    /// add each button's bet to itself. It then pushes a null button with value 2 onto the undo
    /// stacks, which Undone reads as "halve each last-bet button".
    /// </summary>
    public void DoubleUp()
    {
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
        }
        // The last win is cleared even when nothing ends up doubled.
        Globals.TotalWin = 0.0f;
        int sum = 0;
        if (Globals.boolInteractable)
        {
            // nballs stays null until the first Play builds a last bet through createLastBet.
            if (Globals.objLastBet.nballs != null)
            {
                int i = 0;
                for (i = 0; i < Globals.objLastBet.total; i++)
                {
                    // Rebuilds the button name from a saved row by joining its numbers with '-'
                    // and skipping the -1 padding. For example, the row {5, 8, -1, ...} gives
                    // "5-8", which is looked up first as "BetButtons/5-8" and then as
                    // "TiersButtons/5-8".
                    string s = "";
                    for (int j = 0; j < Globals.objLastBet.nballs.GetLength(1); j++)
                    {
                        if (Globals.objLastBet.nballs[i, j] != -1)
                        {
                            s += Globals.objLastBet.nballs[i, j].ToString();
                            if (j < Globals.objLastBet.nballs.GetLength(1) - 1 && Globals.objLastBet.nballs[i, j + 1] != -1)
                            {
                                s += "-";
                            }
                        }
                    }
                    GameObject objBet = GameObject.Find("BetButtons/" + s);
                    if (objBet == null)
                    {
                        objBet = GameObject.Find("TiersButtons/" + s);
                    }
                    if (objBet != null)
                    {
                        recordedBetButton = objBet.GetComponent<ButtonMouseEvent>();
                        // recordedChipValue is the amount already on the button, so doubling adds
                        // that same amount again.
                        recordedChipValue = recordedBetButton.CurrentBet;
                        sum = sum + recordedChipValue;
                        if (recordedBetButton != null)
                        {
                            // A button whose bet is zero skips the limit check.
                            if (recordedChipValue != 0)
                            {
                                PreviousBetIndex = RouletteManager.roulette_index(recordedBetButton.tupple, recordedBetButton.gameObjectArray);
                                if (PreviousBetIndex != -1)
                                {
                                    PreviousBet = RouletteManager.RouletteBets[PreviousBetIndex];
                                    // Because recordedChipValue equals CurrentBet, this compares
                                    // twice the bet, and twice the bet plus PreviousBet, with
                                    // upperlimit. For a bet of 30 and an upper limit of 50, 60
                                    // exceeds 50, so the loop breaks with i below total, and the
                                    // message later names this button's tag.
                                    if ((recordedBetButton.upperlimit < (recordedBetButton.CurrentBet + recordedChipValue)) ||
                                        ((recordedBetButton.CurrentBet + (recordedChipValue + PreviousBet)) > recordedBetButton.upperlimit))
                                    {                                
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }               
                // Compares twice the sum gathered so far with UserMoney, so a sum of 40 needs at
                // least 80. This test runs before the i check, so a low balance reports Low Points
                // even when the loop broke on a limit.
                if (sum * 2 <= Globals.UserMoney)
                {
                    // i equals total only when the first pass met no limit, so doubling happens
                    // for every row or for none.
                    if (i == Globals.objLastBet.total)
                    {
                        i = 0;
                        for (i = 0; i < Globals.objLastBet.total; i++)
                        {
                            string s = "";
                            for (int j = 0; j < Globals.objLastBet.nballs.GetLength(1); j++)
                            {
                                if (Globals.objLastBet.nballs[i, j] != -1)
                                {
                                    s += Globals.objLastBet.nballs[i, j].ToString();
                                    if (j < Globals.objLastBet.nballs.GetLength(1) - 1 && Globals.objLastBet.nballs[i, j + 1] != -1)
                                    {
                                        s += "-";
                                    }
                                }
                            }
                            // isBetButton records whether the name was found under BetButtons;
                            // when it is false, the chip goes to TierImage instead of the main
                            // coin container.
                            bool isBetButton = true;
                            GameObject objBet = GameObject.Find("BetButtons/" + s);
                            if (objBet == null)
                            {
                                objBet = GameObject.Find("TiersButtons/" + s);
                                isBetButton = false;
                            }
                            if (objBet != null)
                            {
                                recordedBetButton = objBet.GetComponent<ButtonMouseEvent>();
                                recordedChipValue = recordedBetButton.CurrentBet;

                                if (recordedBetButton != null)
                                {
                                    if (recordedChipValue != 0)
                                    {
                                        // For example, a bet of 20 becomes 40 and TotalBet grows
                                        // by 20.
                                        recordedBetButton.CurrentBet = recordedBetButton.CurrentBet + recordedChipValue;
                                        Globals.TotalBet = (Globals.TotalBet + recordedChipValue);
                                        if (recordedBetButton.CurrentBet >= 0)
                                        {
                                            recordedBetButton.instance =
                                                recordedBetButton.Instantiation(
                                                    recordedBetButton.getGameObjectToBeInstantiated());
                                            if (recordedBetButton.instance != null)
                                            {
                                                // On desktop or American builds the chip keeps its
                                                // world position when it is reparented, and
                                                // main-table chips get unit scale. On mobile
                                                // European builds, SetParent with false keeps the
                                                // chip's local values instead.
                                                if (!Globals.isMobile || Globals.isAmericanRoullete)
                                                {
                                                    if (!(isBetButton))
                                                    {
                                                        recordedBetButton.instance.transform.SetParent(GameObject.Find("TierImage").transform);
                                                    }
                                                    else
                                                    {
                                                        recordedBetButton.instance.transform.SetParent(coinInstancesContainer.transform);
                                                        recordedBetButton.instance.transform.localScale = new Vector3(1f, 1f, 1f);
                                                    }
                                                }
                                                else
                                                {
                                                    if (!(isBetButton))
                                                    {
                                                        recordedBetButton.instance.transform.SetParent(GameObject.Find("TierImage").transform, false);
                                                    }
                                                    else
                                                    {
                                                        recordedBetButton.instance.transform.SetParent(coinInstancesContainer.transform, false);
                                                    }
                                                   
                                                }
                                                recordedBetButton.instance.transform.GetComponentInChildren<Text>().text = Globals.GetCoinAmount(recordedBetButton.CurrentBet);
                                                CoinInstances.Add(recordedBetButton.instance);
                                                #region "Store Sound Data for Coin"
                                                // Each chip is also recorded in Globals.m_looseObj
                                                // with the button's loose speed. Reset clears that
                                                // list, and Undone removes the entries of chips it
                                                // destroys.
                                                Globals.LooseObjs LooseObj;
                                                LooseObj.m_sped = recordedBetButton.m_looseSpeed;
                                                LooseObj.LooseObj = recordedBetButton.instance;
                                                Globals.m_looseObj.Add(LooseObj);
                                                #endregion
                                            }
                                        }
                                    }                                  
                                }
                            }
                        }
                        // Pushes the marker entry: the tag, a null button and the value 2. Undone
                        // treats a null button as a last-bet entry and divides each button's bet
                        // by 2, which undoes the doubling.
                        Globals.StackTag.Push(gameObject.tag);
                            Globals.stackUndo.Push(null);
                        Globals.stackUndoVal.Push(2);

                    }
                    else
                
                    {
                        // Reached when the first pass broke on a limit; recordedBetButton is the
                        // button that failed the check.
                        Globals.Server_Error = " You reached Your UpperLimit in  " + recordedBetButton.gameObject.tag;
						MessageBox.Show(Globals.Server_Error);
                    }
                }
                else
                {
                    Globals.Server_Error = "Low Points!!";
					MessageBox.Show(Globals.Server_Error);
                }
            }
            else
            {
                Globals.Server_Error = "No Last Bet Available!!";
				MessageBox.Show(Globals.Server_Error);
            }
        }
    }

    /// <summary>
    /// Hides every mouse-over highlight image; tier highlights are touched only outside ARoulette.
    /// Start must have filled both arrays first, or the loop throws on a null array.
    /// </summary>
    public static void DisableMouseOverImages()
    {
        for (int total = 0; total < MouseOverImages.Length; total++)
        {
            MouseOverImages[total].GetComponent<Image>().enabled = false;
            if ("ARoulette" != SceneManager.GetActiveScene().name)
            {
                TierMouseOverImages[total].GetComponent<Image>().enabled = false;
            }
        }
    }
    #endregion

    /// <summary>
    /// Read-only view of Globals.UserMoney as a double.
    /// </summary>
    public static double Balance
    {
        get { return Globals.UserMoney; }

    }

    /// <summary>
    /// Static chip selection; Start sets it to 1.
    /// </summary>
    public static int ChipSelected
    {
        set { chipSelected = value; }
        get { return chipSelected; }
    }
    #region "Event Handlers" 

    /// <summary>
    /// Submits the current bets. If any button holds a non-zero bet below its lower limit, it
    /// refuses, names that button and resets auto-spin. Otherwise it saves the bets with
    /// createLastBet and, for draw types containing F, O or T, locks the table, hides the editing
    /// controls and passes the scene object to Client.clientObj.Submit_Data. Interaction stays off
    /// until it is turned back on before a Reset, as Update and the failure path here do.
    /// </summary>
    public void Play()
    {
        // On a zoomed American table with an "O" draw, the normal layout is restored first so that
        // the hidden bottom-panel children come back.
        if (Globals.IsZoomArRoulette)
        {
            if ("ARoulette" == SceneManager.GetActiveScene().name && drtype.Contains("O"))
            {
                ZoomOutTabelARoulette();
            }
        }
        if (Globals.TotalBet > 0 && Globals.boolInteractable)
        {
            for (int i = 0; i < BetButtonsChilds.Length; i++)
            {
                if (BetButtonsChilds[i].CurrentBet != 0)
                {
                    // For example, a button holding 5 with a lower limit of 10 stops the play with
                    // the message and returns before createLastBet, so the saved last bet does not
                    // change.
                    if (BetButtonsChilds[i].CurrentBet < BetButtonsChilds[i].lowerlimit)
                    {
                        MessageBox.Show("Lower Limit for " + BetButtonsChilds[i].name + " is " + (BetButtonsChilds[i].lowerlimit).ToString());
                        AutoSpinControler.thisObj.reset();
                        return;
                    }
                }

            }
            // The last bet is overwritten on every accepted play, before submission, so it stays
            // saved even if the submission fails.
            createLastBet();
            if (drtype.Contains("F")||drtype.Contains("O") || drtype.Contains("T"))
            {
                foreach (LineRendering line in m_roulMainScript.BetButtons.GetComponentsInChildren<LineRendering>())
                {
                    line.isSelecting = false;
                    line.GetComponent<LineRendering>().enabled = false;
                }
                // From here on no bet editing is allowed; DoubleUp, LastBet, Undone and Reset all
                // check this flag.
                Globals.boolInteractable = false;

                deleteBetToggle.isOn = false;
                deleteBetToggle.gameObject.SetActive(false);
                TopLeftCamera.topLeftCameraObject.exitGameButton.interactable = false;
                DeleteBetFlag = false;
                m_lastbeButtont.gameObject.SetActive(false);
                m_doubleUp.gameObject.SetActive(false);
                m_undo.gameObject.SetActive(false);
                m_reset.gameObject.SetActive(false);
                deleteBetToggle.gameObject.SetActive(false);
                // drtype is non-empty here because it contained F, O or T. The Play button is
                // hidden only when the string starts with O.
                if (drtype[0] == 'O')
                {
                    objPlay.gameObject.SetActive(false);
                }
                // When no auto-spins are pending, the auto-spin window is closed and its button is
                // hidden for the round.
                if ((AutoSpinControler.thisObj != null) && (AutoSpinControler.thisObj.spin == 0))
                {
                    AutoSpinControler.thisObj.OnClickAutoClose();
                    m_autoButton.gameObject.SetActive(false);
                }
                m_Chippanel.SetActive(false);
                // An exception while disabling the tier image or submitting cancels the bet: every
                // button bet is cleared, the chips are destroyed, the tier image accepts clicks
                // again, and Reset runs with interaction re-enabled.
                try
                {
                    if ("ARoulette" != SceneManager.GetActiveScene().name)
                    {
                        m_TierImage.transform.GetComponent<Button>().enabled = false;
                        m_TierImage.transform.GetComponent<Image>().raycastTarget = false;
                    }
                    string sVal = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
                    Client.clientObj.Submit_Data(this.gameObject);
                    Debug.Log("play +++" + Client.clientObj);
                }
                catch (Exception)
                {
                    MessageBox.Show("Bet Not Placed... ");
                    for (int c = 0; c < BetButtonsChilds.Length; c++)
                    {
                        BetButtonsChilds[c].CurrentBet = 0;
                    }
                    for (int j = 0; j < CoinInstancesContainer.GetComponent<Transform>().childCount; j++)
                    {
                        // Destroy takes effect only at the end of the frame, so childCount and the
                        // child indices stay stable while this loop runs.
                        Destroy(CoinInstancesContainer.GetComponent<Transform>().GetChild(j).gameObject);
                    }
                    if ("ARoulette" != SceneManager.GetActiveScene().name)
                    {
                        m_TierImage.transform.GetComponent<Button>().enabled = true;
                        m_TierImage.transform.GetComponent<Image>().raycastTarget = true;
                    }
                    Globals.boolInteractable = true;
                    Reset();
                    return;
                }
                // Marks that a bet was placed this round; Reset clears the mark.
                Globals.timerBetPlaced = true;
            }

            // Also reached for draw types without F, O or T, which lock the table without
            // submitting.
            Globals.boolInteractable = false;
        }
        else if (Globals.TotalBet == 0)
        {
            Globals.Server_Error = " Please Place Bet ";
			MessageBox.Show(Globals.Server_Error);
        }
    }

    /// <summary>
    /// Rewrites Globals.objLastBet from the buttons with a non-zero bet, in BetButtonsChilds order.
    /// Each row stores the button's number count in tupple, its numbers in nballs padded with -1 up
    /// to 18 columns, and its bet in nbet; total counts the rows. For a button with tupple 2,
    /// numbers {5, 8} and bet 10, the row is tupple 2, nballs {5, 8, -1, ... -1}, nbet 10. The
    /// arrays hold 207 rows, so tupple must not exceed 18 and no more than 207 buttons may carry
    /// bets.
    /// </summary>
    private void createLastBet()
    {
        Globals.objLastBet.tupple = new int[207];
        Globals.objLastBet.nballs = new int[207, 18];
        Globals.objLastBet.nbet = new int[207];
        Globals.objLastBet.total = 0;
        int i = 0;
        for (int j = BetButtonsChilds.Length + 41, n = 0; n < j; n++)
        {
            // Rows are written only for n below BetButtonsChilds.Length.
            if (n < BetButtonsChilds.Length && BetButtonsChilds[n].CurrentBet != 0)
            {
                Globals.objLastBet.tupple[Globals.objLastBet.total] = BetButtonsChilds[n].tupple;
                i = 0;
                // i lives outside the loop so that the padding loop continues from where the copy
                // stopped.
                for (; i < BetButtonsChilds[n].tupple; i++)
                {
                    Globals.objLastBet.nballs[Globals.objLastBet.total, i] = BetButtonsChilds[n].gameObjectArray[i];
                }
                for (; i < 18; i++)
                {
                    Globals.objLastBet.nballs[Globals.objLastBet.total, i] = -1;
                }
                Globals.objLastBet.nbet[Globals.objLastBet.total] = BetButtonsChilds[n].CurrentBet;
                Globals.objLastBet.total++;
            }


        }
    }

    /// <summary>
    /// Returns the table to an empty betting state. The button re-enable at the top runs in every
    /// case, but everything else runs only while boolInteractable is true, so the lock from Play
    /// must be lifted first. It clears all bets, destroys placed and won chips, empties the undo
    /// stacks and hides trophies. When no auto-spins are pending, it also brings back the controls
    /// that Play hid.
    /// </summary>
    public void Reset()
    {
        // GetComponentsInChildren skips inactive objects by default, so only buttons on active
        // objects are found. Buttons that Play deactivated come back later in this method through
        // SetActive.
        Button[] m_ButtonAllArray = GameObject.Find("CanvasMain").GetComponent<Canvas>().GetComponentsInChildren<Button>();
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
        }
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            // On mobile European builds the buttons stay as they are while the auto-spin window is
            // open.
            if (!(AutoSpinControler.thisObj.window.activeSelf))
            {
                foreach (var item in m_ButtonAllArray)
                {
                    item.interactable = true;
                }
            }
        }
        else
        {
            foreach (var item in m_ButtonAllArray)
            {
                item.interactable = true;
            }

        }
        if (Globals.boolInteractable)
        {
            Globals.IsDoublePlay = false;
            Globals.TotalBet = 0.0f;
            // Play cannot be pressed until a new bet is placed.
            objPlay.GetComponent<Button>().interactable = false;
            Globals.timerBetPlaced = false;
            deleteBetToggle.isOn = false;
            RouletteMainScript.DeleteBetFlag = false;
            if (StopBall.tempObjTrophy != null)
            {
                StopBall.tempObjTrophy.SetActive(false);
                if (Globals.isMobile && !Globals.isAmericanRoullete)
                {
                    StopBall.m_stopBall.M_canvasTrophy.SetActive(false);
                }
            }
            if (StopBallPostion.tempObjTrophy != null)
            {
                StopBallPostion.tempObjTrophy.SetActive(false);
            }
            recordedBetButton = null;
            recordedChipValue = 0;
            Globals.m_winObj.Clear();
            Globals.m_looseObj.Clear();
            for (int i = 0; i < BetButtonsChilds.Length; i++)
            {
                BetButtonsChilds[i].CurrentBet = 0;
            }
            if ("ARoulette" != SceneManager.GetActiveScene().name)
            {
                // Outside ARoulette, the tier group buttons are cleared separately because they
                // are not under BetButtons.
                for (int i = 0; i < (m_betsTierschild.GetComponent<Transform>().childCount); i++)
                {
                    m_betsTierschild.transform.GetChild(i).GetComponent<ButtonMouseEvent>().CurrentBet = 0;
                }
            }
            for (int j = 0; j < CoinInstancesContainer.GetComponent<Transform>().childCount; j++)
            {
                Destroy(CoinInstancesContainer.GetComponent<Transform>().GetChild(j).gameObject);
            }
            if (Globals.isMobile && !Globals.isAmericanRoullete)
            {
                // Only chips added after the fixed children are destroyed. On mobile European
                // builds child 0 of TierImage is kept. On desktop and American builds outside
                // ARoulette, children 0 to 2 are kept.
                for (int i = 1; i < (GameObject.Find("TierImage").GetComponent<Transform>().childCount); i++)
                {
                    Destroy(GameObject.Find("TierImage").GetComponent<Transform>().GetChild(i).gameObject);
                }
            }
            else
            if (!Globals.isMobile || Globals.isAmericanRoullete)
            {

                if ("ARoulette" != SceneManager.GetActiveScene().name)
                {
                    for (int i = 3; i < (GameObject.Find("TierImage").GetComponent<Transform>().childCount); i++)
                    {
                        Destroy(GameObject.Find("TierImage").GetComponent<Transform>().GetChild(i).gameObject);
                    }
                }
            }
            if (!Globals.isMobile || Globals.isAmericanRoullete)
            {
                // Loop to destroy winning spwaned Objects on UI
                for (int i = 0; i < WinCoinInstancesContainer.GetComponent<Transform>().childCount; i++)
                {
                    // Won chips are removed in the same way; because Destroy is deferred, the
                    // indices hold during the loop.
                    Destroy(WinCoinInstancesContainer.GetComponent<Transform>().GetChild(i).gameObject);
                }

                if ("ARoulette" != SceneManager.GetActiveScene().name)
                {
                    for (int i = 1; i < (GameObject.Find("TierImageDesktop").GetComponent<Transform>().childCount); i++)
                    {
                        Destroy(GameObject.Find("TierImageDesktop").GetComponent<Transform>().GetChild(i).gameObject);
                    }
                }

                // Reset the Get Parents to Original Positions on the Same UI hiererchy as coinsntaces!!!
                WinCoinInstancesContainer.transform.SetParent(CoinInstancesContainer.transform.parent);
                // Copy Transfrom
                CopyTransform(WinCoinInstancesContainer.transform, CoinInstancesContainer.transform);
            }

            // The three undo stacks are cleared together so that they keep the same depth.
            CoinInstances.Clear();
            Globals.StackTag.Clear();
            Globals.stackUndo.Clear();
            Globals.stackUndoVal.Clear();
            m_undo.interactable = false;
            m_reset.interactable = false;
            deleteBetToggle.interactable = false;
            // Controls come back only when no auto-spins are pending. In ARoulette, Last Bet and
            // Reset come back only while the table is not zoomed; other scenes always bring them
            // back.
            if ((AutoSpinControler.thisObj != null) && (AutoSpinControler.thisObj.spin == 0))
            {
                if (("ARoulette" == SceneManager.GetActiveScene().name) && (!Globals.IsZoomArRoulette))
                {
                    m_lastbeButtont.gameObject.SetActive(true);
                    m_lastbeButtont.interactable = isLastBetAvailable();
                    m_reset.gameObject.SetActive(true);
                }
                if ("ARoulette" != SceneManager.GetActiveScene().name)
                {
                    m_lastbeButtont.gameObject.SetActive(true);
                    m_lastbeButtont.interactable = isLastBetAvailable();
                    m_reset.gameObject.SetActive(true);
                }
                m_doubleUp.gameObject.SetActive(false);
                m_doubleUp.interactable = false;
                m_autoButton.gameObject.SetActive(true);
                m_undo.gameObject.SetActive(true);
                deleteBetToggle.gameObject.SetActive(true);
                TopLeftCamera.topLeftCameraObject.exitGameButton.interactable = true;
                autoInputField.interactable = true;
                if (drtype[0] == 'O')
                {
                    objPlay.gameObject.SetActive(true);
                }
                m_Chippanel.SetActive(true);
                if ((AutoSpinControler.thisObj != null) && (AutoSpinControler.thisObj.spin == 0))
                {
                    m_autoButton.interactable = true;
                    AutoSpinControler.thisObj.start.interactable = true;
                }
                else
                {
                    AutoSpinControler.thisObj.stop.interactable = true;
                }
                foreach (LineRendering line in m_roulMainScript.BetButtons.GetComponentsInChildren<LineRendering>())
                {
                    line.GetComponent<LineRendering>().enabled = true;
                }
            }
            if (Coin != null)
            {
                Coin.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            Globals.TotalBet = 0.0f;
            Globals.TotalWin = 0.0f;
            winamouttext.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
			// Stops any auto-spin loop.
			AutoSpinControler.thisObj.loop = false;
            if (Globals.isMobile && !Globals.isAmericanRoullete)
            {
                // With the tier view zoomed, or with the side menu open on mobile European builds,
                // the first 157 bet-button lines stay off even though the block above turned them
                // on.
                if (m_roulMainScript.TierZoomBoolVal || m_roulMainScript.m_sideMenu.activeSelf)
                {
                    for (int i = 0; i < 157; i++)
                    {
                        BetButtonsChilds[i].GetComponent<LineRendering>().enabled = false;
                    }
                }
            }
            else if (m_roulMainScript.TierZoomBoolVal)
            {
                for (int i = 0; i < 157; i++)
                {
                    BetButtonsChilds[i].GetComponent<LineRendering>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Shows or hides the Overlay child of every placed chip to mark delete mode. Each chip in
    /// CoinInstances must have a child named Overlay. Nothing changes while the table is locked.
    /// </summary>
    public void DeleteBetEventHandler(bool flag)
    {
        if (Globals.boolInteractable)
        {
            for (int i = 0; i < CoinInstances.Count; i++)
            {
                CoinInstances[i].transform.Find("Overlay").gameObject.SetActive(flag);
            }
        }
    }

    /// <summary>
    /// Reverses the newest entry on the undo stacks. An entry with a real button subtracts its chip
    /// value from that button and, for tier groups, from the member buttons through UndoTierBet. A
    /// null button comes from LastBet (value 1) or DoubleUp (value 2) and divides each last-bet
    /// button's bet by that value. So after Double Up a bet of 100 drops by 50, and after Last Bet
    /// a bet of 50 drops to zero.
    /// </summary>
    public void Undone()
    {
        // Turning the toggle off first also hides the overlays through the toggle listener.
        deleteBetToggle.isOn = false;
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
        }
        if (Globals.boolInteractable)
        {
            // All three stacks are popped together; StackTag has no count check of its own, so it
            // must be as deep as the other two.
            if ((Globals.stackUndo.Count > 0) && (Globals.stackUndoVal.Count > 0))
            {
                recordedBetButton = (ButtonMouseEvent)Globals.stackUndo.Pop();
                recordedChipValue = (int)Globals.stackUndoVal.Pop();
                String tagstr = Globals.StackTag.Pop();
                if (recordedBetButton != null)
                {
                    if (recordedChipValue != 0)
                    {
                        recordedBetButton.CurrentBet = recordedBetButton.CurrentBet - recordedChipValue;
                        Globals.TotalBet = (Globals.TotalBet - recordedChipValue);
                        // A bet that is still above zero keeps its chip, which gets the sprite and
                        // label for the new amount. If the chip object is gone, a new one is built
                        // and parented as on first placement.
                        if (recordedBetButton.CurrentBet > 0)
                        {
                            GameObject ChipPrefabObj = recordedBetButton.getGameObjectToBeInstantiated();
                            // The explicit bool cast uses UnityEngine.Object's conversion, which
                            // is false for destroyed objects as well as for null.
                            if ((bool)recordedBetButton.instance)
                            {
                                recordedBetButton.instance.transform.Find("ChipImage").GetComponent<Image>().sprite =
                                    ChipPrefabObj.transform.Find("ChipImage").GetComponent<Image>().sprite;
                                recordedBetButton.instance.transform.GetComponentInChildren<Text>().text =
                           Globals.GetCoinAmount(recordedBetButton.CurrentBet);
                            }
                            else
                            {
                                recordedBetButton.instance =
                                    recordedBetButton.Instantiation(
                                        recordedBetButton.getGameObjectToBeInstantiated());
                                if (recordedBetButton.instance != null)
                                {
                                    if (recordedBetButton.tag == "TiersGroup")
                                    {
                                        if (Globals.isMobile && !Globals.isAmericanRoullete)
                                        {
                                            recordedBetButton.instance.transform.
                                                SetParent(GameObject.Find("TierImage").transform, false);
                                        }
                                    }
                                    else
                                    {
                                        if (Globals.isMobile && !Globals.isAmericanRoullete)
                                        {
                                            recordedBetButton.instance.transform.SetParent(coinInstancesContainer.transform, false);
                                        }
                                        else
                                        {
                                            recordedBetButton.instance.transform.SetParent(coinInstancesContainer.transform);
                                        }
                                    }
                                    recordedBetButton.instance.transform.Find("ChipImage").GetComponent<Image>().sprite =
                                        ChipPrefabObj.transform.Find("ChipImage").GetComponent<Image>().sprite;
                                    recordedBetButton.instance.transform.GetComponentInChildren<Text>().text =
                               Globals.GetCoinAmount(recordedBetButton.CurrentBet);
                                    CoinInstances.Add(recordedBetButton.instance);
                                    #region "Store Sound Data for Coin"
                                    Globals.LooseObjs LooseObj;
                                    LooseObj.m_sped = recordedBetButton.m_looseSpeed;
                                    LooseObj.LooseObj = recordedBetButton.instance;
                                    Globals.m_looseObj.Add(LooseObj);
                                    #endregion
                                }
                            }
                        }
                        else
                        {
                            // A bet at or below zero is clamped to 0, and its chip is removed from
                            // the sound lists, from CoinInstances and from the scene.
                            recordedBetButton.CurrentBet = 0;
                            #region "Removing Whatever sound Effects are linger around"
                            
                            for (int i = 0; i < Globals.m_looseObj.Count; i++)
                            {
                                if (Globals.m_looseObj[i].LooseObj == recordedBetButton.instance)
                                {
                                    Globals.m_looseObj.Remove(Globals.m_looseObj[i]);
                                }
                            }
                            for (int i = 0; i < Globals.m_winObj.Count; i++)
                            {
                                if (Globals.m_winObj[i].WinObj == recordedBetButton.instance)
                                {
                                    Globals.m_winObj.Remove(Globals.m_winObj[i]);
                                }
                            }
                            #endregion
                            CoinInstances.Remove(recordedBetButton.instance);
                            Destroy(recordedBetButton.instance);
                            recordedBetButton.instance = null;

                        }
                        // Undoing a tier group also takes the stake back from its member buttons.
                        // For ordinary group names, each dash-separated number names a button that
                        // loses a fifth of the chip value. The four named groups use fixed member
                        // lists and divisors instead: 60 undone on the
                        // 5-8-10-11-13-16-23-24-27-30-33-36 group takes 10 from each of 5-8,
                        // 10-11, 13-16, 23-24, 27-30 and 33-36. Integer division drops remainders,
                        // so 7 over five members takes 1 from each.
                        if (tagstr == "TiersGroup")
                        {
                            if (recordedBetButton.name != "5-8-10-11-13-16-23-24-27-30-33-36" && recordedBetButton.name != "6-9-14-17-17-20-31-34-1" && recordedBetButton.name != "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35" && recordedBetButton.name != "0-3-12-15-32-35-26")
                            {
                                string[] temp = recordedBetButton.name.Split('-');
                                foreach (string names in temp)
                                {
                                    UndoTierBet(GameObject.Find(names).GetComponent<ButtonMouseEvent>(), recordedChipValue / 5);
                                }
                            }

                            else if (recordedBetButton.name == "5-8-10-11-13-16-23-24-27-30-33-36")
                            {
                                foreach (string names in new string[] { "5-8", "10-11", "13-16", "23-24", "27-30", "33-36" })
                                {
                                    UndoTierBet(GameObject.Find(names).GetComponent<ButtonMouseEvent>(), recordedChipValue / 6);
                                }
                            }
                            else if (recordedBetButton.name == "6-9-14-17-17-20-31-34-1")
                            {
                                foreach (string names in new string[] { "1", "6-9", "17-20", "14-17", "31-34" })
                                {
                                    UndoTierBet(GameObject.Find(names).GetComponent<ButtonMouseEvent>(), recordedChipValue / 5);
                                }
                            }
                            else if (recordedBetButton.name == 
                            "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35")
                            {
                                // Names listed twice pass through UndoTierBet twice, losing a
                                // ninth each time.
                                foreach (string names in new string[] { "4-7", "12-15", "18-21", "19-22", "32-35", "0-2-3", "0-2-3", "25-26-28-29", "25-26-28-29" })
                                {
                                    UndoTierBet(GameObject.Find(names).GetComponent<ButtonMouseEvent>(), recordedChipValue / 9);
                                }
                            }
                            else if (recordedBetButton.name == "0-3-12-15-32-35-26")
                            {
                                foreach (string names in new string[] { "26", "0-3", "12-15", "32-35" })
                                {
                                    UndoTierBet(GameObject.Find(names).GetComponent<ButtonMouseEvent>(), recordedChipValue / 4);
                                }
                            }

                        }
                        // Cleared so that no chip value is left over for the next operation.
                        recordedChipValue = 0;            
                    }
                }
                else
                {
                    // tval is the marker value: 1 for a LastBet entry and 2 for a DoubleUp entry.
                    int tval = recordedChipValue;
                    for (int i = 0; i < Globals.objLastBet.total; i++)
                    {
                        string s = "";
                        for (int j = 0; j < Globals.objLastBet.nballs.GetLength(1); j++)
                        {
                            if (Globals.objLastBet.nballs[i, j] != -1)
                            {
                                s += Globals.objLastBet.nballs[i, j].ToString();
                                if (j < Globals.objLastBet.nballs.GetLength(1) - 1 && Globals.objLastBet.nballs[i, j + 1] != -1)
                                {
                                    s += "-";
                                }
                            }
                        }
                        // Uses the same row-to-name rebuild as DoubleUp; names not found under
                        // BetButtons are looked up under TiersButtons.
                        GameObject objBet = GameObject.Find("BetButtons/" + s);
                        if (objBet == null)
                        {
                            objBet = GameObject.Find("TiersButtons/" + s);
                        }
                        // Every saved row must still resolve to a button, because objBet is used
                        // here without a check.
                        recordedBetButton = objBet.GetComponent<ButtonMouseEvent>();
                        // For example, with tval 2 a button at 100 gives 50 and keeps 50; with
                        // tval 1 a button at 50 gives 50, keeps 0 and loses its chip. A bet that
                        // is already 0 gives 0 and is skipped.
                        recordedChipValue = recordedBetButton.CurrentBet / tval;
                        if (recordedBetButton != null)
                        {
                            if (recordedChipValue != 0)
                            {
                                recordedBetButton.CurrentBet = recordedBetButton.CurrentBet - recordedChipValue;
                                Globals.TotalBet = (Globals.TotalBet - recordedChipValue);
                                if (recordedBetButton.CurrentBet > 0)
                                {
                                    GameObject ChipPrefabObj = recordedBetButton.getGameObjectToBeInstantiated();
                                    recordedBetButton.instance.transform.Find("ChipImage").GetComponent<Image>().sprite =
                                        ChipPrefabObj.transform.Find("ChipImage").GetComponent<Image>().sprite;
                                    recordedBetButton.instance.transform.GetComponentInChildren<Text>().text =
                               Globals.GetCoinAmount(recordedBetButton.CurrentBet);
                                }
                                else
                                {
                                    recordedBetButton.CurrentBet = 0;
                                    #region "Removing Whatever sound Effects are linger around"
                                    for (int z = 0; z < Globals.m_looseObj.Count; z++)
                                    {
                                        if (Globals.m_looseObj[z].LooseObj == recordedBetButton.instance)
                                        {
                                            Globals.m_looseObj.Remove(Globals.m_looseObj[z]);
                                        }
                                    }
                                    for (int x = 0; x < Globals.m_winObj.Count; x++)
                                    {
                                        if (Globals.m_winObj[x].WinObj == recordedBetButton.instance)
                                        {
                                            Globals.m_winObj.Remove(Globals.m_winObj[x]);
                                        }
                                    }
                                    #endregion
                                    CoinInstances.Remove(recordedBetButton.instance);
                                    Destroy(recordedBetButton.instance);
                                    recordedBetButton.instance = null;
                                }
                            }
                        }
                    }

                }
            }
            // With the stack empty there is nothing left to mark for deletion.
            if(Globals.stackUndo.Count == 0)
            {
                deleteBetToggle.isOn = false;
            }

            // An empty table gets the layout that Reset leaves: Last Bet shown, Double Up hidden,
            // and Undo, Reset, delete mode and Play disabled.
            if (Globals.TotalBet == 0)
            {               
                m_lastbeButtont.gameObject.SetActive(true);
                m_doubleUp.gameObject.SetActive(false);
                m_doubleUp.interactable = false;
                m_lastbeButtont.interactable = isLastBetAvailable();
                deleteBetToggle.isOn = false;
                m_undo.interactable = false;
                m_reset.interactable = false;
                deleteBetToggle.interactable = false;
                objPlay.GetComponent<Button>().interactable = false;
            }
        }
    }

    /// <summary>
    /// Subtracts recordedChipValue1 from one member button of a tier group and updates its chip the
    /// way Undone does for a single button. While the bet is still positive, the chip is relabelled
    /// or rebuilt; otherwise the bet is zeroed and the chip is destroyed. Undone calls it for each
    /// member it looks up by name.
    /// </summary>
    public void UndoTierBet(ButtonMouseEvent recordedBetButtonNew, int recordedChipValue1)
    {
        recordedBetButtonNew.CurrentBet = recordedBetButtonNew.CurrentBet - recordedChipValue1;

        if (recordedBetButtonNew.CurrentBet > 0)
        {
            GameObject ChipPrefabObj = recordedBetButtonNew.getGameObjectToBeInstantiated();
            if ((bool)recordedBetButtonNew.instance)
            {
                recordedBetButtonNew.instance.transform.Find("ChipImage").GetComponent<Image>().sprite =
                    ChipPrefabObj.transform.Find("ChipImage").GetComponent<Image>().sprite;
                recordedBetButtonNew.instance.transform.GetComponentInChildren<Text>().text =
           Globals.GetCoinAmount(recordedBetButtonNew.CurrentBet);
            }
            else
            {
                recordedBetButtonNew.instance =
                    recordedBetButtonNew.Instantiation(
                        recordedBetButtonNew.getGameObjectToBeInstantiated());
                if (recordedBetButtonNew.instance != null)
                {
                    // Tier-tagged chips are reparented only on mobile European builds; on other
                    // builds they keep whatever parent Instantiation gave them.
                    if (recordedBetButtonNew.tag == "TiersGroup")
                    {
                        if (Globals.isMobile && !Globals.isAmericanRoullete)
                        {
                            recordedBetButtonNew.instance.transform.
                                SetParent(GameObject.Find("TierImage").transform, false);
                        }
                    }
                    else
                    {
                        if (Globals.isMobile && !Globals.isAmericanRoullete)
                        {
                            recordedBetButtonNew.instance.transform.
                                SetParent(coinInstancesContainer.transform, false);
                        }
                        else
                        {
                            recordedBetButtonNew.instance.transform.
                                SetParent(coinInstancesContainer.transform);
                        }
                    }
                    recordedBetButtonNew.instance.transform.Find("ChipImage").GetComponent<Image>().sprite =
                        ChipPrefabObj.transform.Find("ChipImage").GetComponent<Image>().sprite;
                    recordedBetButtonNew.instance.transform.GetComponentInChildren<Text>().text =
               Globals.GetCoinAmount(recordedBetButtonNew.CurrentBet);
                    CoinInstances.Add(recordedBetButtonNew.instance);
                    #region "Store Sound Data for Coin"
                    Globals.LooseObjs LooseObj;
                    LooseObj.m_sped = recordedBetButtonNew.m_looseSpeed;
                    LooseObj.LooseObj = recordedBetButtonNew.instance;
                    Globals.m_looseObj.Add(LooseObj);
                    #endregion
                }
            }
        }
        else
        {
            // A member bet at or below zero is clamped to 0, and its chip and sound entries are
            // removed as in Undone.
            recordedBetButtonNew.CurrentBet = 0;
            #region "Removing Whatever sound Effects are linger around"
            for (int i = 0; i < Globals.m_looseObj.Count; i++)
            {
                if (Globals.m_looseObj[i].LooseObj == recordedBetButtonNew.instance)
                {
                    Globals.m_looseObj.Remove(Globals.m_looseObj[i]);
                }
            }
            for (int i = 0; i < Globals.m_winObj.Count; i++)
            {
                if (Globals.m_winObj[i].WinObj == recordedBetButtonNew.instance)
                {
                    Globals.m_winObj.Remove(Globals.m_winObj[i]);
                }
            }
            #endregion
            CoinInstances.Remove(recordedBetButtonNew.instance);
            Destroy(recordedBetButtonNew.instance);
            recordedBetButtonNew.instance = null;
        }
    }

    /// <summary>
    /// Places the saved last bet again. When no auto-spins are pending, the table is reset first,
    /// so the saved amounts replace what is on the table rather than adding to it. A first pass
    /// returns with a message as soon as the running total exceeds UserMoney, or a bet plus the
    /// value at its RouletteManager index would pass the button's upper limit. A second pass sets
    /// each CurrentBet to its saved amount and creates the chip. The null button with value 1 that
    /// it pushes lets Undone take the whole bet back.
    /// </summary>
    public void LastBet()
    {
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
        }

        // nballs stays null until Play has called createLastBet at least once.
        if (Globals.objLastBet.nballs == null)
        {
            Globals.Server_Error = "No Last Bet Available!!";
			MessageBox.Show(Globals.Server_Error);
            return;
        }
        if ((AutoSpinControler.thisObj != null) && (AutoSpinControler.thisObj.spin == 0))
        {
            Reset();
        }
        if (StopBall.tempObjTrophy != null)
        {
            StopBall.tempObjTrophy.SetActive(false);
            if (Globals.isMobile && !Globals.isAmericanRoullete)
            {
                StopBall.m_stopBall.M_canvasTrophy.SetActive(false);
            }
        }
        Globals.TotalWin = 0.0f;
        int sum = 0;

        if (Globals.boolInteractable)
        {
            int i = 0;
            for (i = 0; i < Globals.objLastBet.total; i++)
            {           
                string s = "";
                for (int j = 0; j < Globals.objLastBet.nballs.GetLength(1); j++)
                {
                    if (Globals.objLastBet.nballs[i, j] != -1)
                    {
                        s += Globals.objLastBet.nballs[i, j].ToString();
                        if (j < Globals.objLastBet.nballs.GetLength(1) - 1 && Globals.objLastBet.nballs[i, j + 1] != -1)
                        {
                            s += "-";
                        }
                    }
                }
                // Uses the same row-to-name rebuild as DoubleUp; rows whose name no longer
                // resolves are skipped.
                GameObject objBet = GameObject.Find("BetButtons/" + s);
                if (objBet == null)
                {
                    objBet = GameObject.Find("TiersButtons/" + s);
                }
                if (objBet != null)
                {
                    recordedBetButton = objBet.GetComponent<ButtonMouseEvent>();
                    if (Globals.objLastBet.nbet[i] != 0)
                    {
                        recordedChipValue = Globals.objLastBet.nbet[i];

                        sum = sum + recordedChipValue;
                        // The money check adds up as it goes: with saved bets of 30 and 40 and a
                        // balance of 60, the second row brings the sum to 70 and stops with Low
                        // Points before any saved bet is placed.
                        if (sum > Globals.UserMoney)
                        {
                            Globals.Server_Error = "Low Points!!";
							MessageBox.Show(Globals.Server_Error);
                            return;
                        }
                        // The 0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35 group is not looked up
                        // in RouletteManager, so it gets no upper-limit check here.
                        if (objBet.name != "0-2-3-4-7-12-15-18-21-19-22-25-26-28-29-32-35")
                            {
                                PreviousBetIndex = RouletteManager.roulette_index(Globals.objLastBet.tupple[i], recordedBetButton.gameObjectArray);
                            }
                            else
                            {
                                PreviousBetIndex = -1;
                            }
                            if (PreviousBetIndex != -1)
                            {
                                PreviousBet = RouletteManager.RouletteBets[PreviousBetIndex];
                                // For example, a saved 20 on a button whose stored index holds 40
                                // and whose upper limit is 50 gives 60, which stops LastBet with
                                // the upper-limit message.
                                if ((recordedChipValue + PreviousBet) > recordedBetButton.upperlimit)
                                {
                                    Globals.Server_Error = "You reached Your UpperLimit in  " + ButtonMouseEvent.getTag(Globals.objLastBet.tupple[i]);
									MessageBox.Show(Globals.Server_Error);
                                return;
                                }
                            }                        
                    }
                }
            }
            if (sum <= Globals.UserMoney)
            {
                // Unless auto-spins are running, the Last Bet button is hidden and Double Up is
                // offered once the bet is placed again. Play becomes pressable only when the tier
                // view is not zoomed.
                if ((AutoSpinControler.thisObj == null) || (AutoSpinControler.thisObj.spin == 0))
                {
                    m_lastbeButtont.gameObject.SetActive(false);
                    m_lastbeButtont.interactable = isLastBetAvailable();
                    if (TierZoomBoolVal == false)
                    {
                        objPlay.GetComponent<Button>().interactable = true;
                    }
                    m_doubleUp.gameObject.SetActive(true);
                    m_doubleUp.interactable = true;
                }
                if (i == Globals.objLastBet.total)
                {
                    i = 0;
                    for (i = 0; i < Globals.objLastBet.total; i++)
                    {
                        string s = "";
                        for (int j = 0; j < Globals.objLastBet.nballs.GetLength(1); j++)
                        {
                            if (Globals.objLastBet.nballs[i, j] != -1)
                            {
                                s += Globals.objLastBet.nballs[i, j].ToString();
                                if (j < Globals.objLastBet.nballs.GetLength(1) - 1 && Globals.objLastBet.nballs[i, j + 1] != -1)
                                {
                                    s += "-";
                                }
                            }
                        }
                        bool isBetButton = true;
                        GameObject objBet = GameObject.Find("BetButtons/" + s);
                        if (objBet == null)
                        {
                            objBet = GameObject.Find("TiersButtons/" + s);
                            isBetButton = false;
                        }
                        if (objBet != null)
                        {
                            recordedBetButton = objBet.GetComponent<ButtonMouseEvent>();
                            recordedChipValue = Globals.objLastBet.nbet[i];
                            if (recordedBetButton != null)
                            {
                                if (recordedChipValue != 0)
                                {
                                    // The saved amount is assigned, not added; when no auto-spins
                                    // are pending, the Reset above has already emptied the table.
                                    recordedBetButton.CurrentBet = recordedChipValue;
                                    Globals.TotalBet = (Globals.TotalBet + recordedChipValue);
                                    if (recordedBetButton.CurrentBet >= 0)
                                    {
                                        recordedBetButton.instance =
                                            recordedBetButton.Instantiation(recordedBetButton.getGameObjectToBeInstantiated());
                                        if (recordedBetButton.instance != null)
                                        {
                                            if (!Globals.isMobile || Globals.isAmericanRoullete)
                                            {
                                                if (!(isBetButton))
                                                {
                                                    recordedBetButton.instance.transform.SetParent(GameObject.Find("TierImage").transform);
                                                }
                                                else
                                                {
                                                    recordedBetButton.instance.transform.SetParent(coinInstancesContainer.transform);
                                                    recordedBetButton.instance.transform.localScale = new Vector3(1f, 1f, 1f);
                                                }
                                            }
                                            else
                                            {
                                                if (!(isBetButton))
                                                {
                                                    recordedBetButton.instance.transform.SetParent(GameObject.Find("TierImage").transform, false);
                                                }
                                                else
                                                {
                                                    recordedBetButton.instance.transform.SetParent(coinInstancesContainer.transform, false);
                                                }
                                            }
                                            recordedBetButton.instance.transform.GetComponentInChildren<Text>().text = Globals.GetCoinAmount(recordedBetButton.CurrentBet);
                                            CoinInstances.Add(recordedBetButton.instance);
                                            #region "Store Sound Data for Coin"
                                            Globals.LooseObjs LooseObj;
                                            LooseObj.m_sped = recordedBetButton.m_looseSpeed;
                                            LooseObj.LooseObj = recordedBetButton.instance;
                                            Globals.m_looseObj.Add(LooseObj);
                                            #endregion
                                        }
                                    }
                                }
                                
                            }
                        }
                    }
                    // Marker entry with value 1, which Undone divides each bet by, taking the
                    // whole re-placed bet off. IsDoublePlay lets ZoomOutTabelARoulette show
                    // bottom-panel child 4.
                    Globals.StackTag.Push(gameObject.tag);
                    Globals.stackUndo.Push(null);
                    Globals.stackUndoVal.Push(1);
                    m_undo.interactable = true;
                    m_reset.interactable = true;
                    deleteBetToggle.interactable = true;
                    Globals.IsDoublePlay = true;
                }
                else
                {
                    Globals.Server_Error = "You reached Your UpperLimit in  " + recordedBetButton.gameObject.tag;
					MessageBox.Show(Globals.Server_Error);
                }
            }
            else
            {
                Globals.Server_Error = "Low Points!!";
				MessageBox.Show(Globals.Server_Error);
            }
        }
        // Applies whether or not the bet was placed: on mobile European builds, with the tier view
        // zoomed or the side menu open, the bet-button lines stay hidden.
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            if (m_roulMainScript.TierZoomBoolVal || m_roulMainScript.m_sideMenu.activeSelf)
            {
                for (int i = 0; i < 157; i++)
                {
                    BetButtonsChilds[i].GetComponent<LineRendering>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Unity calls this for each GUI event. It applies the skin and, while showTooltip is set,
    /// rebuilds the tooltip text from the static toolTip values; on desktop and American builds,
    /// only the payout line is written to m_ShowToolTipText.
    /// </summary>
    void OnGUI()
    {

        GUI.skin = myGUI;
        if (showTooltip)
        {
            Rect TooltipBox = new Rect(250, 0, 200, 200);
            if (!Globals.isMobile || Globals.isAmericanRoullete)
            {
                m_ShowToolTipText.text = "Payout : " + toolTipPayoutsRatio;
            }
            tooltipTxt = "Payout : " + toolTipPayoutsRatio + "\nBet : " + toolTipBet.ToString() + "\nPays : " + toolTipPays.ToString() + "\nMin : " + toolTipMinBet.ToString() + "\nMax : " + toolTipMaxBet.ToString();        
        }
    }
    #endregion

    /// <summary>
    /// Reports whether the saved last bet has any rows, and logs the count on each call. Reset,
    /// Undone, LastBet and the zoom-out layout use it to decide whether Last Bet can be pressed.
    /// </summary>
    public bool isLastBetAvailable()
    {
        print("Globals.objLastBet.total = "+ Globals.objLastBet.total.ToString());
        if (Globals.objLastBet.total!=0)
        {
            return true;

        }
        return false;

    }
    /// <summary>
    /// Shows the side menu and hides the lines of the first 157 bet buttons. On mobile European
    /// builds, only the first call after Start passes the current level to MobileChipScript.
    /// </summary>
    public void OpenSidePAge()
    {
		m_sideMenu.SetActive(true);
		GameObject cPanel = GameObject.Find("ChipPanel");
		if (m_instancontrol)
        {
            if (Globals.isMobile && !Globals.isAmericanRoullete)
                cPanel.GetComponent<MobileChipScript>().PlaySchemeUpdate(Globals.currentGameLevel);
            m_instancontrol = false;
        }
        for (int i = 0; i < 157; i++)
        {
            BetButtonsChilds[i].GetComponent<LineRendering>().enabled = false;
        }
       
    }
    #region "Table Zoom Section"
    /// <summary>
    /// Switches the American table between its zoomed and normal layouts. From the normal layout it
    /// only swaps the button sprite and shows the zoom-in button, leaving the actual zoom to
    /// ZoomInTabelARoulette. From the zoomed layout it restores the table through
    /// ZoomOutTabelARoulette. The flag is flipped last, so both branches read the state from before
    /// the press.
    /// </summary>
    public void ZoomTableImage()
    {
        // Zooming is refused in the last 5 seconds before an "F" draw, and while the first image
        // mask is shown.
        if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && drtype.Contains("F"))
        {
            return;
        }
        if (m_imageMasks[0].activeSelf)
        {
            return;
        }
        if (!Globals.IsZoomArRoulette)
        {
            ZoomTableButton.GetComponent<Image>().sprite = ZoomButtonImage[0];
            ZoomInButton.gameObject.SetActive(true);
        }

        if (Globals.IsZoomArRoulette)
        {
            ZoomOutTabelARoulette();
            ZoomTableButton.GetComponent<Image>().sprite = ZoomButtonImage[1];
            ZoomInButton.gameObject.SetActive(false);
        }

        Globals.IsZoomArRoulette = !Globals.IsZoomArRoulette;

    }
    /// <summary>
    /// Enlarges the American table under the same time and mask guards as ZoomTableImage. The
    /// current table position and size are saved into ZoomOutTable before the table moves to
    /// ZoomInTable and is stretched to 1.4 on y. The delete toggle's position is saved into
    /// deleteBetToggle1 before it moves to the spot of deleteBetToggle123, and the chip panel's
    /// position is saved before it moves to ChipPanelToZoom.
    /// </summary>
    public void ZoomInTabelARoulette()
    {
        if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && drtype.Contains("F"))
        {
            return;
        }

        if (m_imageMasks[0].activeSelf)
        {
            return;
        }


        // Bottom-panel children 3 to 6 are hidden while zoomed; ZoomOutTabelARoulette decides
        // which of them come back and whether they can be pressed.
        BottomPannel.transform.GetChild(3).gameObject.SetActive(false);
        BottomPannel.transform.GetChild(4).gameObject.SetActive(false);
        BottomPannel.transform.GetChild(5).gameObject.SetActive(false);
        BottomPannel.transform.GetChild(6).gameObject.SetActive(false);


        ZoomOutButton.SetActive(true);

        ZoomOutTable.GetComponent<RectTransform>().position = TableGameobject.GetComponent<RectTransform>().position;
        ZoomOutTable.GetComponent<RectTransform>().sizeDelta = TableGameobject.GetComponent<RectTransform>().sizeDelta;
        TableGameobject.GetComponent<RectTransform>().position = ZoomInTable.GetComponent<RectTransform>().position;
        deleteBetToggle1.GetComponent<RectTransform>().position = deleteBetToggle.GetComponent<RectTransform>().position;
        deleteBetToggle.GetComponent<RectTransform>().position = deleteBetToggle123.GetComponent<RectTransform>().position;
        TableGameobject.GetComponent<RectTransform>().localScale = new Vector3(1f, 1.4f, 1f);
        // Runs after the scale change, so the anchors of the children are computed against the
        // stretched table.
        AnchorsToCorners();
        ZoomInButton.transform.gameObject.SetActive(false);
        ChipPanelToZoomout.GetComponent<RectTransform>().position = CoinElement.GetComponent<RectTransform>().position;
        CoinElement.GetComponent<RectTransform>().position = ChipPanelToZoom.GetComponent<RectTransform>().position;
        CoinElement.GetChild(0).GetChild(1).GetComponent<Transform>().localScale = new Vector3(1.5f, 1.5f, 1.5f);

        // Placed chips get the same anchor conversion so that they stay on their spots on the
        // table.
        if (coinInstancesContainer.transform.childCount > 0)
        {
            AnchorsToCornersChild();
        }

        // The middle camera is off while zoomed and is turned back on at zoom-out.
        ToMiddleCamera.GetComponent<Camera>().enabled = false;
    }

    /// <summary>
    /// Restores the layout saved by ZoomInTabelARoulette and rebuilds the bottom panel from the
    /// game state. Child 3 is shown unless a last bet exists and IsDoublePlay is set, and it cannot
    /// be pressed when there is no last bet. Child 4 is shown when IsDoublePlay is set. Child 5 is
    /// shown whenever TotalBet is zero or more, and cannot be pressed at zero. Child 6 is shown in
    /// every case.
    /// </summary>
    public void ZoomOutTabelARoulette()
    {

        if (isLastBetAvailable() == false)
        {
            BottomPannel.transform.GetChild(3).gameObject.SetActive(true);
            BottomPannel.transform.GetChild(3).gameObject.GetComponent<Button>().interactable = false;
        }
        if (isLastBetAvailable() == true && Globals.IsDoublePlay == false)
        {
            BottomPannel.transform.GetChild(3).gameObject.SetActive(true);
        }
        if (Globals.IsDoublePlay == true)
        {
            BottomPannel.transform.GetChild(4).gameObject.SetActive(true);

        }
        if (Globals.TotalBet > 0)
        {
            BottomPannel.transform.GetChild(5).gameObject.SetActive(true);
        }
        if (Globals.TotalBet == 0)
        {
            BottomPannel.transform.GetChild(5).gameObject.SetActive(true);
            BottomPannel.transform.GetChild(5).gameObject.GetComponent<Button>().interactable = false;
        }
        BottomPannel.transform.GetChild(6).gameObject.SetActive(true);


        ZoomOutButton.SetActive(false);
        ZoomInButton.transform.gameObject.SetActive(true);
        TableGameobject.GetComponent<RectTransform>().position = ZoomOutTable.GetComponent<RectTransform>().position;
        TableGameobject.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        // deleteBetToggle1 holds the position saved at zoom-in or in Start.
        deleteBetToggle.GetComponent<RectTransform>().position = deleteBetToggle1.GetComponent<RectTransform>().position;

        AnchorsToCorners();
        CoinElement.GetComponent<RectTransform>().position = ChipPanelToZoomout.GetComponent<RectTransform>().position;
        CoinElement.GetChild(0).GetChild(1).GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);

        if (coinInstancesContainer.transform.childCount > 0)
        {
            AnchorsToCornersChild();
        }
        ToMiddleCamera.GetComponent<Camera>().enabled = true;


    }

    /// <summary>
    /// Converts each RectTransform under the table, starting with the table itself, from pixel
    /// offsets to anchors, so that its rectangle becomes a fraction of its parent and scales with
    /// it. Each offset is divided by the parent's size and added to the anchor, then the offsets
    /// are zeroed. For a parent 200 wide, anchorMin.x 0.1 and offsetMin.x 20 give anchorMin.x 0.2.
    /// An element that is not a RectTransform, or whose parent is not one, ends the whole pass; a
    /// parent of zero width or height gives non-finite anchors.
    /// </summary>
    public void AnchorsToCorners()
    {
        foreach (Transform go in TableGameobject.GetComponentsInChildren<Transform>())
        {
            RectTransform t = go as RectTransform;
            RectTransform parent = go.parent as RectTransform;

            if (t == null || parent == null) return;

            Vector2 newAnchorsMin = new Vector2(t.anchorMin.x + t.offsetMin.x / parent.rect.width,
                                                t.anchorMin.y + t.offsetMin.y / parent.rect.height);
            Vector2 newAnchorsMax = new Vector2(t.anchorMax.x + t.offsetMax.x / parent.rect.width,
                                                t.anchorMax.y + t.offsetMax.y / parent.rect.height);

            t.anchorMin = newAnchorsMin;
            t.anchorMax = newAnchorsMax;
            t.offsetMin = t.offsetMax = new Vector2(0, 0);
        }
    }
    /// <summary>
    /// Same anchor conversion for the static coin container and every chip placed under it; being
    /// static, it needs no instance.
    /// </summary>
    static void AnchorsToCornersChild()
    {
        foreach (Transform go in coinInstancesContainer.GetComponentsInChildren<Transform>())
        {
            RectTransform t = go as RectTransform;
            RectTransform parent = go.parent as RectTransform;

            if (t == null || parent == null) return;

            Vector2 newAnchorsMin = new Vector2(t.anchorMin.x + t.offsetMin.x / parent.rect.width,
                                                t.anchorMin.y + t.offsetMin.y / parent.rect.height);
            Vector2 newAnchorsMax = new Vector2(t.anchorMax.x + t.offsetMax.x / parent.rect.width,
                                                t.anchorMax.y + t.offsetMax.y / parent.rect.height);

            t.anchorMin = newAnchorsMin;
            t.anchorMax = newAnchorsMax;
            t.offsetMin = t.offsetMax = new Vector2(0, 0);
        }
    }
    #endregion
    #region "Tier HORIZ HANDLERS"
    /// <summary>
    /// Opens the tier view. It hides the lines of the first 157 bet buttons, blocks Play, and sets
    /// the tier animation parameter for the build type to 1. It then shows the mask and the
    /// zoom-out button, and moves clicks from the tier image to the individual TiersGroup buttons.
    /// </summary>
    public void zoomInTier()
    {
        for (int i = 0; i < 157; i++)
        {
            BetButtonsChilds[i].GetComponent<LineRendering>().enabled = false;
        }
        TierZoomBoolVal = true;
        objPlay.GetComponent<Button>().interactable = false;
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            m_TierAnim.SetInteger("New Int", 1);
        }
        else
        {
            m_TierAnim.SetInteger("DesktopTierAnim", 1);
        }
        m_tierMaskImage.gameObject.SetActive(true);
        m_zoomoutbutt.gameObject.SetActive(true);
        m_TierImage.transform.GetComponent<Button>().enabled = false;
        m_TierImage.transform.GetComponent<Image>().raycastTarget = false;
        for (int i = 0; i < (m_betsTierschild.transform.childCount); i++)
        {
            if (m_betsTierschild.transform.GetChild(i).tag == "TiersGroup")
            {
                m_betsTierschild.transform.GetChild(i).GetComponent<Button>().enabled = true;
                m_betsTierschild.transform.GetChild(i).GetComponent<Image>().raycastTarget = true;
            }
        }
    }
    /// <summary>
    /// Reverses zoomInTier, setting the animation parameter to 2. Lines come back except on mobile
    /// European builds with the side menu open. Play is re-enabled only when bets exist and the
    /// auto-spin window is closed, so AutoSpinControler.thisObj must exist for that check.
    /// </summary>
    public void zoomOutTier()
    {
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            if (!(m_sideMenu.activeSelf))
            {
                for (int i = 0; i < 157; i++)
                {
                    BetButtonsChilds[i].GetComponent<LineRendering>().enabled = true;
                }
            }
        }
        else
        {
            for (int i = 0; i < 157; i++)
            {
                BetButtonsChilds[i].GetComponent<LineRendering>().enabled = true;
            }
        }
        TierZoomBoolVal = false;
        if (Globals.TotalBet>0 && (!(AutoSpinControler.thisObj.window.activeSelf)))
        {
            objPlay.GetComponent<Button>().interactable = true;
        }
        if (Globals.isMobile && !Globals.isAmericanRoullete)
        {
            m_TierAnim.SetInteger("New Int", 2);
        }
        else
        {
            m_TierAnim.SetInteger("DesktopTierAnim", 2);
        }
        m_tierMaskImage.gameObject.SetActive(false);
        m_zoomoutbutt.gameObject.SetActive(false);
        m_TierImage.transform.GetComponent<Button>().enabled = true;
        m_TierImage.transform.GetComponent<Image>().raycastTarget = true;
        for (int i = 0; i < (m_betsTierschild.transform.childCount); i++)
        {
            if (m_betsTierschild.transform.GetChild(i).tag == "TiersGroup")
            {
                m_betsTierschild.transform.GetChild(i).GetComponent<Button>().enabled = false;
                m_betsTierschild.transform.GetChild(i).GetComponent<Image>().raycastTarget = false;
            }
        }
    }
    #endregion
    #region " Eroupiean Table Zoom Section"
    /// <summary>
    /// Flips Globals.IsZoomEuropeanRoulette and the button sprite under the same guards as
    /// ZoomTableImage: it does nothing in the last 5 seconds before an F draw or while the first
    /// image mask is active. Sprite 0 is set when switching to zoomed and sprite 1 when switching
    /// back; the layout itself does not change here.
    /// </summary>
    public void EuropieanZoomTableImage()
    {
        if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && drtype.Contains("F"))
        {
            return;
        }
        if (m_imageMasks[0].activeSelf)
        {
            return;
        }
        if (!Globals.IsZoomEuropeanRoulette)
        {
            ZoomTableButton.GetComponent<Image>().sprite = ZoomButtonImage[0];
        }
        else
        {
            ZoomTableButton.GetComponent<Image>().sprite = ZoomButtonImage[1];
        }
        Globals.IsZoomEuropeanRoulette = !Globals.IsZoomEuropeanRoulette;

    }
    #endregion
}
