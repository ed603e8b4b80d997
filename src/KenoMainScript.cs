/*
 * Runs the keno table scene. Start wires the buttons, finds the 80 number buttons and 20 result
 * balls by path, and builds the pay scheme table from Globals.KenoPay. Players pick numbers by
 * hand or by lucky pick and add them to a cart; Play submits the cart through Client and locks the
 * UI. StartAnimation shows the drawn numbers, and StopAllAnimations unlocks everything for the
 * next round once both the ball and boul animations report stopped. Most state is static and
 * shared with TableScript, BetButtonScript and AutoSpinControler, so OnEnable must set mainScript
 * before the PlayCount setter runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Drarolia.Math;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// This is the main controller for keno.
/// </summary>
public class KenoMainScript : MonoBehaviour
{
	private static bool betEvent;
	/// <summary>
	/// One flag per keno number 1 to 80, at index number minus one; replaced with a fresh all-false
	/// array on each reset.
	/// </summary>
	private static bool[] currentBet;
	private static short betCount;
	private static short luckyNumber;
	private static int balance;
	private static int playCount;
	public static int quantity;
	/// <summary>
	/// The numbers selected for the ticket being built. Lucky pick assigns its own list here, so
	/// both names refer to the same list.
	/// </summary>
	private static List<int> bet;
	/// <summary>
	/// Becomes true once OnClickLastBet has reloaded the saved cart, which is the condition
	/// DoubleUp checks; Play sets it back to false.
	/// </summary>
	public static bool lastBet1;
	public Animator boulAnimator;
	public AudioSource betButtonAudio;
	public AudioSource kenoFallingBall;

	public AudioSource noMoreBetsPlease;
	public AudioSource noMoreThan10Bets;
	public AudioSource otherButtonAudio;
	public AudioSource placeYourBetsPlease;

	public AudioSource pleaseEnterTheQuantity;
	public AudioSource pleaseSelectNumber;
	public AudioSource theQuantityShouldBeMoreThan0;
	public AudioSource yourCartIsEmpty;
	public AudioSource m_reachedcartcapacity;
	public Button addToCartButton;
	public Button cancelTranButton;
	public Button cartButton;
	public Button clearButton;
	public Button historyButton;
	public Button lPButton;
	public Button playButton;
	public Button printButton;
	public Button resultButton;
	public Button schemeButton;
	public Button autoButton;
	public Dropdown luckyNumberDropdown;
	public GameObject cartWindow;
	public GameObject datePicker;
	public GameObject messageBox;
	public GameObject schemeWindow;
	public InputField quantityInputield;
	/// <summary>
	/// Any inspector value is replaced in Start by the sprites under Resources/Keno/Balls;
	/// SetResultingBalls indexes it by ball number minus one.
	/// </summary>
	public Sprite[] balls;
	public Text balanceText;
	public Text winText;
	public Text gameIdText;
	public Text playText;
	public Text playAmountText;
	public Text[] currentBets;
	public Button exitButton;
    public GameObject objServerTime;
	public Button m_lastBet;
	private List<int> luckyPicks;
	public static short animatingBallNumber;

	
    public static int[] resulingBallNumbers;
    public static int[,] scheme;
    
    public int[] tempScheam;

	public static string message;
    public static GameObject[] betButtons;
    public static GameObject[] resultingBalls;
    public static List<MyCart> cartList;
    public static List<RowScript> rows;
    public static EventSystem eventSystem;
	public static KenoMainScript mainScript;
	/// <summary>
	/// For each pay table column j, holds 1 plus the number of leading zero rows before that
	/// column's first nonzero entry; filled in Start.
	/// </summary>
	public int[] schemeArr = new int[10];
	public Text txtplayerid;
	private float DrawTime;
	public GameObject objResult;
	public GameObject objResultElement;

	public GameObject objPlay;
	public GameObject objCountdownTimer;
	/// <summary>
	/// Compared against 10 in AddToCart to cap the cart size. It is zeroed on Play and set to the
	/// reloaded row count by OnClickLastBet.
	/// </summary>
	public static int counterCart = 0; 
	public Button m_doubleUp;

	/// <summary>
	/// Draw type text from the current game entry. "F" selects the timer result array and countdown
	/// UI, and "O" selects the spin result array and manual play UI.
	/// </summary>
	public static string drtype="";
	

	public InputField autoInputField;
	public GameObject InputBlocker;
		
	public static bool Exit= false;
	public static bool isKenoUIInteractable=true;
	/// <summary>
	/// Holds the cart list as it was when Play submitted it. It is the source for Last Bet and
	/// decides whether that button is enabled.
	/// </summary>
	private List<MyCart> m_m_saveCartList;
    void OnEnable()
    {
		// Set here rather than in Start because Start already uses the PlayCount setter, which
		// writes through mainScript, and OnEnable runs first.
		mainScript = this;
    }

	// Use this for initialization
	void Start()
	{
		
	
		// The Globals fields below are reset or bound to this scene's text fields so that shared
		// code updates this screen's balance and win displays.
		VirtualKeybourdScript.current = EventSystem.current;	
		Globals.grandbet = 0;
		Globals.grandwin = 0;
		txtplayerid.text=Globals.machine.ToString();
		Globals.balanceText = balanceText;
		Globals.totalWinText = winText;
		Globals.UserMoney = Globals.UserMoney;
		lastBet1 = false;
		isKenoUIInteractable = true;
		InputBlocker.SetActive(false);
		winText.text = "0";
		eventSystem = EventSystem.current;
		BetEvent = true;
		cartList = new List<MyCart>();
		// Filled by path below: "BetButtons/Button1" to "BetButtons/Button80" (BetButtonScript reads
		// the number from the name), or the slot stays null and later loops over betButtons fail.
		betButtons = new GameObject[80]; // for keno only
		resultingBalls = new GameObject[20];
		balls = Resources.LoadAll<Sprite>("Keno/Balls");
		rows = new List<RowScript>(); // for keno only
		currentBet = new bool[80]; // for keno only

		resulingBallNumbers = new int[20]; // for keno only
		Bet = new List<int>();

		ResultingBallScript.AnimationIsStop = false; // for keno only
		BoulScript.AnimationIsStop = false; // for keno only
		// Through the setter this also zeroes Globals.TotalBet and the play count and amount
		// labels.
		PlayCount = 0; // for keno only

		for (var i = 0; i < 80; i++)
		{
			betButtons[i] = GameObject.Find("BetButtons/Button" + (i + 1));
		}

		for (var i = 0; i < 20; i++)
		{
			resultingBalls[i] = GameObject.Find("ResultBalls/ResultingBall" + i);
		}
		playButton.onClick.AddListener(() => { Play(); });



		// These three actions only respond when AutoSpinControler exists and no auto spin is in
		// progress (spin == 0).
		lPButton.onClick.AddListener(() =>
										{
												if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
											{
												LuckyPickOnClick();
											}
										});
		cartButton.onClick.AddListener(() =>
										{
												if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
											{
												CartWindowSetActive();	
											}
										});
		addToCartButton.onClick.AddListener(() =>
											{
													if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
												{
													AddToCart();
												}
											});
	
		clearButton.onClick.AddListener(() => { Clear(); });
		schemeButton.onClick.AddListener(SchemeButtonOnClick);
		resultButton.onClick.AddListener(() => { OpenResult(); });
		printButton.onClick.AddListener(() => { PrintButtonOnClick(); });
		exitButton.onClick.AddListener(ExitToMenu);
		cartWindow.SetActive(false);
		schemeWindow.SetActive(false);
		EnableDisableAll(true);
		m_lastBet.onClick.AddListener(OnClickLastBet);
		m_lastBet.interactable = false;
		m_doubleUp.onClick.AddListener(()=>DoubleUp());
		// ReSharper disable once UseArrayCreationExpression
		scheme = new int[Globals.KenoPay.GetLength(0), Globals.KenoPay.GetLength(0)];
		tempScheam = new int[scheme.Length];
		bool flag=true;
		int count;
		// Walks each column top to bottom and counts zeros while flag is still true. Example: a
		// column of 0, 0, 5, ... gives count 1 + 2 = 3; an all-zero column gives 11.
		for (var j = 0; j < 10; j++)
		{
			flag = true;
			count=1;
			for (var i = 0; i < 10; i++)
			{
				

				scheme[i, j] = Convert.ToInt32(Globals.KenoPay[i, j]);
				
				if(scheme[i,j]!=0){
					flag = false;
				}
				else if(scheme[i,j]==0)
				{
					if(flag){
						count++;
					}	
				}
			}
			schemeArr[j]=count;
		}

		for (var i = 0; i < 10; i++)
		{
			int valueType = sizeof (Int32);
			int[] temp = new int[10];
			// Copies ten ints starting at byte offset 4 * 10 * i. With ten columns in row-major
			// storage this is row i, so for i = 2 the copy starts at byte 80, which is element
			// [2,0].
			Buffer.BlockCopy(scheme, ( valueType) * 10 * i, temp, 0, temp.Length * valueType);
			SchemeTableScript.AddRow(i + 1, temp);
		}

		Globals.GetLastDrawForTime();  //(gives draw gameid only not the gam count)
		Globals.GetLastDraw(); // return true(gives both draw game id and game count)

		// dr_type is a byte array decoded as UTF-8. "F" is tested first, so a value containing
		// both letters takes the timer branch.
		drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
		if(drtype.Contains("F"))
		{
			// In timer mode the manual Play control appears only for UserType 1 and is hidden for
			// UserType 0.
			if(Globals.UserType==0){
				objPlay.SetActive(false);
			}
			else if(Globals.UserType==1){
				objPlay.SetActive(true);
			}
			objCountdownTimer.SetActive(true);
		}
		else if(drtype.Contains("O"))
		{
			objPlay.SetActive(true);
			objCountdownTimer.SetActive(false);
			autoButton.gameObject.SetActive(true);
		}
	
		Exit =false;

		StartCoroutine(upadateserverClock());
		historyButton.gameObject.SetActive(true);
	}
    
	/// <summary>
	/// Refreshes the clock label every 0.2 seconds for as long as this object lives; Unity stops
	/// the coroutine when the scene is unloaded.
	/// </summary>
	public IEnumerator upadateserverClock()
	{
		while(true){
			objServerTime.GetComponent<Text>().text = Globals.GetServerTime().ToString();
			yield return new WaitForSeconds(.2f);
		}
	}


	/// <summary>
	/// Waits 0.2 s, then loads the draw results for the current draw type, assigns each result ball
	/// its sprite, triggers the boul animation and resets the ball animators. It then blocks input
	/// and starts the ball chain. Exit, Last Bet and auto controls stay disabled until
	/// StopAllAnimations reopens them.
	/// </summary>
	public IEnumerator StartAnimation()
	{
		yield return new WaitForSeconds(.2f);
		Globals.RestartBroadcastReseiver(true);
		exitButton.interactable= false;
		resulingBallNumbers = GetResultingNumbers();
		SetResultingBalls();
		animatingBallNumber = 0;
		BoulAnimation(true);

		ResetBallsAnimations();
		InputBlocker.SetActive(true);

		// Started by name, so the string must match the coroutine method below.
		StartCoroutine("StartBallAnimation");
		m_lastBet.interactable = false;
		
		autoInputField.interactable=false;
		VirtualKeybourdScript.current.SetSelectedGameObject(transform.root.gameObject);
		autoButton.interactable = false;
		
		
	}

	/// <summary>
	/// this is used to exit the game
	/// </summary>
	void ExitToMenu()
	{
	
		// Clear and Reset run before the draw caches and history are emptied. LoadScene takes
		// effect on a later frame, so the broadcast and counter lines after it still run.
		Exit = true;
		Clear();
		Reset();
		Globals.DrawTimeArray = null;
		Globals.DrawResultList.Clear();
		Globals.listHistory.Clear();
		Globals.CurrentGameNumber = -1;
		SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
		Globals.RestartBroadcastReseiver(false);
		Globals.ecount = 0;
	}

	public void Play()
	{
		// Closes any open history, history detail or result panel before the round starts.
		var hgob = GameObject.Find("HistoryBox(Clone)");
		var histPan = GameObject.Find("HistoryDetail(Clone)");
		var resPan = GameObject.Find("ResultPanel(Clone)");

		if(hgob != null)
		{
			Destroy(hgob);
		}
		if(histPan != null)
		{
			Destroy(histPan);
		}
		if(resPan != null)
		{
			Destroy(resPan);
		}		

		// A submission happens only with a non-empty cart and while BetEvent is true. Clearing
		// BetEvent blocks a second submission until StopAllAnimations sets it back.
		if (cartList.Count > 0 && BetEvent)
		{
			{
				Client.clientObj.Submit_Data(this.gameObject);
				// This stores a reference to the current cart list, not a copy; OnClickLastBet
				// later copies from it.
				m_m_saveCartList = cartList;
				counterCart = 0;
				playButton.interactable = false;
				

				otherButtonAudio.Play();
				BetEvent = false;
			}
			
		}
		// The UI lock and reset below run even when nothing was submitted.
		isKenoUIInteractable=false;
		
		PlayReset();
		EnableDisableAll(false);
		m_lastBet.interactable = false;
		autoButton.interactable = false;
		lastBet1 = false;
	}

	private void PlayReset()
	{
		// Resets selections and number buttons like Clear, and also tells TableScript to reset,
		// but without re-enabling any controls.
		currentBet = new bool[80];
		resulingBallNumbers.Initialize();

		ResultingBallScript.AnimationIsStop = false;
		BoulScript.AnimationIsStop = false;
		clearButton.interactable = false;
		BetCount = 0;
		Bet = new List<int>();
		SelectedBetsScript.SelectedBetsUIUpadate();
		for (var i = 0; i < betButtons.Length; i++)
		{
			betButtons[i].GetComponent<BetButtonScript>().Reset();
		}
		TableScript.PlayResetFunc();
	}

	/// <summary>
	/// Starts only the first result ball, after half a second; the calls on ResultingBallScript
	/// carry the animation on from there.
	/// </summary>
	IEnumerator StartBallAnimation()
	{
		yield return new WaitForSeconds(.5f);
		resultingBalls[0].GetComponent<ResultingBallScript>().PlayNextResultingBallAnimation();
	}

	private void AddToCart()
	{
		if (addToCartButton.interactable)
		{
			// The balance must exceed ten times the current total bet, and the cart may hold at
			// most 10 rows, counted by counterCart.
			if(Globals.UserMoney> Globals.TotalBet*10)  {
					if (counterCart < 10)
					{
							otherButtonAudio.Play();
						// The && short-circuits, so TableScript.AddRow runs only after a valid
						// quantity has been parsed into the static quantity field.
						if (SetQuantity() && TableScript.AddRow())
						{
							// While the auto spin flag is set, Play stays disabled here.
							if (!AutoSpinControler.thisObj.flag)
							{
								playButton.interactable = true;	
							}
							Clear();
						}
					}
					
					else
					{
						MessageBox.Show("You have reached Maximum Cart capacity!");
					}
			} else
			{
				MessageBox.Show("Low Balance");
			}
		}
	}

	/// <summary>
	/// Deselects all numbers and clears the selection display. It re-enables the controls only when
	/// no auto spin is running, and then enables Last Bet if a submitted cart is saved.
	/// </summary>
	public void Clear()
	{
		clearButton.interactable = false;
		BetCount = 0;
		Bet = new List<int>();
		SelectedBetsScript.SelectedBetsUIUpadate();
		for (var i = 0; i < betButtons.Length; i++)
		{
			betButtons[i].GetComponent<BetButtonScript>().Reset();
		}
		if (AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin == 0)
		{
			EnableDisableAll(true);
			autoButton.interactable = true;
			autoInputField.interactable = true;
			autoButton.interactable = true;
			if (m_m_saveCartList != null && m_m_saveCartList.Count > 0)
			{
				m_lastBet.interactable = true;
			}
		}
		// Any auto spin loop is turned off on every Clear, whether or not controls were
		// re-enabled.
		if (AutoSpinControler.thisObj != null)
		{
			AutoSpinControler.thisObj.loop = false;
		}
	}

	/// <summary>
	/// Static cleanup used on exit: drops selections and result flags, resets the animation-stopped
	/// flags and empties the cart table.
	/// </summary>
	public static void Reset()
	{
		currentBet = new bool[80];
		resulingBallNumbers.Initialize();
		Bet = new List<int>();

		ResultingBallScript.AnimationIsStop = false;
		BoulScript.AnimationIsStop = false;
		TableScript.ClearCart();
	}

	public void LuckyPickOnClick()
	{
		if (lPButton.interactable)
		{
			try
			{
				// The dropdown caption must parse as a short. A non-numeric caption throws
				// FormatException and shows the prompt to select a number.
				luckyNumber = short.Parse(luckyNumberDropdown.captionText.text);
				// The generated values index betButtons directly below, so each must fall within 0
				// to 79.
				luckyPicks = KRandom.GenerateRandom(luckyNumber, 0, 80);

				// Every button is deselected first, so only the new picks stay highlighted.
				for (var i = 0; i < betButtons.Length; i++)
				{
					betButtons[i].GetComponent<BetButtonScript>().BetFlag = false;
					betButtons[i].SendMessage("ButtonColorUpdate");
				}

				for (var i = 0; i < luckyPicks.Count; i++)
				{
					betButtons[luckyPicks[i]].GetComponent<BetButtonScript>().BetFlag = true;
					betButtons[luckyPicks[i]].SendMessage("ButtonColorUpdate");
				}

				Bet = luckyPicks;
				clearButton.interactable = true;
				SelectedBetsScript.SelectedBetsUIUpadate();
				BetCount = luckyNumber;

				otherButtonAudio.Play();
			}
			catch (FormatException exc)
			{
				print(exc.Message);

				MessageBox.Show("Please select a NUMBER!"); // for keno
			}
		}
	}

	/// <summary>
	/// Reads AutoSpinControler.thisObj.flag without a null check, so that object must exist before
	/// this is called (Start calls it). History and scheme buttons change only while the auto flag
	/// is off.
	/// </summary>
	public void EnableDisableAll(bool value)
	{

		resultButton.interactable = value;
		printButton.interactable = value;
		
		if(!AutoSpinControler.thisObj.flag)
				{
					historyButton.interactable = value;
					schemeButton.interactable = value;
				}
		lPButton.interactable = value;
		addToCartButton.interactable = value;
		cartButton.interactable = value;
		luckyNumberDropdown.interactable = value;
		quantityInputield.interactable = value;
		m_doubleUp.interactable = value;
		exitButton.interactable = value;
		for (var i = 0; i < betButtons.Length; i++)
		{
			betButtons[i].GetComponent<Button>().interactable = value;
		}

	}

	public static int Balance
	{
		get { return balance; }
		set { balance = value; }
	}

	public static List<int> Bet
	{
		get { return bet; }
		set { bet = value; }
	}

	public static bool[] CurrentBet
	{
		get { return currentBet; }
		set { currentBet = value; }
	}

	public static short BetCount
	{
		get { return betCount; }
		set { betCount = value; }
	}

	public static bool BetEvent
	{
		get { return betEvent; }
		set { betEvent = value; }
	}
	/// <summary>
	/// The setter also writes Globals.TotalBet and updates the play count label and the amount
	/// label (count × KenoMrp). It therefore needs mainScript to be set.
	/// </summary>
	public static int PlayCount
	{
		get { return playCount; }
		set
		{
			playCount = value;
			
			Globals.TotalBet = playCount;
			mainScript.playText.text = playCount.ToString();
			mainScript.playAmountText.text = (playCount * Globals.KenoMrp).ToString();
		}
	}

	/// <summary>
	/// On success myBets becomes a sorted copy of Bet, sized to the selection count, with the last
	/// parsed quantity. Bet itself is sorted in place. With no selection it returns false and an
	/// empty cart.
	/// </summary>
	public static bool SetCart(out MyCart myCart)
	{
		var cart = new MyCart();
		if (Bet != null && Bet.Count > 0)
		{
			cart.myBets = new int[10];

			Bet.Sort();
			cart.myBets = Bet.ToArray();
			cart.myQuantity = quantity;
			myCart = cart;
			return true;
		}
		myCart = cart;
		return false;
	}

	/// <summary>
	/// A non-numeric or empty quantity field shows the quantity prompt and returns false, leaving
	/// the previous quantity unchanged.
	/// </summary>
	private bool SetQuantity()
	{
		try
		{
			quantity = int.Parse(quantityInputield.text);
			return true;
		}
		catch (FormatException exc)
		{
			print("Exception:" + exc.Message);
			MessageBox.Show("Please enter the QUANTITY!");
			return false;
		}
	}

	public static int GetQuantity()
	{
		return quantity;
	}

	/// <summary>
	/// Timer draws read the timer result array and spin draws read the spin result array; any other
	/// draw type returns null.
	/// </summary>
	private int[] GetResultingNumbers()
	{		
		if(drtype.Contains("F"))
		{
			return Globals.CurrentTimerResultArray;
		}		
		else if(drtype.Contains("O"))
		{
			return Globals.CurrentSpinResultArray;
		}
				return null;
	}

	private void SetResultingBalls()
	{
		for (var i = 0; i < 20; i++)
		{
			// Ball numbers run from 1 to 80 and sprite indices from 0 to 79, so result 37 uses
			// balls[36].
			resultingBalls[i].GetComponent<Image>().sprite = balls[resulingBallNumbers[i] - 1];
		}
	}

	public void BoulAnimation(bool value)
	{
		boulAnimator.SetTrigger("Play");
	}

	public void CartWindowSetActive()
	{
		
		if (cartButton.interactable)
		{
			if (cartList.Count != 0)
			{
				cartWindow.SetActive(true);
				otherButtonAudio.Play();
			}
			else
			{
				MessageBox.Show("Your CART is EMPTY!");
			}
		}
	}

	public void SchemeButtonOnClick()
	{
		if (schemeButton.interactable)
		{
			schemeWindow.SetActive(true);
			otherButtonAudio.Play();
		}
	}

	private void ResultSheetButtonOnClick()
	{
		datePicker.SetActive(true);
	}

	private void PrintButtonOnClick()
	{
	}
	/// <summary>
	/// Shows the round's total win for two seconds, then resets the label to "0".
	/// </summary>
	IEnumerator TotalWining()
	{
		
		winText.text =Globals.ConvertToDisplayMoney(Globals.TotalWin);
		yield return new WaitForSeconds(2);
		winText.text = "0";
	}
	
	public void StopAllAnimations()
	{
		// Acts only when both the result ball and boul animations have reported stopped. It then
		// unlocks the UI, clears selections and the cart, refreshes the last draw, zeroes
		// PlayCount and allows the next submission.
		if (ResultingBallScript.AnimationIsStop && BoulScript.AnimationIsStop)
		{
			StartCoroutine(TotalWining());
			isKenoUIInteractable = true;
			clearButton.interactable = true;
			Clear();
			Globals.GetLastDraw();
			TableScript.ClearCart();
			PlayCount = 0;
			BetEvent = true;
			Globals.RestartBroadcastReseiver(false);
			
			m_lastBet.gameObject.SetActive(true);
			m_doubleUp.gameObject.SetActive(false);
			m_doubleUp.interactable=false;
			InputBlocker.SetActive(false);
		}
	}

	/// <summary>
	/// Rebuilds the table from the saved cart at most once per round, because lastBet1 blocks
	/// repeats. The table is cleared first unless an auto spin loop is active.
	/// </summary>
	public void OnClickLastBet()
	{
		
		if (m_m_saveCartList != null && m_m_saveCartList.Count > 0)
		{
			try 
			{
				if(!lastBet1)
				{
					if (AutoSpinControler.thisObj != null)
					{
						if (AutoSpinControler.thisObj.loop == false)
						{
							TableScript.ClearCart();
						}
					}	
					// A new list is made so that DoubleUp's row replacements change only the
					// working cart, not the saved one.
					cartList = new List<MyCart>(m_m_saveCartList);
					for (int i = 0; i < cartList.Count; i++)
					{
						var tableRow = Instantiate(TableScript.tableScript.tableRow);
						tableRow.transform.SetParent(TableScript.content, false);
						rows.Add(tableRow.GetComponent<RowScript>());
						tableRow.GetComponent<RowScript>().bets = cartList[i].myBets;
						// PlayCount accumulates the row quantities, so saved rows with quantities
						// 3 and 5 give a play count of 8.
						PlayCount += cartList[i].myQuantity;

						TableScript.UpdateRow(i);
						
					}
					if(AutoSpinControler.thisObj.spin==0)
					{
						m_lastBet.gameObject.SetActive(false);
						m_doubleUp.gameObject.SetActive(true);
						m_doubleUp.interactable=true;
					}

					if (AutoSpinControler.thisObj != null)
					{
						if (AutoSpinControler.thisObj.window.activeSelf == false)
						{
							playButton.interactable = true;
						}
					}
					lastBet1 =true;
					// The cart capacity check in AddToCart counts the reloaded rows.
					counterCart = cartList.Count;
				
				}
				
			}
			catch (ArgumentException notfound)
			{
				print(notfound.Message + " CartWindow Needs to be instantiate first");
				MessageBox.Show("No last bet available");
			}
		}
		else
		{
			MessageBox.Show("No last bet available");
			m_lastBet.interactable = false;
		}
		
	}

	/// <summary>
	/// Doubles every row quantity of a reloaded last bet. The balance must cover twice the total
	/// bet × KenoMrp, and the doubled total must not exceed 100. Starting from a total of 8 it goes
	/// 16, 32, 64; the next press would need 128 and shows the limit message.
	/// </summary>
	public void DoubleUp()
	{
		if(lastBet1)
		{
			bool b = Globals.UserMoney>=(Globals.TotalBet*2*Globals.KenoMrp);
			if(b)
			{
				if(100>=Globals.TotalBet*2)
				{
					for (int i = 0; i < cartList.Count; i++)
					{
						// Adding each row's current quantity to PlayCount doubles the total, and
						// through the setter doubles Globals.TotalBet.
						PlayCount+=cartList[i].myQuantity;
						cartList[i] =new MyCart(cartList[i].myBets,(cartList[i].myQuantity+cartList[i].myQuantity));
						TableScript.UpdateRow(i);
					}
				}
				else
				{
					MessageBox.Show("Upper Limit Reached!");
				}
			}
			else
			{
				MessageBox.Show("No enough balance");
			}
		}
		else
		{
			MessageBox.Show("No last bet available");
		}
	}
	/// <summary>
	/// Sends Reset to all 20 result ball animators and restarts the ball counter at 0 before a new
	/// draw animation.
	/// </summary>
	public void ResetBallsAnimations()
	{
		for (int i = 0; i < 20; i++)
		{
			resultingBalls[i].GetComponent<Animator>().SetTrigger("Reset");
		}
		animatingBallNumber = 0;
	}

	/// <summary>
	/// Prints each cart row's numbers and quantity to the log.
	/// </summary>
	private void CartView() {
		for (int i = 0; i < cartList.Count; i++) {
			print("-----------------------------" +i+ "-----------------------------------");
			for (int j = 0; j < cartList[i].myBets.Length; j++) {
				print(j + " : " + cartList[i].myBets[j]);
			}
			print("QTY:"+ cartList[i].myQuantity);
		}
	}

	/// <summary>
	/// Adds one history row per record from startHistoryindex up to, but not including,
	/// endHistoryindex, stopping at the end of the list. Only runs while Globals.boolInteractable
	/// is set. The row template depends on whether Globals.isrolling is 0.
	/// </summary>
	public void LoadHistory(GameObject tempHistory,int startHistoryindex,int endHistoryindex)
	{
		int tempOpenBint = 0;
		int tempCloseBint = 0;
		int i2;
		double grandTotalBet=0;
		double grandTotalWin=0;
		if (Globals.boolInteractable)
		{
			for(i2=startHistoryindex;i2<endHistoryindex;i2++)
			{
				if (i2 >= Globals.listHistory.Count)
				{
					break;
				}
				GameObject historyElementSingle = null;
				if(Globals.isrolling==0){
				

					historyElementSingle = Instantiate(tempHistory.transform.Find(("Back")).transform.Find("Panel").transform.Find("PanelHistoryList").transform.Find("HistoryElement").gameObject);
				}
				else
				{
					historyElementSingle = Instantiate(tempHistory.transform.Find(("Back")).transform.Find("Panel").transform.Find("PanelHistoryList").transform.Find("HistoryElementRC").gameObject);
				}
				historyElementSingle.transform.SetParent(tempHistory.transform.Find(("Back")).transform.Find("Panel").transform.Find("PanelHistoryList").transform, false);
				// Each new row is inserted at the top, so later records appear above earlier ones.
				historyElementSingle.transform.SetSiblingIndex(0);
				historyElementSingle.SetActive(true);
				// Opening balance is shown for the first record, and otherwise only when the
				// previous record has a different draw. Draws are compared as integers with colons
				// removed, so "10:15" compares as 1015.
				if (i2 == 0)
					{
						historyElementSingle.transform.Find(("OpeningBalance")).GetComponentInChildren<Text>().text =Globals.listHistory[i2].open_bal;
					}
					else if (i2 <= Globals.listHistory.Count - 1)
					{
						int tempcurrnet = Convert.ToInt32(Globals.listHistory[i2].play_draw.Replace(":", ""));
						tempOpenBint = Convert.ToInt32(Globals.listHistory[i2 - 1].play_draw.Replace(":", ""));
						if(tempcurrnet == tempOpenBint)
						{
							historyElementSingle.transform.Find(("OpeningBalance")).GetComponentInChildren<Text>().text =("");
						}
						else
						{
							historyElementSingle.transform.Find(("OpeningBalance")).GetComponentInChildren<Text>().text =(Globals.listHistory[i2].open_bal);
						}

					}
					else
					{
						historyElementSingle.transform.Find(("OpeningBalance")).GetComponentInChildren<Text>().text =("");
					}

					// Closing balance is shown for the last record, and otherwise only when the
					// next record has a different draw. A run of records from one draw therefore
					// shows the opening balance on its first row and the closing balance on its
					// last.
					if (i2 == Globals.listHistory.Count - 1)
					{
						historyElementSingle.transform.Find(("ClosingBalance")).GetComponentInChildren<Text>().text = Globals.listHistory[i2].close_bal;
					}
					else if (i2 >= 0)
					{
						int tempcurrnet = Convert.ToInt32(Globals.listHistory[i2].play_draw.Replace(":", ""));
						tempCloseBint = Convert.ToInt32(Globals.listHistory[i2 + 1].play_draw.Replace(":", ""));
						if(tempcurrnet == tempCloseBint)
						{
							historyElementSingle.transform.Find(("ClosingBalance")).GetComponentInChildren<Text>().text = "";
						}
						else
						{
							historyElementSingle.transform.Find(("ClosingBalance")).GetComponentInChildren<Text>().text = (Globals.listHistory[i2].close_bal);
						}

					}
					else
					{
						historyElementSingle.transform.Find(("ClosingBalance")).GetComponentInChildren<Text>().text =("");
					}
					
					historyElementSingle.transform.Find("PlayDraw").GetComponentInChildren<Text>().text =(Globals.listHistory[i2].play_draw);
					
					historyElementSingle.transform.Find("TransactionID").GetComponentInChildren<Text>().text =((Globals.listHistory[i2].trans_id));
					historyElementSingle.transform.Find("Date").GetComponentInChildren<Text>().text =(Globals.listHistory[i2].date);
					grandTotalBet+= float.Parse(Globals.listHistory[i2].total_bet );
					
					historyElementSingle.transform.Find("TotalBet").GetComponentInChildren<Text>().text =(Globals.listHistory[i2].total_bet);
					historyElementSingle.transform.Find("TotalWin").GetComponentInChildren<Text>().text =(Globals.listHistory[i2].total_win);

					historyElementSingle.transform.Find(("BalanceChange")).GetComponentInChildren<Text>().text = (Globals.listHistory[i2].bal_cr_dr);
					if(historyElementSingle.transform.Find("Rolling")!=null){
						historyElementSingle.transform.Find("Rolling").GetComponentInChildren<Text>().text =(Globals.listHistory[i2].rolling_com);}
					
					// winning number
					if(Globals.listHistory[i2].trantype==(short)Globals.Gametype.KENO)
					{
						// Joins the 20 drawn numbers with "-" and breaks the line after the
						// eleventh number, which gives "...-11-" followed by a new line and then
						// "12-...".
						string resutlstr="";
						resutlstr="";
						for(int i=0;i<20;i++)
						{
							resutlstr+= Globals.listHistory[i2].resultArray[i];
							if (i + 1 != 20) {
								resutlstr += "-";
								if (i == 10) {
									resutlstr += "\n";
								}
							}
						}
						historyElementSingle.transform.Find("Result").GetComponentInChildren<Text>().text = resutlstr;
					}
					
					try
					{
						// A total win that does not convert to an integer adds nothing to the
						// running win sum.
						grandTotalWin+=Convert.ToInt32(Globals.listHistory[i2].total_win);
					}catch(Exception)
					{
						grandTotalWin+=0;
					}
				 	// Both the bet and win cells carry the transaction id, which
				 	// KenoHistoryDetailScript uses for the record they belong to.
				 	historyElementSingle.transform.Find("TotalBet").GetComponent<KenoHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i2].trans_id);
				historyElementSingle.transform.Find("TotalWin").GetComponent<KenoHistoryDetailScript>().TransactionID = Convert.ToInt32(Globals.listHistory[i2].trans_id);
			
					
			}
			
			// The footer totals come from Globals.grandbet and Globals.grandwin, with the bet
			// total scaled by KenoMrp.
			GameObject.Find("TotalTotalBet").GetComponentInChildren<Text>().text =(Globals.grandbet*Globals.KenoMrp).ToString();
			GameObject.Find("TotalTotalWin").GetComponentInChildren<Text>().text =(Globals.grandwin.ToString());
			
		}
	}
		
	/// <summary>
	/// Creates a result panel under "Main" and adds one entry per history record, working from the
	/// last record back to the first. Each entry shows the first five characters of the play draw
	/// and the 20 result numbers joined with "-".
	/// </summary>
	public void OpenResult()
	{
		if (Globals.boolInteractable)
		{
			GameObject historyResult;
			historyResult = Instantiate(objResult);
			historyResult.transform.SetParent(GameObject.Find("Main").transform, false);
		    for (int i = Globals.listHistory.Count-1; i >= 0; i--)
			{
				GameObject tempResult = Instantiate(objResultElement);
				// The child index path must match the result panel prefab layout, or GetChild
				// throws.
				tempResult.transform.SetParent(historyResult.transform.GetChild(1).transform.GetChild(1).transform.GetChild(0).transform, false);
				string str = "";
				for (int j = 0; j < 5; j++)
				{
					str += (Convert.ToChar(Globals.listHistory[i].play_draw[j])).ToString();
				}

				tempResult.transform.GetChild(0).GetComponentInChildren<Text>().text = str;

				str = "";
				for (int j = 0; j < 20; j++)
				{
					str += Globals.listHistory[i].resultArray[j].ToString();
					if(j+1!=20)
						{
							str += "-";
						}
				}
				print(str);
				tempResult.transform.GetChild(1).GetComponentInChildren<Text>().text = str;
			}
		}	
	}
	
	/// <summary>
	/// Applies the same saved-cart test that OnClickLastBet uses before reloading.
	/// </summary>
	public bool islastbetavailable()
	{
		if(m_m_saveCartList == null || m_m_saveCartList.Count <= 0)
		{	
			return false;	
		} 
		return true;
	}
	
	/// <summary>
	/// Clears selections and then empties the cart table, for use from the auto spin flow.
	/// </summary>
	public void AutospinClear()
	{
		Clear();
		TableScript.ClearCart();
	}
	
	
}
