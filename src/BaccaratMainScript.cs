/*
 * Runs one Baccarat table: placing bets (repeat last bet, double, undo, clear), submitting the
 * round, animating the six-card deal, settling bets and moving the chips away, and the draw
 * countdown. Start wires the buttons and picks the mode from drtype: with "F" the Countdown
 * coroutine locks the table and plays any bet once five seconds or less remain, while with "O" the
 * Play button starts the round. Play snapshots the bets into Globals.objLastBet and submits them.
 * BaccartAnimation, when started, deals from the result card array one frame at a time through
 * CardAnimation and then calls ShowWinner, which settles each bet and starts Move; Move ends in
 * stopMove, which resets the table for the next round. Most state lives in static fields and
 * Globals (TotalBet, CoinInstances, the undo stacks), and the static TotalBet and TotalWin
 * properties reach the UI through mainScript, so Start must have run first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Baccarat main script.
/// Attached to BaccaratGamePanel->ScriptHolder
/// </summary>
public class BaccaratMainScript : MonoBehaviour
{
    /// <summary>
    /// GAME ENGINE
    /// </summary>
    #region Variables
    public static bool Exit = false; // Boolean used to check whether the game is exited or not
    /// <summary>
    /// Draw type string read by Start, Play, ShowWinner and BaccartAnimation. Containing "F"
    /// selects countdown mode, which reads Globals.BaccaratTimerResultArray. Containing "O" shows
    /// the Play button and reads Globals.BaccaratSpinResultArray. Play also accepts "T".
    /// </summary>
    public static string drtype = "";

    #region GAMEObjects
    /// <summary>
    /// Reference to main canvas
    /// </summary>
    public Canvas canvasMain;

    /// <summary>
    /// returned game result input array..
    /// </summary>
    public int[] inputArray;
    /// <summary>
    /// Reference to Server datetime, Layout->Gameplay->Panel
    /// </summary>
    public GameObject objServerTime;
    /// <summary>
    /// Reference to input blocker; Layout
    /// </summary>
    public GameObject objInputBlocker;
    /// <summary>
    /// Reference to BetButton parent, Layout->Gameplay->Panel
    /// </summary>
    public GameObject BetButtons;
    /// <summary>
    /// Reference to coin instances parent; 
    /// Layout->Gameplay->Panel
    /// </summary>
    public GameObject CoinInstancesContainer;
    /// <summary>
    /// Reference to Play button of Layout->Gameplay->Panel
    /// </summary>
    public GameObject objPlay;
    /// <summary>
    /// Reference to Countdown time indicator; Layout->Gameplay->Panel
    /// </summary>
    public GameObject objCountdownTimer;
    /// <summary>
    /// Reference to Winner indicator; Layout->Gameplay->Panel
    /// </summary>
    public GameObject objWinner;
    /// <summary>
    /// Reference to Baccarat info window; Layout->Gameplay->Panel
    /// </summary>
    public GameObject objInfo;
    /// <summary>
    /// Reference to Baccarat info window parent; Layout->Gameplay->Panel
    /// </summary>
    public GameObject objInfoWindow;
    public GameObject m_bootomBar;
    /// <summary>
    /// Reference to Result panel; Layout->Gameplay->Panel
    /// </summary>
    public GameObject objResultPanel, objResultElement;
    /// <summary>
    /// Reference ot Level canvas; Layout->Gameplay->Panel
    /// </summary>
    public GameObject m_canvasLevel;
    /// <summary>
    /// Reference History window, Layout->Gameplay->Panel
    /// </summary>
    public GameObject objHistory, objElement, m_objElementRc;
    /// <summary>
    /// Reference to chip prefab; Layout->Gameplay->Panel
    /// </summary>
    public GameObject chip;
    #endregion

    #region GUIObjects
    public Button homeButton,
    dealButton,
    clearButton,
    lastBetButton,
    undoButton, m_doubleUp,
    closeInfoButton,
    historyButton,
    infoButton,
    autoButton;

    /// <summary>
    /// Start also registers balanceText and totalBetText in Globals, so code outside this class can
    /// refresh them.
    /// </summary>
    public Text totalBetText,
    totalWinText,
    balanceText,
    playerTotalText,
    bankerTotalText,
    countDownText,
    playerID, txttranid;
    #endregion

    #region Transforms&Animations

    /// <summary>
    /// Deal geometry: cardTranform is the deck point every card flies from. For each of the six
    /// slots, Tranform1 is where the moving card flips and Tranform2 is the Image that keeps the
    /// face afterwards. animatingCardTranform is the single Image that travels, reused for every
    /// card.
    /// </summary>
    public Transform cardTranform;
    public Transform playerCard1Tranform1;
    public Transform playerCard1Tranform2;
    public Transform playerCard2Tranform1;
    public Transform playerCard2Tranform2;
    public Transform playerCard3Tranform1;
    public Transform playerCard3Tranform2;
    /// <summary>
    /// Banker slots are dealt alternately with player slots: player 1, banker 1, player 2, banker
    /// 2, player 3, banker 3.
    /// </summary>
    public Transform bankerCard1Tranform1;
    public Transform bankerCard1Tranform2;
    public Transform bankerCard2Tranform1;
    public Transform bankerCard2Tranform2;
    public Transform bankerCard3Tranform1;
    public Transform bankerCard3Tranform2;
    public Transform animatingCardTranform;
    #endregion

    /// <summary>
    /// Sprite used to clear territory..
    /// </summary>
    public Sprite blankSprite;
    /// <summary>
    /// Sprite of card back.
    /// </summary>
    public Sprite cardBackSprite;
    /// <summary>
    /// Array used to store all the sprite of cards..
    /// </summary>
    public Sprite[] cards;
    /// <summary>
    /// Indexed by ShowWinner: 0 for a player win, 1 for a banker win, 2 for a tie.
    /// </summary>
    public Sprite[] winnerSprite;
    /// <summary>
    /// Start copies these into the static chips array, which has ten slots, so more than ten
    /// prefabs makes Array.Copy throw.
    /// </summary>
    public GameObject[] chipPrefabs;
    /// <summary>
    /// Chip GameObjects now on the table. The TotalBet setter empties the list without destroying
    /// the objects once the total drops to zero or below. DeleteBetEventHandler toggles each chip's
    /// Overlay child.
    /// </summary>
    public static List<GameObject> CoinInstances = new List<GameObject>();
    public static GameObject[] chips = new GameObject[10];
    /// <summary>
    /// Start fills this from every BaccaratButtonMouseEvent under BetButtons. Reset, Play and
    /// CreateLastBet walk it in order, so its order fixes the order of Globals.objLastBet.
    /// </summary>
    public BaccaratButtonMouseEvent[] BetButtonsChilds;
    /// <summary>
    /// M_chipCall syncs both toggle arrays with Globals.m_chipON_OFF by index, so each needs at
    /// least as many entries as that flag array.
    /// </summary>
    public Toggle[] m_toggleChips;
    public Toggle[] m_toggleSelectedChips;
    public Toggle deleteBetToggle;
    public AudioClip clipUnder15;
    public AudioClip clipNoMoreBets;
    public AudioClip clipUnder5;
    public AudioClip m_cardSlideSound;
    public InputField autoInputfield;
    /// <summary>
    /// Mirrors deleteBetToggle.isOn. DeleteBetToggleValueChanged sets it and Start clears it.
    /// </summary>
    public static bool deleteBetFlag;
 
    #region Variablesss
    /// <summary>
    /// Scratch values shared by Undone, Lastbet and DoubleUpBetHandler: the amount applied to
    /// recordedBetButton, the button being changed.
    /// </summary>
    public static int recordedChipValue;
    public static int level;

    /// <summary>
    /// The angle of rotation.
    /// </summary>
    public static int angle = 0,
    angleOfRotation,
    /// <summary>
    /// The rotation speed.
    /// </summary>
    rotationSpeed,
    /// <summary>
    /// The total bet.
    /// </summary>
    totalBet,
    /// <summary>
    /// The chip selected.
    /// </summary>
    chipSelected,
    /// <summary>
    /// The card count.
    /// </summary>
    cardCount,
    counter;

    /// <summary>
    /// The total win.
    /// </summary>
    public static float totalWin;
    /// <summary>
    /// The message.
    /// </summary>
    public static string message;

    /// <summary>
    /// The Player lower limit.
    /// </summary>
    public static float PlayerlowerLimit;
    /// <summary>
    /// The Player upper limit.
    /// </summary>
    public static float PlayerupperLimit;

    /// <summary>
    /// The Banker lower limit.
    /// </summary>
    public static float BankerlowerLimit;
    /// <summary>
    /// The Banker upper limit.
    /// </summary>
    public static float BankerupperLimit;

    /// <summary>
    /// The Tie lower limit.
    /// </summary>
    public static float TielowerLimit;
    /// <summary>
    /// The Tie upper limit.
    /// </summary>
    public static float TieupperLimit;

    /// <summary>
    /// The AD player lower limit.
    /// </summary>
    public static float ADoublePlayerlowerLimit;
    /// <summary>
    /// The AD player upper limit.
    /// </summary>
    public static float ADoublePlayerupperLimit;

    /// <summary>
    /// The AD banker lower limit.
    /// </summary>
    public static float ADoubleBankerlowerLimit;
    /// <summary>
    /// The AD banker upper limit.
    /// </summary>
    public static float ADoubleBankerupperLimit;

    /// <summary>
    /// The PD player lower limit.
    /// </summary>
    public static float PDoublePlayerlowerLimit;
    /// <summary>
    /// The PD player upper limit.
    /// </summary>
    public static float PDoublePlayerupperLimit;

    /// <summary>
    /// The PD banker lower limit.
    /// </summary>
    public static float PDoubleBankerlowerLimit;
    /// <summary>
    /// The PD banker upper limit.
    /// </summary>
    public static float PDoubleBankerupperLimit;
    /// <summary>
    /// The speed of card sliding.
    /// </summary>
    public static float speed;
    /// <summary>
    /// Time.time when the current card began travelling. CardAnimation stores the seconds elapsed
    /// since then in distCovered (a time, not a distance) and divides them by the travel duration
    /// to get fracJourney.
    /// </summary>
    public static float startTime;
    /// <summary>
    /// Journeys length between above two points.
    /// </summary>
    public static float journeyLength,
    /// <summary>
    /// Distance covered from start point by the object at a given time.
    /// </summary>
    distCovered,
    /// <summary>
    /// Fraction of distance covered in respect to journey length.
    /// </summary>
    fracJourney;
    #endregion

    /// <summary>
    /// The recorded bet button.
    /// </summary>
    public static BaccaratButtonMouseEvent recordedBetButton;
    /// <summary>
    /// Set in Start. The static TotalBet and TotalWin setters and Countdown reach the UI through
    /// it, so assigning those properties before Start runs dereferences null.
    /// </summary>
    public static BaccaratMainScript mainScript;
    /// <summary>
    /// Used to apply parent for coins.
    /// </summary>
    public static GameObject coinInstancesContainer;
	/// <summary>
	/// ShowWinner shows the sprite for the winning side, or both on a tie, and stopMove hides them
	/// again.
	/// </summary>
	public GameObject m_playerWinSpr,  m_bankerWinSpr;
    /// <summary>
    /// Set in ShowWinner when any bet wins. While it is true, Update starts Globals.ColorCount
    /// every frame and Move shows each winning chip's first child. Move clears it once the winning
    /// chips arrive.
    /// </summary>
    bool m_blink = false;
    int timeNow, timeBefore, timeAfter;

    // Sound
    public AudioClip BankWinSound;
    public AudioClip playerWinSound;
    public AudioClip tieSound;
    /// <summary>
    /// The second AudioSource on this object, taken in Start. Other sounds use
    /// GetComponent&lt;AudioSource&gt;(), which is the first one, so the object needs at least two.
    /// </summary>
    AudioSource winAudio;
    #endregion
    /// <summary>
    /// Inserted between "Baccarat" and "/spritesheet" to form the Resources path Start loads the
    /// card sprites from.
    /// </summary>
    public string spritepath;
	/// <summary>
	/// Optional labels. Start fills them with the table minimum and maximum only when both are
	/// assigned.
	/// </summary>
	public Text m_min;
	public Text m_max;
    #region Functions
    /// <summary>
    /// Raises the start event.
    /// </summary>
    void Start()
    {
		// Start resets per-scene state in Globals before anything reads it: blink timers and
		// colours, grand totals, the bet total and the transaction id. It also registers this
		// scene's balance and bet labels and Play button in Globals.
		Client.clientObj.trans_id = 0;
        Globals.onColor = new Color(0.2941f, 0.7058f, 1f, 1f);
        Globals.offColor = new Color(1f, 0f, 0f, 1f);
        Globals.m_timerOff = 0f;
        Globals.m_timeron = 0f;
        Globals.m_blnk = true;
        Globals.m_blinkOn = false;
        Globals.m_blinkOff = true;
        VirtualKeybourdScript.current = EventSystem.current;
        // Must come before the TotalBet and TotalWin assignments below, because both setters write
        // to the UI through mainScript.
        mainScript = this;
        Globals.grandbet = 0;
        Globals.grandwin = 0;
        playerID.text = Globals.machine.ToString();
        Globals.totalBettext = totalBetText;
        Globals.balanceText = balanceText;
        Globals.playButton = objPlay.GetComponent<Button>();
        Globals.TotalBet = 0;
        Globals.ecount = 0;
        speed = (float)2000;
		
		// Levels 1 to 5 map to Globals.limit[level - 1]: ld0[0] is shown as the minimum and ld1[0]
		// as the maximum. Any other level leaves both labels unchanged.
		if( m_min != null && m_max != null)
		{
			if( Globals.currentGameLevel == 1 )
			{
				m_min.text = "Min: "+Globals.limit[0].ld0[0];
				m_max.text = "Max: "+Globals.limit[0].ld1[0];
			}
			else if( Globals.currentGameLevel == 2 )
			{
				m_min.text = "Min: "+Globals.limit[1].ld0[0];
				m_max.text = "Max: "+Globals.limit[1].ld1[0];
			}
			else if( Globals.currentGameLevel ==3 )
			{
				m_min.text = "Min: "+Globals.limit[2].ld0[0];
				m_max.text = "Max: "+Globals.limit[2].ld1[0];
			}
			else if( Globals.currentGameLevel == 4 )
			{
				m_min.text = "Min: "+Globals.limit[3].ld0[0];
				m_max.text = "Max: "+Globals.limit[3].ld1[0];
			}
			else if( Globals.currentGameLevel == 5 )
			{
				m_min.text = "Min: "+Globals.limit[4].ld0[0];
				m_max.text = "Max: "+Globals.limit[4].ld1[0];
			}
		}
        Globals.UserMoney = Globals.UserMoney;
		playerTotalText.text = bankerTotalText.text = "0";
		Exit = false;
		TotalBet = 0;
		TotalWin = 0;
        // Each card index in a result array indexes this array directly, so the sprite order of
        // the sheet must match the card numbering.
        cards = Resources.LoadAll<Sprite>("Baccarat" + spritepath + "/spritesheet");
        coinInstancesContainer = GameObject.Find("CoinInstancesContainer");
        // With 60 and 10, CardAnimation flips while angle <= 60 / 10 = 6. Each card therefore
        // turns for seven frames of 10 degrees before it is placed.
        angleOfRotation = 60;
        rotationSpeed = 10;
        startTime = Time.time;
        journeyLength = Vector3.Distance(cardTranform.position, playerCard1Tranform1.position);
        // Deal is the only listener here not gated by Globals.boolInteractable; Play does its own
        // limit checks.
        dealButton.onClick.AddListener(delegate
        {
            Play();
        });
        clearButton.onClick.AddListener(delegate
        {
            if (Globals.boolInteractable)
                Reset();
        });
        lastBetButton.onClick.AddListener(delegate
        {
            if (Globals.boolInteractable)
                Lastbet();
        });
        m_doubleUp.onClick.AddListener(delegate
        {
            if (Globals.boolInteractable)
                DoubleUpBetHandler();
        });
        undoButton.onClick.AddListener(delegate
        {
            if (Globals.boolInteractable)
                Undone();
        });
        homeButton.onClick.AddListener(delegate
        {
            if (Globals.boolInteractable)
                ExittoLobby();
        });
        deleteBetToggle.onValueChanged.AddListener(delegate (bool a)
        {
            DeleteBetToggleValueChanged(deleteBetToggle);
        });
        
        dealButton.interactable = false;
        // chips has ten slots, and Array.Copy throws if chipPrefabs is longer.
        Array.Copy(chipPrefabs, chips, chipPrefabs.Length);
        BetButtonsChilds = BetButtons.GetComponentsInChildren<BaccaratButtonMouseEvent>();
        objInputBlocker.SetActive(false);
        objInfo.SetActive(false);
        objWinner.SetActive(false);
        lastBetButton.interactable = deleteBetFlag = false;
        Globals.GetLastDrawForTime();
        Globals.GetLastDraw();
        // Countdown mode hides the Play button and lets the clock drive betting; ResultBar fills
        // the road before the first draw. When drtype contains neither F nor O, both objects keep
        // their scene state.
        if (drtype.Contains("F"))
        {
            objPlay.SetActive(false);
            objCountdownTimer.SetActive(true);
            ResultBar();
            StartCoroutine("Countdown");
        }
        else if (drtype.Contains("O"))
        {
            objPlay.SetActive(true);
            objCountdownTimer.SetActive(false);
        }
        autoButton.gameObject.SetActive(true);
        // Started by name so that ExittoLobby can stop it with StopCoroutine("UpdateServerTime").
        // Unity stops a coroutine by string only if it was started by string.
        StartCoroutine("UpdateServerTime");
        StartCoroutine(M_chipCall());
        InitPatValues();
        undoButton.interactable = false;
        deleteBetToggle.interactable = false;
        // Index 1 is the second AudioSource component, so Start throws if the object has only one.
        winAudio = GetComponents<AudioSource>()[1];
    }
    /// <summary>
    /// Refreshes the server time label about three times a second for the life of the scene. It has
    /// no exit condition of its own.
    /// </summary>
    IEnumerator UpdateServerTime()
    {
        while (true)
        {
            objServerTime.GetComponent<Text>().text = Globals.GetServerTime().ToString();
            yield return new WaitForSeconds(0.3f);
        }
    }

    // Double up handling
    void DoubleUpBetHandler()
    {
        // Doubles every bet now on the table that also appears in the last bet. The first pass
        // only validates. recordedChipValue is the button's current stake, so each button must fit
        // twice that under its upper limit, and twice the table total must fit the balance.
        // Example: 100 on Player and 50 on Tie give totalBetAmount 150, which needs UserMoney of
        // at least 300.
        ResetSprites();
        Globals.TotalWin = 0;
        int totalBetAmount = 0;
        if (Globals.boolInteractable)
        {
            // series stays null until CreateLastBet snapshots a round, and ExittoLobby puts it
            // back to null by replacing the struct.
            if (Globals.objLastBet.series != null)
            {                
                int i = 0;
                deleteBetToggle.isOn = false;
                
                    // The loop bound is objLastBet.total. The later i == series.Length test passes
                    // only when total equals the array length, which CreateLastBet keeps true.
                    for (i = 0; i < Globals.objLastBet.total; i++)
                    {
                        if (Globals.objLastBet.nbet[i] != 0)
                        {
                            string a_series = Globals.objLastBet.series[i];
                            GameObject temp = GameObject.Find("BetButtons/" + a_series);
                            if (temp != null)
                            {
                                recordedBetButton = temp.GetComponent<BaccaratButtonMouseEvent>();
                                recordedChipValue = recordedBetButton.CurrentBet;
                                totalBetAmount += recordedChipValue;
                                if (recordedBetButton != null && recordedChipValue != 0)
                                {
                                    // One button over its limit rejects the whole double. No stake
                                    // has been changed yet at this point, so the table keeps its
                                    // bets.
                                    if (recordedBetButton.upperLimit < recordedBetButton.CurrentBet + recordedChipValue)
                                    {
                                        Globals.Server_Error = "You reached Your UpperLimit in  " + recordedBetButton.gameObject.tag;
                                        MessageBox.Show(Globals.Server_Error);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    if (totalBetAmount * 2 <= Globals.UserMoney)
                    {
                        // i still holds the first pass's end value, objLastBet.total.
                        if (i == Globals.objLastBet.series.Length)
                        {
                            for (i = 0; i < Globals.objLastBet.series.Length; i++)
                            {
                                if (Globals.objLastBet.nbet[i] != 0)
                                {
                                    string a_series = Globals.objLastBet.series[i];
                                    GameObject temp = GameObject.Find("BetButtons/" + a_series);
                                    if (temp != null)
                                    {
                                        recordedBetButton = temp.GetComponent<BaccaratButtonMouseEvent>();
                                        recordedChipValue = recordedBetButton.CurrentBet;
                                        if (recordedBetButton != null && recordedChipValue != 0)
                                        {
                                            // Adds the current stake to itself, so 100 becomes
                                            // 200. The chip image is then swapped for whatever
                                            // getGameObjectToBeInstantiated returns after the
                                            // change, and the label shows the doubled figure.
                                            recordedBetButton.CurrentBet += recordedChipValue;
                                            TotalBet += recordedChipValue;
                                            GameObject tempSelectedGameobject = recordedBetButton.getGameObjectToBeInstantiated();
                                            if (tempSelectedGameobject != null)
                                            {
                                                recordedBetButton.instance.transform.Find("ChipImage").GetComponent<Image>().sprite = tempSelectedGameobject.transform.Find("ChipImage").GetComponent<Image>().sprite;
                                            }
                                            recordedBetButton.instance.transform.Find("Label").GetComponent<Text>().text = Globals.GetCoinAmount(recordedBetButton.CurrentBet);
                                        }
                                    }
                                }
                            }
                            //Last undo double up value....
                            Globals.stackBaccaratUndo.Push(null);
                            // The null button with value 2 marks a whole-table step. Undone takes
                            // its else branch and subtracts CurrentBet / 2 from each last-bet
                            // button, turning 200 back into 100.
                            Globals.stackBaccaratUndoVal.Push(2);
                        }
                        else
                        {
                            Globals.Server_Error = "You reached Your UpperLimit in  " + recordedBetButton.gameObject.tag;
                            MessageBox.Show("You reached Your UpperLimit in  " + recordedBetButton.gameObject.tag);
                            return;
                        }
                    }
                    else
                    {
                        Globals.Server_Error = "Low Balance!!";
                        MessageBox.Show("Low Balance!");
                        return;
                    }
            }
            else
            {
                Globals.Server_Error = "No Last Bet Available!!";
                MessageBox.Show("No Last Bet Available!");
                return;
            }
        }
    }

    /// <summary>
    /// Child 0 of this object holds payout labels in a fixed order, each showing the pay minus one,
    /// so a pay of 9 reads "1 : 8". Children 5 to 7 (player, banker and banker-total-6 pays) are
    /// written only when FileReader.m_fileReader.m_id is 0.
    /// </summary>
    void InitPatValues()
    {
        gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = "1 : " + ((Globals.B_TiePay - 1).ToString());
        gameObject.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "1 : " + ((Globals.B_ADPlayerPay - 1).ToString());
        gameObject.transform.GetChild(0).transform.GetChild(2).GetComponent<Text>().text = "1 : " + ((Globals.B_ADBankerPay - 1).ToString());
        gameObject.transform.GetChild(0).transform.GetChild(3).GetComponent<Text>().text = "1 : " + ((Globals.B_PDPlayerPay - 1).ToString());
        gameObject.transform.GetChild(0).transform.GetChild(4).GetComponent<Text>().text = "1 : " + ((Globals.B_PDBankerPay - 1).ToString());
        if (FileReader.m_fileReader.m_id == 0)
        {
            gameObject.transform.GetChild(0).transform.GetChild(5).GetComponent<Text>().text = "1 : " + ((Globals.B_PlayerPay - 1).ToString());
            gameObject.transform.GetChild(0).transform.GetChild(6).GetComponent<Text>().text = "1 : " + ((Globals.B_BankerPay - 1).ToString());
            gameObject.transform.GetChild(0).transform.GetChild(7).GetComponent<Text>().text = "1 : " + ((Globals.B_BankerPayWintotal6 - 1).ToString());
        }
    }

    /// <summary>
    /// Stores the toggle state in deleteBetFlag before passing it on, so the flag and the overlays
    /// change together.
    /// </summary>
    void DeleteBetToggleValueChanged(Toggle toggle)
    {
        DeleteBetEventHandler(deleteBetFlag = toggle.isOn);
    }
    /// <summary>
    /// Shows or hides the Overlay child on every chip in CoinInstances. It does nothing while
    /// Globals.boolInteractable is false, as after Play locks the table, though deleteBetFlag is
    /// still updated by the caller.
    /// </summary>
    public void DeleteBetEventHandler(bool flag)
    {
        if (Globals.boolInteractable)
        {
            for (int i = 0; i < CoinInstances.Count; i++)
                CoinInstances[i].transform.Find("Overlay").gameObject.SetActive(flag);
        }
    }

    /// <summary>
    /// Appends road rows for results not yet drawn. The panel's first child is fixed, so childCount
    /// - 1 is the number of rows already shown and the loop starts there; a panel holding only that
    /// child starts at 0. Example: 10 results and 8 children mean 7 rows exist, so results 7 to 9
    /// are added. Each new row goes to sibling index 1, right after the fixed child, so the newest
    /// result comes first.
    /// </summary>
    public void ResultBar()
    {
        int initial = 1;
        int Pcnt, Bcnt, Pres, Bres, diff;
        initial = Globals.BaccaratResultList.Count - (objResultPanel.transform.childCount - 1);
        bool panelHasRows = false;
        if (objResultPanel.transform.childCount == 1)
        {
            initial = Globals.BaccaratResultList.Count;
        }
        else
        {
            panelHasRows = true;
        }
        for (int i1 = panelHasRows ? ((Globals.BaccaratResultList.Count - initial) > 0 ? Globals.BaccaratResultList.Count - initial : 0) : 0; i1 < Globals.BaccaratResultList.Count; i1++)
        {
            Pcnt = 0;
            Bcnt = 0;
            diff = 0;
            GameObject tempResult = Instantiate(objResultElement);
            tempResult.transform.SetParent(objResultPanel.transform, false);
            tempResult.transform.SetSiblingIndex(1);
            Pres = 0;
            Bres = 0;
            Bcnt = 0;
            for (int i = 0; i < Globals.BaccaratResultList[i1].ResultArray.Length; i++)
            {
                diff = 0;
                // A null entry becomes four spaces and is then read like a blank slot. The third
                // character carries the card value: digits count as themselves, while T, J, Q, K
                // and any other character count as 0. Every entry therefore needs at least three
                // characters.
                char[] charActualResult = (Globals.BaccaratResultList[i1].ResultArray[i] ?? "    ").ToCharArray();
                switch (charActualResult[2])
                {
                    case 'T': diff += 0; break;
                    case '0': diff += 0; break;
                    case '1': diff += 1; break;
                    case '2': diff += 2; break;
                    case '3': diff += 3; break;
                    case '4': diff += 4; break;
                    case '5': diff += 5; break;
                    case '6': diff += 6; break;
                    case '7': diff += 7; break;
                    case '8': diff += 8; break;
                    case '9': diff += 9; break;
                    case 'J': diff += 0; break;
                    case 'Q': diff += 0; break;
                    case 'K': diff += 0; break;
                    default:
                        diff = 0;
                        break;
                }
                // Even positions are player cards and odd positions banker cards, matching the
                // deal order. Both totals are kept modulo 10 after every card.
                if (i % 2 == 0)
                {
                    Pres += diff;
                }
                else
                {
                    Bres += diff;
                }
                Pres = Pres % 10;
                Bres = Bres % 10;
                // Bcnt counts blank or null slots. With six entries, exactly two blanks means only
                // four cards were dealt.
                if (Globals.BaccaratResultList[i1].ResultArray[i] == "    " || Globals.BaccaratResultList[i1].ResultArray[i] == null)
                {
                    Bcnt++;
                }
            }
            // The first character of the first entry is read as the outcome letter P, B or T. Any
            // other letter leaves the row with all three cells visible and unset.
            string tempResultGet = Globals.BaccaratResultList[i1].ResultArray[0].ToCharArray()[0].ToString();
            // A four-card hand in which either side totals 8 or 9 is drawn with P or B in red; a
            // tie stays yellow either way. Example: values 8, K, 1, 5 give player 9 and banker 5,
            // so a P row is red.
            if (Bcnt == 2)
            {
                if (Pres == 8 || Pres == 9 || Bres == 8 || Bres == 9)
                {
                    switch (tempResultGet)
                    {
                        case "P":
                            tempResult.transform.GetChild(0).GetComponentInChildren<Text>().text = tempResultGet;
                            tempResult.transform.GetChild(0).GetComponentInChildren<Text>().color = Color.red;
                            tempResult.transform.GetChild(1).gameObject.SetActive(false);
                            tempResult.transform.GetChild(2).gameObject.SetActive(false);
                            break;
                        case "B":
                            tempResult.transform.GetChild(2).GetComponentInChildren<Text>().text = tempResultGet;
                            tempResult.transform.GetChild(2).GetComponentInChildren<Text>().color = Color.red;
                            tempResult.transform.GetChild(0).gameObject.SetActive(false);
                            tempResult.transform.GetChild(1).gameObject.SetActive(false);
                            break;
                        case "T":
                            tempResult.transform.GetChild(1).GetComponentInChildren<Text>().text = tempResultGet;
                            tempResult.transform.GetChild(1).GetComponentInChildren<Text>().color = Color.yellow;
                            tempResult.transform.GetChild(0).gameObject.SetActive(false);
                            tempResult.transform.GetChild(2).gameObject.SetActive(false);
                            break;
                    }
                    // Skips the ordinary white colouring below.
                    continue;
                }
            }
            // Row layout: child 0 is the Player cell, child 1 Tie and child 2 Banker. The two
            // cells not used by the result are hidden.
            switch (tempResultGet)
            {
                case "P":
                    tempResult.transform.GetChild(0).GetComponentInChildren<Text>().text = tempResultGet;
                    tempResult.transform.GetChild(0).GetComponentInChildren<Text>().color = Color.white;
                    tempResult.transform.GetChild(1).gameObject.SetActive(false);
                    tempResult.transform.GetChild(2).gameObject.SetActive(false);
                    break;
                case "B":
                    tempResult.transform.GetChild(2).GetComponentInChildren<Text>().text = tempResultGet;
                    tempResult.transform.GetChild(2).GetComponentInChildren<Text>().color = Color.white;
                    tempResult.transform.GetChild(0).gameObject.SetActive(false);
                    tempResult.transform.GetChild(1).gameObject.SetActive(false);
                    break;
                case "T":
                    tempResult.transform.GetChild(1).GetComponentInChildren<Text>().text = tempResultGet;
                    tempResult.transform.GetChild(1).GetComponentInChildren<Text>().color = Color.yellow;
                    tempResult.transform.GetChild(0).gameObject.SetActive(false);
                    tempResult.transform.GetChild(2).gameObject.SetActive(false);
                    break;
            }
        }
    }

    /// <summary>
    /// True when the two card indexes differ by a multiple of 13, that is, they share the same
    /// index % 13. Example: 3 and 16 match, while 3 and 17 do not. A negative difference still
    /// gives 0 when it is a multiple of 13.
    /// </summary>
    bool isjodi(int a, int b)
    {
        return ((a - b) % 13 == 0);
    }

    /// <summary>
    /// Shows the winner.
    /// It gets the inputArray and compares it to the lastbet array and shows corresponding result with the help of coindrop algo
    /// </summary>
    void ShowWinner()
    {
		// k starts as 'T', so a winner string containing none of P, B or T is settled like a tie.
		// P is tested before B and B before T, so the first letter found in that order decides the
		// result.
		char k = 'T';
        objWinner.SetActive(true);
		if(Globals.winnerBaccarat.Contains("P"))
		{
			
			objWinner.GetComponentInChildren<Image>().sprite = winnerSprite[0];
			m_playerWinSpr.gameObject.SetActive(true);
            winAudio.PlayOneShot(playerWinSound);
			k = 'P';
		}
		else if(Globals.winnerBaccarat.Contains("B"))
		{
			
			objWinner.GetComponentInChildren<Image>().sprite = winnerSprite[1];
			m_bankerWinSpr.gameObject.SetActive(true);
            winAudio.PlayOneShot(BankWinSound);
			k = 'B';
		}
		else if(Globals.winnerBaccarat.Contains("T"))
		{
			objWinner.GetComponentInChildren<Image>().sprite = winnerSprite[2];
			m_playerWinSpr.gameObject.SetActive(true);
			m_bankerWinSpr.gameObject.SetActive(true);
            winAudio.PlayOneShot(tieSound);
		}

        // Copies the win total from Globals through the TotalWin setter so that the win label
        // updates.
        TotalWin = Globals.TotalWin;
		StartCoroutine( BaccaratChipScript.obj.ChipUpdate( true ) );
        StartCoroutine("HideWinner");
        ResultBar();     // calling for draw chart res
        // Only rounds that went through Play, which sets timerBetPlaced, settle chips. Each
        // last-bet entry is found by name under BetButtons.
        if (Globals.timerBetPlaced)
        {
            // Winner Players
            if (drtype.Contains("F"))
            {
                inputArray = Globals.BaccaratTimerResultArray;
            }
            else if (drtype.Contains("O"))
            {
                inputArray = Globals.BaccaratSpinResultArray;
            }
            
            
            for (int i = 0; i < Globals.objLastBet.series.Length; i++)
            {
                bool wins = false;
                BaccaratButtonMouseEvent btn = BetButtons.transform.Find(Globals.objLastBet.series[i]).gameObject.GetComponent<BaccaratButtonMouseEvent>();

                // Player and Banker bets count as wins on their own result and on a tie; a Tie bet
                // wins only on a tie.
                if (Globals.objLastBet.series[i] == "Player")
                {
                    switch (k)
                    {
                        case 'P':
                        case 'T':
                            wins = true;
                            break;
                    }
                }
                else if (Globals.objLastBet.series[i] == "Banker")
                {
                    switch (k)
                    {
                        case 'B':
                        case 'T':
                            wins = true;
                            break;
                    }
                }
                else if (Globals.objLastBet.series[i] == "Tie" && k == 'T')
                {
                    wins = true;
                }
				else if (Globals.objLastBet.series[i].Contains("AnyDoublePlayer")) {
					wins = isjodi (inputArray [0], inputArray [2]);
				}
				else if (Globals.objLastBet.series [i].Contains ("AnyDoubleBanker")) {
					wins = isjodi (inputArray [1], inputArray[3]);
				}
				else if (Globals.objLastBet.series [i].Contains ("PlayerDouble")) {
					if (isjodi (inputArray [0], inputArray [2]) == true) {
						int l = Int32.Parse (Globals.objLastBet.series [i].Replace ("PlayerDouble", ""));
						int z = (inputArray [0] < inputArray [2]) ? inputArray [0] : inputArray[2];
						if((z % 13) + 1 == l){
							wins = true;
						}
					}
				}
				else if (Globals.objLastBet.series [i].Contains ("BankerDouble")) {
					if (isjodi (inputArray [1], inputArray [3]) == true) {
						int l = Int32.Parse (Globals.objLastBet.series [i].Replace ("BankerDouble", ""));
						int z = (inputArray [1] < inputArray [3]) ? inputArray [1] : inputArray[3];
						if((z % 13) + 1 == l){
							wins = true;
						}
					}
				}
					
                // loosing players
                if (wins)
                {
                    // The button's stake is set from the snapshotted amount before WinInstance
                    // runs. Setting m_blink makes Update start the blink coroutine from the next
                    // frame.
                    btn.CurrentBet = Globals.objLastBet.nbet[i];
                    btn.WinInstance();
                    m_blink = true;
                }
                else
                {
                    btn.LooseInstance();
                }
            }
        }

		// Started by name so that Reset can stop it with StopCoroutine("Move").
		StartCoroutine ("Move");
        Globals.UserMoney = Globals.UserMoney;
		
    }

	/// <summary>
	/// Zeroes every bet button and destroys its chip. The rest of the table reopens only when
	/// AutoSpinControler.thisObj exists with spin at 0. Otherwise the bets are cleared, but the
	/// controls, undo history and card images stay as they are. The auto-spin loop flag is dropped
	/// whenever the controller exists.
	/// </summary>
	public void Reset()
	{
		StopCoroutine( "Move" );
		TotalBet = 0;
		TotalWin = 0;
		playerTotalText.text = bankerTotalText.text = "0";
        Globals.m_winObj.Clear();
        Globals.m_looseObj.Clear();
        for (int i = 0; i < BetButtonsChilds.Length; i++)
		{
			BetButtonsChilds[i].CurrentBet = 0;
			
			if( BetButtonsChilds[ i ].instance != null )
			{
				CoinInstances.Remove( BetButtonsChilds[ i ].instance );
				Destroy( BetButtonsChilds[ i ].instance );
				BetButtonsChilds[ i ].instance = null;
			}
		}
        if(AutoSpinControler.thisObj!=null && AutoSpinControler.thisObj.spin == 0)
        {
            // Empties the list only. The chips owned by buttons were already destroyed in the loop
            // above.
            CoinInstances.Clear();
            Globals.stackBaccaratUndo.Clear();
            Globals.stackBaccaratUndoVal.Clear();
            objInputBlocker.SetActive(false);
            Globals.boolInteractable = true;
            m_doubleUp.gameObject.SetActive(false);
            // Last Bet is offered again only when a snapshot exists.
            if (Globals.objLastBet.series != null)
            {
                lastBetButton.interactable = true;
                lastBetButton.gameObject.SetActive(true);
            }
            autoButton.interactable = true;
            homeButton.interactable = true;
            autoButton.interactable = true;
            infoButton.interactable = true;
            undoButton.interactable = false;
            autoInputfield.interactable = true;
            ResetSprites();
        }
        if (AutoSpinControler.thisObj != null)
            AutoSpinControler.thisObj.loop = false;
    }

	/// <summary>
	/// Zeroing angle and cardCount rewinds the deal, so BaccartAnimation starts again from the
	/// first player slot, and startTime becomes the base for the first card's travel. All twelve
	/// slot images show blankSprite and both side totals read "0", which CardAnimation parses
	/// later.
	/// </summary>
	public void ResetSprites()
	{
		angle = cardCount = 0;
		TotalWin = 0;
		startTime = Time.time;
		playerTotalText.text = bankerTotalText.text = "0";
        Image PC1 = playerCard1Tranform1.GetComponent<Image>();
        Image PC12 = playerCard1Tranform2.GetComponent<Image>();
        Image PC2 = playerCard2Tranform1.GetComponent<Image>();
        Image PC22 = playerCard2Tranform2.GetComponent<Image>();
        Image PC3 = playerCard3Tranform1.GetComponent<Image>();
        Image PC32 = playerCard3Tranform2.GetComponent<Image>();

        Image BC1 = bankerCard1Tranform1.GetComponent<Image>();
        Image BC12 = bankerCard1Tranform2.GetComponent<Image>();
        Image BC2 = bankerCard2Tranform1.GetComponent<Image>();
        Image BC22 = bankerCard2Tranform2.GetComponent<Image>();
        Image BC3 = bankerCard3Tranform1.GetComponent<Image>();
        Image BC32 = bankerCard3Tranform2.GetComponent<Image>();

        PC1.sprite = PC12.sprite = PC2.sprite = PC22.sprite = PC3.sprite = PC32.sprite =  BC1.sprite = BC12.sprite = BC2.sprite = BC22.sprite = BC3.sprite = BC32.sprite = blankSprite;
    }
	/// <summary>
	/// Refuses the round if any button holds a non-zero stake below its lower limit; in that case
	/// it also resets the auto-spin controller and clears timerBetPlaced. Otherwise the table
	/// locks, the bets are snapshotted by CreateLastBet, and they are submitted through
	/// Client.clientObj when the total is positive. Every path past the limit check ends with
	/// timerBetPlaced true, including one with no bet.
	/// </summary>
	public void Play()
	{
        if (Globals.TotalBet > 0)
        {
            for (int i = 0; i < BetButtonsChilds.Length; i++)
            {
                if (BetButtonsChilds[i].CurrentBet != 0 && BetButtonsChilds[i].CurrentBet < BetButtonsChilds[i].lowerLimit)
                {
                    MessageBox.Show("Lower Limit for " + BetButtonsChilds[i].name + " is " + BetButtonsChilds[i].lowerLimit.ToString());
                    Globals.timerBetPlaced = false;
                    AutoSpinControler.thisObj.reset();
                    return;
                }
            }
        }
        objInputBlocker.SetActive(true);
		dealButton.interactable = false;
        deleteBetToggle.isOn = false;
        // Any of F, O or T locks every betting control and sets Globals.boolInteractable false,
        // which the Start listeners check. In timer mode the history button stays usable.
        if (drtype.Contains("F") || drtype.Contains("O")|| drtype.Contains("T"))
		{
			undoButton.interactable = infoButton.interactable = homeButton.interactable = autoButton.interactable = clearButton.interactable = lastBetButton.interactable = m_doubleUp.interactable = deleteBetToggle.interactable = Globals.boolInteractable = false;
            if (drtype.Contains("F"))
                historyButton.interactable = true;
            CreateLastBet();
            if (Globals.TotalBet>0)
                Client.clientObj.Submit_Data(this.gameObject);
            else
                Reset(); // no sale goes out: reopen the table as a refused sale's reset does (Client.SaleReply.cs)
            // Blanks the card slots and rewinds the deal counters before the result is animated.
            ResetSprites();
		}
        Globals.timerBetPlaced = true;
    }

    /// <summary>
    /// Snapshots every button with a positive stake, in BetButtonsChilds order, into
    /// Globals.objLastBet. series holds each button's GameObject name so it can be found again
    /// under BetButtons, nbet holds the amount and total the count. With no bets both arrays are
    /// empty rather than null: Lastbet and DoubleUpBetHandler, which test series, treat that as a
    /// last bet, but isLastBetAvailable returns false.
    /// </summary>
    public void CreateLastBet()
    {
        List<int> buttonsWithBetPlaced = new List<int>();
        for (int i = 0; i < BetButtonsChilds.Length; i++)
        {
            if (BetButtonsChilds[i].CurrentBet > 0)
            {
                buttonsWithBetPlaced.Add(i);
            }
        }
        Globals.objLastBet.series = new string[buttonsWithBetPlaced.Count];
        Globals.objLastBet.nbet = new int[buttonsWithBetPlaced.Count];
        for (int i = 0; i < buttonsWithBetPlaced.Count; i++)
        {
            Globals.objLastBet.series[i] = BetButtonsChilds[buttonsWithBetPlaced[i]].name;
            Globals.objLastBet.nbet[i] = BetButtonsChilds[buttonsWithBetPlaced[i]].CurrentBet;
        }
        Globals.objLastBet.total = buttonsWithBetPlaced.Count;
    }
    /// <summary>
    /// Cards the animation.
    /// </summary>
    /// <returns>The animation.</returns>
    /// <param name="startTransform">Start transform.</param>
    /// <param name="intermediateTransform">Intermediate transform.</param>
    /// <param name="endTransform">End transform.</param>
    void CardAnimation(Transform startTransform, Transform intermediateTransform, Transform endTransform)
    {
        // BaccartAnimation calls this once a frame for the slot matching cardCount. inputArray
        // holds card indexes into cards, with -1 meaning the slot gets no card, so the counter
        // simply moves on.
        if (inputArray[cardCount] == -1)
        {
            cardCount++;
            return;
        }
        // Within one unit of the flip point the card flips through up to seven frames of 10-degree
        // turns showing its face. After that the face is copied to the slot image, the timers are
        // reset for the next card and the side total is updated.
        if (Vector3.Distance(animatingCardTranform.localPosition, intermediateTransform.localPosition) <= 1)
        {
            StartCoroutine( CardPlaySound() );
            if (angle <= angleOfRotation / rotationSpeed)
            {
                animatingCardTranform.Rotate(Vector3.up * rotationSpeed);
                angle++;
                animatingCardTranform.GetComponent<Image>().sprite = cards[inputArray[cardCount]];
            }
            else
            {
                if (cardCount <= inputArray.Length)
                {
                    endTransform.GetComponent<Image>().sprite = cards[inputArray[cardCount]];
                    startTime = Time.time;
                    angle = 0;
                    // Even counts are player cards and odd counts banker cards, as dealt. The
                    // value is index % 13 + 1, and only values below 10 are added, so 10 to 13
                    // count as 0. Example: index 20 gives 20 % 13 + 1 = 8, so a player total of 5
                    // becomes (5 + 8) % 10 = 3.
                    if (cardCount % 2 == 0)
                    {
                        if (inputArray[cardCount] % 13 + 1 < 10)
                        {
                            int tempFrontCardIndex2 = (inputArray[cardCount] % 13) + 1;
                            // The running total lives only in the label text, which ResetSprites
                            // sets to "0". int.Parse throws if anything else writes non-numeric
                            // text there.
                            tempFrontCardIndex2 = int.Parse(playerTotalText.text) + tempFrontCardIndex2;
                            tempFrontCardIndex2 = tempFrontCardIndex2 % 10;
                            playerTotalText.text = tempFrontCardIndex2.ToString();
                            }
                    }
                    else
                    {
                        if (inputArray[cardCount] % 13 + 1 < 10)
                        {
                            int tempFrontCardIndex2 = inputArray[cardCount] % 13 + 1;
                            tempFrontCardIndex2 = int.Parse(bankerTotalText.text) + tempFrontCardIndex2;
                            tempFrontCardIndex2 = tempFrontCardIndex2 % 10;
                            bankerTotalText.text = tempFrontCardIndex2.ToString();
                        }
                    }
                    cardCount++;
                }
            }
        }
        else
        {
            // Clearing M_CARDpLAY while the card travels re-arms the slide sound for its arrival.
            M_CARDpLAY= false;
            animatingCardTranform.GetComponent<Image>().sprite = cardBackSprite;
            // fracJourney is the seconds since startTime over the travel time: 1 second for the
            // first card and 0.7 for later ones. Lerp clamps the fraction at 1, so the card then
            // rests exactly on the flip point, which the branch above detects. Position and
            // rotation move together from the deck transform.
            distCovered = (Time.time - startTime);
            if (cardCount == 0)
            {
                fracJourney = distCovered / (float)1.00;
            }
            else
                fracJourney = distCovered / (float)0.70;
            animatingCardTranform.localPosition = Vector3.Lerp(startTransform.localPosition, intermediateTransform.localPosition, fracJourney);
            animatingCardTranform.localRotation = Quaternion.Lerp(startTransform.localRotation, intermediateTransform.localRotation, fracJourney);
        }
    }
    /// <summary>
    /// True once the slide sound has played for the current arrival. CardAnimation clears it while
    /// a card travels.
    /// </summary>
    public bool M_CARDpLAY = false;
    /// <summary>
    /// Plays the sound.
    /// </summary>
    /// <returns>The sound.</returns>
    IEnumerator CardPlaySound()
    {
        // Plays the slide sound only while the flag is clear. The flag is set one frame later,
        // after the yield.
        if (m_cardSlideSound != null && !M_CARDpLAY)
        {
             GetComponent<AudioSource>().PlayOneShot(m_cardSlideSound);
        }
        yield return null;
        M_CARDpLAY= true;
    }
    /// <summary>
    /// Copies the transform.
    /// </summary>
    /// <param name="dst">Dst.</param>
    /// <param name="src">Source.</param>
    void CopyTransform(Transform dst, Transform src)
    {
        // Copies local position, rotation and scale. World placement matches only when both
        // transforms sit under equivalent parents.
        dst.localPosition = src.localPosition;
        dst.localRotation = src.localRotation;
        dst.localScale = src.localScale;
    }
    /// <summary>
    /// Gets or sets the total bet.
    /// </summary>
    /// <value>The total bet.</value>
    public static int TotalBet
    {
        get
        {
            // Backed by Globals.TotalBet and cast to int on read.
            return ((int)Globals.TotalBet);
        }
        set
        {
            // Every assignment also updates the Clear button and delete toggle through mainScript.
            // At zero or below, the coin list is emptied and both are disabled. Above zero, they
            // are enabled only when the auto-spin controller exists with spin 0. Example: an undo
            // taking the total from 50 to 0 disables Clear.
            Globals.TotalBet = value;
            if( Globals.TotalBet <= 0 )
            {
                CoinInstances.Clear();
                mainScript.clearButton.interactable = false;
                mainScript.deleteBetToggle.interactable = false;
            }
            else
            {
                mainScript.clearButton.interactable = AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0;
                mainScript.deleteBetToggle.interactable = AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0;
            }
        }
    }
	/// <summary>
	/// Gets or sets the total win.
	/// </summary>
	/// <value>The total win.</value>
	public static float TotalWin
    {
        get
        {
            return totalWin;
        }
        set
        {
            // Keeps the static copy and Globals.TotalWin equal and refreshes the win label through
            // Globals.ConvertToDisplayMoney.
            totalWin = value;
            Globals.TotalWin = value;
            mainScript.totalWinText.text = Globals.ConvertToDisplayMoney(value);
        }
    }
    /// <summary>
    /// Undo the last bet placed.
    /// </summary>
    public void Undone()
    {
        // Pops one step from the paired undo stacks. A real button with a non-zero value loses
        // that amount. Its chip is destroyed when the stake reaches zero; otherwise the chip is
        // recreated if missing and relabelled. A null button marks a whole-table step pushed by
        // Lastbet (value 1) or DoubleUpBetHandler (value 2).
        if (!Globals.boolInteractable)
            return;
        
        deleteBetToggle.isOn = false;
        // The stacks are pushed in pairs in this class, so they are popped together. If either is
        // empty, the user is told the undo limit is reached.
        if (Globals.stackBaccaratUndo.Count > 0 && Globals.stackBaccaratUndoVal.Count > 0)
        {
            recordedBetButton = Globals.stackBaccaratUndo.Pop();
            recordedChipValue = Globals.stackBaccaratUndoVal.Pop();
            int totalbetAmountUndo;
            if (recordedBetButton != null && recordedChipValue != 0)
            {
                TotalBet -= recordedChipValue;
                recordedBetButton.CurrentBet -= recordedChipValue;
                if (recordedBetButton.CurrentBet > 0)
                {
                    // A button whose chip was removed gets a new one, parented to the coin
                    // container and listed in CoinInstances.
                    if (recordedBetButton.instance == null)
                    {
                        GameObject tempSelectedGameobject = recordedBetButton.getGameObjectToBeInstantiated();
                        if (recordedBetButton.instance == null)
                        {
                            recordedBetButton.instance = recordedBetButton.Instantiation(tempSelectedGameobject);
                            recordedBetButton.instance.transform.SetParent(coinInstancesContainer.transform, false);
                            CoinInstances.Add(recordedBetButton.instance);
                        }
                        else
                        {
                            recordedBetButton.instance.transform.Find("ChipImage").GetComponent<Image>().sprite = tempSelectedGameobject.transform.Find("ChipImage").GetComponent<Image>().sprite;
                        }
                        recordedBetButton.instance.transform.Find("Label").GetComponent<Text>().text = Globals.GetCoinAmount(recordedBetButton.CurrentBet);
                  } 
                    else
                    {
                        GameObject tempSelectedGameobject = recordedBetButton.getGameObjectToBeInstantiated();
                        recordedBetButton.instance.transform.Find("ChipImage").GetComponent<Image>().sprite = tempSelectedGameobject.transform.Find("ChipImage").GetComponent<Image>().sprite;
                        recordedBetButton.instance.transform.Find("Label").GetComponent<Text>().text = Globals.GetCoinAmount(recordedBetButton.CurrentBet);
                    }
                }
                else
                {
                    recordedBetButton.CurrentBet = 0;
                    if (recordedBetButton.instance != null)
                    {
                        CoinInstances.Remove(recordedBetButton.instance);
                        Destroy(recordedBetButton.instance);
                        recordedBetButton.instance = null;
                    }
                }
            }
            else
            {
                // For a whole-table step, each last-bet button loses CurrentBet / value, so value
                // 1 removes the whole stake and value 2 halves it. Example: 200 after a double-up
                // becomes 200 - 200 / 2 = 100, and after Lastbet 150 becomes 0 and the chip is
                // destroyed. Integer division rounds down, so 75 loses 37.
                totalbetAmountUndo = recordedChipValue;
                for (int i = 0; i < Globals.objLastBet.total; i++)
                {
                    string tem = "";
                    if (Globals.objLastBet.nbet[i] != 0)
                    {
                        tem = Globals.objLastBet.series[i];
                        recordedBetButton = GameObject.Find("BetButtons/" + tem).GetComponent<BaccaratButtonMouseEvent>();
                        recordedChipValue = recordedBetButton.CurrentBet / totalbetAmountUndo;
                        if (recordedBetButton != null && recordedChipValue != 0)
                        {
                            recordedBetButton.CurrentBet -= recordedChipValue;
                            TotalBet -= recordedChipValue;
                            // When the table empties, Last Bet is offered again and Double Up is
                            // hidden.
                            if (Globals.TotalBet == 0)
                            {
                                lastBetButton.gameObject.SetActive(true);
                                lastBetButton.interactable = true;
                                m_doubleUp.gameObject.SetActive(false);
                                m_doubleUp.interactable = false;
                            }
                            if (recordedBetButton.CurrentBet > 0)
                            {
                                GameObject tempSelectedGameobject = recordedBetButton.getGameObjectToBeInstantiated();
                                recordedBetButton.instance.transform.Find("Label").GetComponent<Text>().text = Globals.GetCoinAmount(recordedBetButton.CurrentBet);
                                if (tempSelectedGameobject != null)
                                {
                                    recordedBetButton.instance.transform.Find("ChipImage").GetComponent<Image>().sprite = tempSelectedGameobject.transform.Find("ChipImage").GetComponent<Image>().sprite;
                                }
                            }
                            else
                            {
                                recordedBetButton.CurrentBet = 0;
                                CoinInstances.Remove(recordedBetButton.instance);
                                Destroy(recordedBetButton.instance);
                                recordedBetButton.instance = null;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            MessageBox.Show("Undo Limit Reached!!");
        }
        // With nothing left to undo, Clear, Undo and the delete toggle are disabled, and Last Bet
        // depends only on whether a snapshot exists.
        if (Globals.stackBaccaratUndo.Count == 0)
        {
            deleteBetToggle.interactable = clearButton.interactable = undoButton.interactable = false;
            lastBetButton.interactable = Globals.objLastBet.series != null;
        }
    }
    /// <summary>
    /// To get last bet.
    /// </summary>
    public void Lastbet()
    {
        // Replays the snapshot in Globals.objLastBet. When the auto-spin controller has spin 0,
        // Reset first clears the table and Double Up is offered; otherwise the amounts are added
        // on top of the current bets. Deal becomes available unless the auto-spin window is
        // showing.
        if (!Globals.boolInteractable)
            return;
        if (Globals.objLastBet.series != null)
        {
            lastBetButton.interactable = false;
            if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
            {
                Reset();
                lastBetButton.gameObject.SetActive(false);
                undoButton.interactable = true;
                m_doubleUp.gameObject.SetActive(true);
                m_doubleUp.interactable = true;
          
            }
            if (AutoSpinControler.thisObj != null && !AutoSpinControler.thisObj.window.activeSelf)
            {
                dealButton.interactable = true;
            }
            // The first pass only checks. It sums the amounts into noBetValue and stops at the
            // first entry that would push its button past the upper limit. To pick the button
            // checked, the stored name's first letter selects Player, Banker, Tie, AnyDoublePlayer
            // or AnyDoubleBanker. With F or G, the third character adds a value, with T, J, Q and
            // K becoming 10 to 13. Any other first letter keeps the stored name.
            int noBetValue = 0, i;
            for (i = 0; i < Globals.objLastBet.total; i++)
            {
                if (Globals.objLastBet.nbet[i] != 0)
                {
                    string tem = Globals.objLastBet.series[i];
                    char[] charActualResult = tem.ToCharArray();
                    bool toFiled = false;
                    switch (charActualResult[0])
                    {
                        case 'P': tem = "Player"; break;
                        case 'B': tem = "Banker"; break;
                        case 'T': tem = "Tie"; break;
                        case 'D': tem = "AnyDoublePlayer"; break; 
                        case 'E': tem = "AnyDoubleBanker"; break; 
                        case 'F': tem = "PlayerDouble"; toFiled = true; break; 
                        case 'G': tem = "BankerDouble"; toFiled = true; break; 
                        case 'C': break;
                    }
                    if (toFiled) {
                        switch (charActualResult [2]) {
                        case 'T': tem += "10"; break;
                        case 'J': tem += "11"; break;
                        case 'Q': tem += "12"; break;
                        case 'K': tem += "13"; break;
                        default:
                            tem += "" + charActualResult [2];
                            break;
                        }
                    }
                    GameObject temp = GameObject.Find("BetButtons/" + tem);
                    if (temp != null)
                    {
                        recordedBetButton = temp.GetComponent<BaccaratButtonMouseEvent>();
                        recordedChipValue = Globals.objLastBet.nbet[i];
                        noBetValue += recordedChipValue;
                        if (recordedBetButton != null && recordedChipValue != 0)
                        {
                            if (recordedBetButton.upperLimit < recordedBetButton.CurrentBet + recordedChipValue || (recordedBetButton.CurrentBet + recordedChipValue) > recordedBetButton.upperLimit)
                            {
                                // Leaving early makes i smaller than series.Length, which turns
                                // into the upper-limit message below. noBetValue then covers only
                                // the entries before the stop.
                                break;
                            }
                        }
                    }
                }
            }
            // The balance test comes first, so a low balance is reported even when a limit was
            // also hit. Example: a snapshot of 100 on Player and 50 on Tie needs UserMoney of at
            // least 150.
            if ( noBetValue <= Globals.UserMoney )
            {
                if (i == Globals.objLastBet.series.Length)
                {
                    // The second pass looks buttons up by the stored name directly. It adds each
                    // amount and gives the button a new chip instance, listed in CoinInstances.
                    for (i = 0; i < Globals.objLastBet.series.Length; i++)
                    {
                        if (Globals.objLastBet.nbet[i] != 0)
                        {
                            string tem = Globals.objLastBet.series[i];
                            GameObject temp = GameObject.Find("BetButtons/" + tem);
                            if (temp != null)
                            {
                                recordedBetButton = temp.GetComponent<BaccaratButtonMouseEvent>();
                                recordedChipValue = Globals.objLastBet.nbet[i];
                                if (recordedBetButton != null && recordedChipValue != 0)
                                {
                                    recordedBetButton.CurrentBet += recordedChipValue;
                                    TotalBet += recordedChipValue;
                                    recordedBetButton.instance = recordedBetButton.Instantiation(recordedBetButton.getGameObjectToBeInstantiated());
                                    if (recordedBetButton.instance != null)
                                    {
                                        recordedBetButton.instance.transform.SetParent(coinInstancesContainer.transform, false);
                                        recordedBetButton.instance.transform.Find("Label").GetComponent<Text>().text = Globals.GetCoinAmount(recordedBetButton.CurrentBet);
                                        CoinInstances.Add(recordedBetButton.instance);
                                    }
                                }
                            }
                        }
                    }
                    // Whole-table step: Undone divides by 1, so a single undo removes the full
                    // replayed stake from every last-bet button.
                    Globals.stackBaccaratUndo.Push(null);
                    Globals.stackBaccaratUndoVal.Push(1);
                }
				else 
				{
					Globals.Server_Error = "You reached Your UpperLimit in  " + recordedBetButton.gameObject.tag;
					MessageBox.Show( Globals.Server_Error );
				}
            }
            else
			{
				Globals.Server_Error = "Low Balance!!";
                MessageBox.Show( Globals.Server_Error );
			}
        }
        else
        {
            Globals.Server_Error = "No Last Bet Available!!";
            MessageBox.Show( Globals.Server_Error );
		}
    }
    static double TotalBetHistory = 0;
    static double TotalWinHistory = 0;
    /// <summary>
    /// Loads the history.
    /// </summary>
    /// <param name="tempHistory">Temp history.</param>
    /// <param name="startHistoryindex">Start.</param>
    /// <param name="endHistoryindex">End.</param>
    public void LoadHistory(GameObject tempHistory, int startHistoryindex, int endHistoryindex)
    {
        // Builds one history row per listHistory entry in [startHistoryindex, endHistoryindex),
        // choosing the row template by Globals.isrolling. Each row goes to sibling index 0, so
        // later entries appear above earlier ones. Nothing happens while Globals.boolInteractable
        // is false.
        if (Globals.boolInteractable)
        {
            int opbalnce = 0, clsbalnce = 0;
            
            double tempTotalbet = 0;
            double tempTotalWin = 0;
            char[] pcharArray;
            int sum = 0, i2 = 0, i = 0;
            for (int i1 = startHistoryindex; i1 < endHistoryindex; i1++)
            {
                bool israre = false;// rare or not
                GameObject newHistoryElement = null;
                sum = 0;
                if (Globals.isrolling == 0)
                {
                    newHistoryElement = Instantiate(objElement);
                }
                else //rolling
                {
                    newHistoryElement = Instantiate(m_objElementRc);
                }
                // A row is marked rare when a bet whose series starts with B meets a result
                // starting with B and the cards at indexes 1, 3 and 5 total 6. Card values are
                // index % 13 + 1, with 11 to 13 counted as 0, and a sum above 10 is reduced modulo
                // 10. A -1 ends the hand. Example: indexes 2 and 15 give 3 + 3 = 6.
                for (int i3 = 0; i3 < Globals.listHistory[i1].nooftupple; i3++)
                {
                    pcharArray = Globals.listHistory[i1].result.ToCharArray();
                    if (Globals.listHistory[i1].series[i3].ToCharArray()[0] == 'B'
                        && pcharArray[0] == 'B'
                      )
                    {
                        for (i2 = 1; i2 < 6; i2 += 2)
                        {
                            if (Globals.listHistory[i1].resultArray[i2] == -1)
                            {
                                break;
                            }
                            else
                            {
                                i = Globals.listHistory[i1].resultArray[i2];
                                while (i >= 13) { i = i - 13; }
                                i += 1;
                                if (i > 10)
                                {
                                    i = 0;
                                }
                                sum = sum + i;
                                if (sum > 10)
                                {
                                    sum = sum % 10;
                                }
                            }
                        }
                        if (sum == 6)
                        {
                            israre = true;
                        }
                    }
                }
                
                // The row goes under Back/Panel/PanelHistoryList of the given history window.
                newHistoryElement.transform.SetParent(tempHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform, false);
                newHistoryElement.transform.SetSiblingIndex(0);
                /*This block is to Show opening balance correctly */
                if (i1 == 0)
                {
                    // The opening balance shows only on the first entry of a run sharing the same
                    // play_draw, compared with the previous entry. The closing balance below
                    // mirrors this against the next entry, so each draw group shows one opening
                    // and one closing figure. With its colons removed, play_draw must parse as an
                    // integer, so "12:30" becomes 1230.
                    newHistoryElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i1].open_bal;
                }
                else if (i1 <= Globals.listHistory.Count - 1)
                {
                    int cur = Convert.ToInt32(Globals.listHistory[i1].play_draw.Replace(":", ""));
                    opbalnce = Convert.ToInt32(Globals.listHistory[i1 - 1].play_draw.Replace(":", ""));
                    if (cur == opbalnce)
                    {
                        newHistoryElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                    }
                    else {
                        newHistoryElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i1].open_bal;
                    }
                }
                else {
                    newHistoryElement.transform.Find("OpeningBalance").GetComponentInChildren<Text>().text = "";
                }
                /*This block is to Show closing balance correctly */
                if (i1 == Globals.listHistory.Count - 1)
                {
                    // The last list entry always shows its closing balance; other entries compare
                    // with listHistory[i1 + 1].
                    newHistoryElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i1].close_bal;
                }
                else if (i1 >= 0)
                {
                    int cur = Convert.ToInt32(Globals.listHistory[i1].play_draw.Replace(":", ""));
                    clsbalnce = Convert.ToInt32(Globals.listHistory[i1 + 1].play_draw.Replace(":", ""));
                    if (cur == clsbalnce)
                    {
                        newHistoryElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                    }
                    else {
                        newHistoryElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = Globals.listHistory[i1].close_bal;
                    }
                }
                else {
                    newHistoryElement.transform.Find("ClosingBalance").GetComponentInChildren<Text>().text = "";
                }
                newHistoryElement.transform.Find("PlayDraw").GetComponentInChildren<Text>().text = Globals.listHistory[i1].play_draw;
                newHistoryElement.transform.Find("TransactionID").GetComponentInChildren<Text>().text = Globals.listHistory[i1].trans_id;
                newHistoryElement.transform.Find("Date").GetComponentInChildren<Text>().text = Globals.listHistory[i1].date;
                // The stored bet amount is scaled by Globals.BaccaratMrp for display. Win, balance
                // change and rolling values are shown as stored.
                double temp = (float.Parse(Globals.listHistory[i1].total_bet) * Globals.BaccaratMrp);
                tempTotalbet += temp;
                newHistoryElement.transform.Find("TotalBet").GetComponentInChildren<Text>().text = temp.ToString();
                newHistoryElement.transform.Find("TotalWin").GetComponentInChildren<Text>().text = Globals.listHistory[i1].total_win;
                newHistoryElement.transform.Find("BalanceChange").GetComponentInChildren<Text>().text = Globals.listHistory[i1].bal_cr_dr;
                if (newHistoryElement.transform.Find("Rolling") != null)
                {
                    newHistoryElement.transform.Find("Rolling").GetComponentInChildren<Text>().text = Globals.listHistory[i1].rolling_com;
                }
                // Rare rows tint every cell background yellow. The Rolling cell exists only on
                // some templates, hence the null checks.
                if (israre)
                {
                    
                    newHistoryElement.transform.Find("ClosingBalance").GetComponent<Image>().color = Color.yellow;
                    newHistoryElement.transform.Find("OpeningBalance").GetComponent<Image>().color = Color.yellow;
                    newHistoryElement.transform.Find("PlayDraw").GetComponent<Image>().color = Color.yellow;
                    newHistoryElement.transform.Find("TransactionID").GetComponent<Image>().color = Color.yellow;
                    newHistoryElement.transform.Find("Date").GetComponent<Image>().color = Color.yellow;
                    newHistoryElement.transform.Find("TotalBet").GetComponent<Image>().color = Color.yellow;
                    newHistoryElement.transform.Find("TotalWin").GetComponent<Image>().color = Color.yellow;
                    newHistoryElement.transform.Find("BalanceChange").GetComponent<Image>().color = Color.yellow;
                    if (newHistoryElement.transform.Find("Rolling") != null)
                    {
                        newHistoryElement.transform.Find("Rolling").GetComponent<Image>().color = Color.yellow;
                    }
                }
                
                // Rows with trantype 128 also show the dealt cards; a total_win that does not
                // parse as an integer adds 0. The card panel is child 8, then child 0, with child
                // 0 below it for the player area and child 1 for the banker area.
                if (Globals.listHistory[i1].trantype == 128)
                {
                    try
                    {
                        tempTotalWin += Convert.ToInt32(Globals.listHistory[i1].total_win);
                    }
                    catch (Exception e)
                    {
                        tempTotalWin += 0;
                    }
                    char[] tempchararray = Globals.listHistory[i1].result.ToCharArray();
                    int[] resultcardarr = Globals.listHistory[i1].resultArray;
                    Debug.Log(newHistoryElement.transform.GetChild(8).name + ">" + newHistoryElement.transform.GetChild(8).GetChild(0).name);
                    Transform PArea = newHistoryElement.transform.GetChild(8).GetChild(0).GetChild(0);
                    Transform BArea = newHistoryElement.transform.GetChild(8).GetChild(0).GetChild(1);
                    print("Player = " + PArea + "Banker = " + BArea);
                    int cardIndex = 0, k = 1, sum1 = 0, sum2 = 0;
                    // Walks resultArray in player/banker pairs, filling "Player k" and "Banker k"
                    // for k from 1 to 3 and skipping -1 slots. The totals follow the same rule as
                    // CardAnimation, and resultArray needs at least six entries.
                    for (cardIndex = 0, k = 1; cardIndex < 6;)
                    {
                        //checking weather data is present in the field or not 
                        if (resultcardarr[cardIndex] != -1)
                        {
                            PArea.Find("Player " + k.ToString()).GetComponent<Image>().sprite = cards[resultcardarr[cardIndex]];
                            if ((resultcardarr[cardIndex] % 13 + 1) < 10)
                            {
                                sum1 += resultcardarr[cardIndex] % 13 + 1;
                                sum1 = sum1 % 10;
                            }

                        }
                        ++cardIndex;
                        if (resultcardarr[cardIndex] != -1)
                        {
                            BArea.Find("Banker " + k.ToString()).GetComponent<Image>().sprite = cards[resultcardarr[cardIndex]];
                            if ((resultcardarr[cardIndex] % 13 + 1) < 10)
                            {
                                sum2 += resultcardarr[cardIndex] % 13 + 1;
                                sum2 = sum2 % 10;
                            }

                        }
                        ++cardIndex;
                        ++k;
                    }
                    // Only card-bearing rows are activated here; other rows keep the template's
                    // active state.
                    newHistoryElement.SetActive(true);
                    PArea.Find("PLAYERText").GetComponent<Text>().text = "P" + "    " + sum1;
                    BArea.Find("BANKERText").GetComponent<Text>().text = "B" + "    " + sum2;
                }

                /* Record History */
                newHistoryElement.transform.Find("TotalBet").GetComponent<BaccaratHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i1].trans_id);
                // Both detail cells carry the transaction id, which must parse as an integer.
                newHistoryElement.transform.Find("TotalWin").GetComponent<BaccaratHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i1].trans_id);
            }
            // The footer totals come from the Globals grand totals, with the bet also scaled by
            // BaccaratMrp, not from the rows built here.
            GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text = (Globals.grandbet*Globals.BaccaratMrp).ToString();
            GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text = Globals.grandwin.ToString();
        }
    }
    /// <summary>
    /// Opens the info.
    /// </summary>
    public void OpenInfo()
    {
        objInfo.transform.GetChild(0).GetComponent<Text>().text = "1 : " + (Convert.ToDouble(Globals.B_PlayerPay.ToString()) - 1);
        objInfo.transform.GetChild(1).GetComponent<Text>().text = "1 : " + ((Convert.ToDouble(Globals.B_BankerPay.ToString()) - 1));
        objInfo.transform.GetChild(2).GetComponent<Text>().text = "1 : " + (Convert.ToDouble(Globals.B_BankerPayWintotal6.ToString()) - 1);
        objInfo.transform.GetChild(3).GetComponent<Text>().text = "1 : " + ((Convert.ToDouble(Globals.B_TiePay.ToString()) - 1));
        objInfo.transform.GetChild(4).GetComponent<Text>().text = "1 : " + ((Convert.ToDouble(Globals.B_ADPlayerPay.ToString()) - 1));
        objInfo.transform.GetChild(5).GetComponent<Text>().text = "1 : " + (Convert.ToDouble(Globals.B_ADBankerPay.ToString()) - 1);
        objInfo.transform.GetChild(6).GetComponent<Text>().text = "1 : " + (Convert.ToDouble(Globals.B_PDPlayerPay.ToString()) - 1);
        objInfo.transform.GetChild(7).GetComponent<Text>().text = "1 : " + (Convert.ToDouble(Globals.B_PDBankerPay.ToString()) - 1);
        objInfoWindow.SetActive(true);
    }
    /// <summary>
    /// Closes the info.
    /// </summary>
    public void CloseInfo()
    {
        objInfoWindow.SetActive(false);
    }
    /// <summary>
    /// Exits to lobby.
    /// </summary>
    void ExittoLobby()
    {
        // Resets the shared static state this scene uses before loading the lobby, because static
        // fields and Globals outlive a scene load. The fresh lastbet_struct leaves series null, so
        // the next table starts with no last bet.
        Globals.m_chipON_OFF = new bool[] { true, true, true, true, true, true, true, true, true, true };
        Exit = true;
        StopCoroutine("UpdateServerTime");
        Globals.BaccaratResultList.Clear();
        Reset();
        ResetSprites();
        Globals.stackBaccaratUndo.Clear();
        Globals.stackBaccaratUndoVal.Clear();
        Globals.objLastBet = new Globals.lastbet_struct();
        Globals.DrawResultList.Clear();
        Globals.listHistory.Clear();
        Globals.DrawTimeArray = null;
        // Writes Globals directly instead of going through TotalBet and TotalWin, so their UI
        // setters are not triggered.
        Globals.TotalBet = 0;
        Globals.TotalWin = 0;
        Globals.CurrentGameNumber = -1;
        foreach (Toggle toggle in m_toggleChips)
        {
            toggle.isOn = false;
        }
        Globals.currentGameLevel = -1;
        // SceneManager.LoadScene completes on the next frame, so the lines after it still run in
        // this one.
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Globals.RestartBroadcastReseiver(false);
        Globals.BaccaratStarted = false;
        
     
    }
    /// <summary>
    /// Plays the no more bets.
    /// </summary>
    public void PlayNoMoreBets()
    {
        GetComponent<AudioSource>().PlayOneShot(clipNoMoreBets);
    }

    /// <summary>
    /// Animation for card draw;..
    /// </summary>
    /// <returns>The animation.</returns>
    public IEnumerator BaccartAnimation()
    {
        // Shows the transaction id only when a bet was placed this round.
        if (txttranid != null)
        {
            if (Globals.TotalBet > 0)
            {
                txttranid.text = Client.clientObj.trans_id.ToString();
            }
            else
            {
                txttranid.text = "";
            }
        }
        autoInputfield.interactable = false;
        // Moves the UI selection to the root object, so no input field stays selected during the
        // deal.
        VirtualKeybourdScript.current.SetSelectedGameObject(transform.root.gameObject);
        homeButton.interactable = false;
        // When drtype contains neither F nor O, inputArray keeps whatever it held before.
        if (drtype.Contains("F"))
        {
            inputArray = Globals.BaccaratTimerResultArray;
        }
        else if (drtype.Contains("O"))
        {
            inputArray = Globals.BaccaratSpinResultArray;
        }
        // Takes one step per frame. cardCount both indexes inputArray and picks the slot. With six
        // entries, cardCount 6 reaches the default branch once, and its increment to 7 ends the
        // loop, so ShowWinner runs once per deal. cardCount must be 0 on entry, as ResetSprites
        // sets it.
        while (cardCount < inputArray.Length + 1)         // main card animation starting here
        {
            yield return new WaitForEndOfFrame();
            switch (cardCount)
            {
                case 0:
                    CardAnimation(cardTranform, playerCard1Tranform1, playerCard1Tranform2);
                    break;
                case 1:
                    CardAnimation(cardTranform, bankerCard1Tranform1, bankerCard1Tranform2);
                    break;
                case 2:
                    CardAnimation(cardTranform, playerCard2Tranform1, playerCard2Tranform2);
                    break;
                case 3:
                    CardAnimation(cardTranform, bankerCard2Tranform1, bankerCard2Tranform2);

                    break;
                case 4:
                    CardAnimation(cardTranform, playerCard3Tranform1, playerCard3Tranform2);
                    break;
                case 5:
                    CardAnimation(cardTranform, bankerCard3Tranform1, bankerCard3Tranform2);
                    break;
                default:
                    CopyTransform(animatingCardTranform, cardTranform);
                    animatingCardTranform.GetComponent<Image>().sprite = cardBackSprite;
                    ShowWinner();
                    cardCount++;
                    break;
            }
        }
    }
    /// <summary>
    /// Coutdown.
    /// </summary>
    /// <returns>The countdown.</returns>
    public IEnumerator Countdown()
    {
        // Runs for the life of the scene in countdown mode, once per frame; counter holds minutes
        // × 60 + seconds, ignoring hours. Each stage fires once per draw through its flag: the
        // 15-second clip between 15 and 6 seconds, and the lock-and-submit step between 5 and 1.
        // Example: at 0:00:12 the label turns yellow and the clip starts once, at 0:00:05 the
        // table locks and any bet is played, and at 0:00:00 the five-second step is re-armed.
        while (true)
        {
            yield return new WaitForEndOfFrame();
            countDownText.text = Globals.GetRemainingTime();
            counter = Globals.timeRemaining.Minutes * 60 + Globals.timeRemaining.Seconds;
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15)
            {
                boolclipUnder15 = false;
                StartCoroutine("PlayClipUnder15");
            }
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0 && boolclipUnder5)
            {
                // Closes any open history views and the info window so nothing covers the table
                // while bets lock.
                if (GameObject.Find("HistoryDetail(Clone)") != null)
                {
                    Destroy(GameObject.Find("HistoryDetail(Clone)"));
                }
                History.m_history.CloseButtonClick();
                mainScript.infoButton.interactable = false;
                mainScript.homeButton.interactable = false;
                mainScript.autoButton.interactable = false;
                if (objInfoWindow.activeSelf)
                {
                    mainScript.CloseInfo();
                }
                // Re-arms the 15-second clip for the next draw.
                boolclipUnder15 = true;
                PlayNoMoreBets();
                deleteBetToggle.isOn = false;
                Globals.boolInteractable = false;
                // Plays only when a bet exists. Otherwise timerBetPlaced is set false, so
                // ShowWinner settles nothing for this draw.
                if (Globals.TotalBet > 0)
                {
                    GetComponent<BaccaratMainScript>().Play();
                }
                else
                {
                    Globals.timerBetPlaced = false;
                }
                boolclipUnder5 = false;

                StartCoroutine("PlayClipUnder5");
            }
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds == 0)
            {
                boolclipUnder5 = true;
            }
            // The colour follows the same thresholds: red at 5 seconds or less, yellow at 15 or
            // less, white otherwise.
            if (Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0)
            {
                countDownText.color = Color.red;
            }
            else if (Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0)
            {
                countDownText.color = Color.yellow;
            }
            else
            {
                countDownText.color = Color.white;
            }
        }
    }
    /// <summary>
    /// Hides the winner object;
    /// </summary>
    /// <returns>The winner.</returns>
    IEnumerator HideWinner()
    {
        yield return new WaitForSeconds(3f);
        objWinner.SetActive(false);
    }
    /// <summary>
    /// Once-per-draw guards for the two countdown stages. Countdown clears each one when its stage
    /// fires and re-arms it later.
    /// </summary>
    bool boolclipUnder15 = true;
    bool boolclipUnder5 = true;
    /// <summary>
    /// Plays the clip under15.
    /// </summary>
    /// <returns>The clip under15.</returns>
    IEnumerator PlayClipUnder15()
    {
        // Ten one-second ticks. Each plays the clip only while Globals.BaccaratStarted is true, so
        // leaving the game silences the remaining ticks.
        int countUner15 = 0;
        while (countUner15 < 10)
        {
            if (Globals.BaccaratStarted)
            {
                GetComponent<AudioSource>().PlayOneShot(clipUnder15);
            }
            countUner15++;
            yield return new WaitForSeconds(1f);
        }
    }
    /// <summary>
    /// Plays the clip under5.
    /// </summary>
    /// <returns>The clip under5.</returns>
    IEnumerator PlayClipUnder5()
    {
        // Five one-second ticks under the same BaccaratStarted check.
        int countUner5 = 0;
        while (countUner5 < 5)
        {
            if (Globals.BaccaratStarted)
            {
                GetComponent<AudioSource>().PlayOneShot(clipUnder5);
            }
            countUner5++;
            yield return new WaitForSeconds(1f);
        }
    }
    IEnumerator M_chipCall()
    {
        // Waits until the end of the frame, then selects the minimum coin and syncs the chip
        // toggles with Globals.m_chipON_OFF. Every selected-chip toggle is cleared. When
        // Globals.m_selectedChipIndex is not -1, that toggle is turned on and its value becomes
        // chipSelected.
        yield return new WaitForEndOfFrame();
     
        Globals.selectMinimumCoin();
        for (int i = 0; i < Globals.m_chipON_OFF.Length; i++)
        {
            m_toggleChips[i].isOn = Globals.m_chipON_OFF[i];
            m_toggleSelectedChips[i].isOn = false;
        }
        if (Globals.m_selectedChipIndex != -1)
        {
            m_toggleSelectedChips[Globals.m_selectedChipIndex].isOn = true;
            chipSelected = Globals.m_Chipvalue[Globals.m_selectedChipIndex];
        }
      
        StartCoroutine(BaccaratChipScript.obj.ChipUpdate( true ));
    }
    /// <summary>
    /// Turns the chip toggles off on quit, as ExittoLobby does when leaving.
    /// </summary>
    private void OnApplicationQuit()
    {
        foreach (Toggle toggle in m_toggleChips)
        {
            toggle.isOn = false;
        }
    }
	IEnumerator stopMove() 
	{
		// Final step of a round, started by Move. It hides the win highlights and resyncs the
		// chips, then after 0.2 seconds clears the transaction id, resets the table, fetches the
		// last draw and restarts the broadcast receiver.
		m_playerWinSpr.gameObject.SetActive(false);
		m_bankerWinSpr.gameObject.SetActive(false);
		StartCoroutine( M_chipCall() );
		yield return new WaitForSeconds(0.2f);
        txttranid.text = "";
        Reset();
        Globals.GetLastDraw();
		Globals.RestartBroadcastReseiver( false );
    }
	void Update()
	{ 
		 // Starts a new Globals.ColorCount coroutine on every frame that m_blink stays true.
		 if(m_blink)
		{
			StartCoroutine( Globals.ColorCount( m_blink ));
		}
	}
    IEnumerator Move()
    {
        // Settles the chips after a result. With no win or lose objects, or a non-zero
        // Globals.ecount, it only waits 3 seconds and starts stopMove. Otherwise it waits 3
        // seconds and then animates losing chips first and winning chips after, clearing each list
        // once all its chips arrive.
        if ((Globals.m_looseObj.Count == 0 && Globals.m_winObj.Count== 0) || Globals.ecount !=0)
        {
            yield return new WaitForSeconds(3f); 
			StartCoroutine( "stopMove" );
        }
        else
        {
            yield return new WaitForSeconds(3f);
            while (Globals.m_looseObj.Count != 0 || Globals.m_winObj.Count != 0)
            {
                yield return new WaitForSeconds(0.01f); 
				lastBetButton.interactable = false; 
                int cnt_win_animationEnd = 0, cnt_lose_animationEnd = 0, j = 0, i = 0;
                //collection
                int s_width = Screen.currentResolution.width, s_height = Screen.currentResolution.height;
                float dist1 = 0, dist2 = 0, frac1 = 0, frac2 = 0; 
                float s_widthScreenObj = 1920, s_heightScreenObj = 1080;
                #region
                // Targets are laid out for a 1920×1080 reference and scaled to the current
                // resolution. At 1920×1080, losing chips head for (1000, 1280), 200 units above
                // the top edge, and winning chips for (110, 80).
                float heightLoseScale = (s_height + 200 * (s_height / s_heightScreenObj));
                float heightWinScale = (80 * (s_height/ s_heightScreenObj));
                float widthLoseScale = (1000 * (s_width/ s_widthScreenObj));
                float widthWinScale = ( (110) * (s_width/s_widthScreenObj)    );
                #endregion
                Vector3 tempWinTarget_pos = new Vector3(widthWinScale, heightWinScale, 0),
                        tempLoseTarget_pos = new Vector3(widthLoseScale, heightLoseScale, 0);

                // Each winning chip's first child follows m_blink.
                foreach (Globals.WinObjs win in Globals.m_winObj)
                {
                    win.WinObj.transform.GetChild(0).gameObject.SetActive(m_blink);
                }
                if (Globals.m_looseObj.Count > 0)
                {
                    
                    cnt_win_animationEnd = 0;
                    for (j = 0; j < Globals.m_looseObj.Count; j++)
                    {
                        if (Globals.m_looseObj[j].LooseObj != null)
                        {
                            dist1 = Vector3.Distance(Globals.m_looseObj[j].LooseObj.transform.position, tempLoseTarget_pos);
                            // Each step moves the chip m_sped × deltaTime units toward the target,
                            // since frac is that distance over what remains; once frac exceeds 1,
                            // Lerp clamps and the chip lands. Example: 500 units away, with m_sped
                            // 1000 and deltaTime 0.016, the chip moves 16 units.
                            frac1 = Globals.m_looseObj[j].m_sped * Time.deltaTime / dist1;
                            Globals.m_looseObj[j].LooseObj.transform.position = Vector3.Lerp(Globals.m_looseObj[j].LooseObj.transform.position, tempLoseTarget_pos, frac1);
                            // A losing chip counts as done once it is above heightLoseScale - 1.
                            // The count restarts every step, so the list is cleared only in a step
                            // where every chip is done.
                            if (Globals.m_looseObj[j].LooseObj.transform.position.y > (heightLoseScale - 1))
                            {
                                cnt_win_animationEnd++;
                            }
                            if (cnt_win_animationEnd == Globals.m_looseObj.Count)
                            {
                                Globals.m_looseObj.Clear();
                                if (Globals.m_winObj.Count == 0)
                                {
									StartCoroutine( "stopMove" );
                                }
                            }
                        }
                    }
                }
                else if (Globals.m_winObj.Count > 0)
                {
                   
                    // Winning chips move only after the losing list is empty. A winning chip
                    // counts as done when its x, rounded to an int, is at or left of the target x.
                    cnt_lose_animationEnd = 0;
                    for (i = 0; i < Globals.m_winObj.Count; i++)
                    {
                        if (Globals.m_winObj[i].WinObj != null)
                        {
                            dist2 = Vector3.Distance(Globals.m_winObj[i].WinObj.transform.position, tempWinTarget_pos);
                            frac2 = Globals.m_winObj[i].m_sped * Time.deltaTime / dist2;
							Globals.m_winObj [i].WinObj.transform.position = Vector3.Lerp (Globals.m_winObj [i].WinObj.transform.position, tempWinTarget_pos, frac2);
							if (System.Convert.ToInt32(Globals.m_winObj[i].WinObj.transform.position.x) <= System.Convert.ToInt32(widthWinScale))
                            {
                                cnt_lose_animationEnd++;
                            }
                            if (cnt_lose_animationEnd == Globals.m_winObj.Count)
                            {
                                Globals.m_winObj.Clear();
                                // Clearing m_blink here also stops Update from starting
                                // ColorCount.
                                m_blink = false;
								StartCoroutine( "stopMove" );
                            }
                        }
                    }
                }
            }
        }
    }
    #region local
    /// <summary>
    /// To check last bet is available or not
    /// </summary>
    /// <returns></returns>
    public bool isLastBetAvailable()
    {
        // Tests nbet rather than series, so an empty snapshot from CreateLastBet counts as
        // unavailable here.
        if (Globals.objLastBet.nbet == null || Globals.objLastBet.nbet.Length==0)
        { return false; }
        return true;
    }
    #endregion 
    #endregion
}
