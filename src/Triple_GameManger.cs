/*
 * Holds the betting state of a three-digit draw game screen and keeps it in step with its UI.
 * Stakes enter through input fields. Triple_Row_Input and Triple_Colum_input add a row or column
 * value into grid cells, ADD_BET_BY_INPUTFIELD and ADD_VALUE_BY_TOOGLE write stakes into the
 * static STRAIGHT_TABLE, BOX_TABLE and FP/BP/SP arrays, and CALCULATION then sums them and
 * recolours the series and game toggles. Play checks the combined stake against the balance,
 * submits it and calls ResetData, which zeroes every table and clears the fields under the
 * R_inputFieldIsProcess guard so their change handlers do not write back into the grid. A
 * per-frame Countdown coroutine drives the draw timer and closes open panels in the last five
 * seconds, and Show3DigitReult adds result rows and restarts the countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using System;
using DG.Tweening;
using Drarolia;

/// <summary>
/// Message box that closes itself one second after it is enabled, or when its own button or the
/// Escape key is pressed.
/// </summary>
public class ThreeDiceMsgBoxScript : MonoBehaviour
{

	public Text message;
	public static ThreeDiceMsgBoxScript msgBoxScript;
  //This Method is Called whenever this instance of Message Box is enabled
	void OnEnable()
	{
		// Started by name, so each enable schedules one check one second later.
		StartCoroutine("CloseMessageBox");
	}

	void Start()
	{
		// Every close path destroys the object held here. With several boxes open, the one whose
		// Start ran last is the one removed.
		msgBoxScript = this;
		//Make Close Button of Message Box Do This
		this.GetComponent<Button>().onClick.AddListener(()=>{
			CloseButtonClick();
		});

	}

  //Uses Escape Key to Close Msg Box
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			CloseButtonClick();
	}

  //This Function Is Called by both the UI Button as well Update Method
	public static void CloseButtonClick()
	{
    //Destroy the Right MsgBox
		if(msgBoxScript!=null)
      Destroy(msgBoxScript.gameObject);


	}


	/// <summary>
	/// Waits one second, then closes only if an object named MsgBox(Clone) still exists in the
	/// scene. Nothing is closed when no such clone remains.
	/// </summary>
	IEnumerator  CloseMessageBox()
	{


		yield return new WaitForSeconds(1f);
		if(GameObject.Find("MsgBox(Clone)")!=null)
		{

			CloseButtonClick();

		}

	}
}


/// <summary>
/// On entering a 2D trigger, it enables the AudioSource at a fixed child path under the win result
/// canvas if that source is disabled. It then plays this object's own clip once, if one is
/// assigned.
/// </summary>
public class Triggercollider : MonoBehaviour
{
    BoxCollider2D Box;
    Rigidbody2D Rb;
    public AudioSource audio;

    public static Triggercollider m_triggercolliderobj;
    private void Awake()
    {
        // Set in Awake so other scripts can reach the instance through m_triggercolliderobj before
        // any Start runs.
        m_triggercolliderobj = this;
    }
    private void Start()
    {
        Box = this.GetComponent<BoxCollider2D>();
        Rb = this.GetComponent<Rigidbody2D>();
    }
    private void OnTriggerEnter2D(Collider2D Col)
    {
        // The path takes the first child eight times below the canvas's first child. A level with
        // no child makes GetChild throw, so the canvas hierarchy must keep this depth.
        if (!MatkaMainScript.mainScript.m_WinResultCanvas.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<AudioSource>().enabled)
        {
            MatkaMainScript.mainScript.m_WinResultCanvas.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<AudioSource>().enabled = true;
        }
        if (audio != null)
        {
            audio.PlayOneShot(audio.clip);
        }
    }
    void Update()
    {
        
    }

}

/// <summary>
/// Owns the column input fields and clears them on reset. Obj_Triple_Colum_table is only set once
/// Start has run.
/// </summary>
public class Triple_ColumTable : MonoBehaviour
{
    public static Triple_ColumTable Obj_Triple_Colum_table;
    public TMP_InputField[] ColumInputFileds;
    void Start()
    {
        Obj_Triple_Colum_table = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ResetColumTable()
    {
        // The flag is raised around each assignment because setting text fires the field's
        // value-changed handler, which checks the flag and returns early instead of pushing the
        // cleared value into the grid.
        for (byte i = 0; i < ColumInputFileds.Length; i++)
        {
            Triple_GameManger.obj_Triple_gamemanager.R_inputFieldIsProcess = true;
            ColumInputFileds[i].GetComponent<TMP_InputField>().text = "";
            Triple_GameManger.obj_Triple_gamemanager.R_inputFieldIsProcess = false;
        }

    }
}

/// <summary>
/// Column entry field. On each edit it adds the typed value to the block of ten grid cells picked
/// by this object's name, using the row fields as the other addend.
/// </summary>
public class Triple_Colum_input : MonoBehaviour
{
    private TMP_InputField _InputField;



    private int bet;
    private int Number;
    private int objname;
    bool Isprocess;
    void Start()
    {
        _InputField = this.GetComponent<TMP_InputField>();
    }

    public void OnValueChange()
    {
        // Skips edits made by a reset, which raises R_inputFieldIsProcess.
        if (Triple_GameManger.obj_Triple_gamemanager.R_inputFieldIsProcess) return;
        Debug.Log(_InputField.placeholder.GetComponent<TMP_Text>().text);

        // Empty text counts as 0. Any other text that is not a plain integer makes int.Parse
        // throw.
        bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        // The GameObject's name must be an integer, such as "3", because it selects which ten grid
        // cells change.
        objname = int.Parse(this.gameObject.name);
        Triple_GameManger.obj_Triple_gamemanager.COLUM_VALUE_CALCULATE(objname, bet);
    }
}

/// <summary>
/// Central controller for the game screen, reached through obj_Triple_gamemanager, which Awake
/// sets.
/// </summary>
public class Triple_GameManger : MonoBehaviour
{
	public static Triple_GameManger obj_Triple_gamemanager = null;
	/// <summary>
	/// When true, stakes go to every series marked in AllToggles instead of only to
	/// ActiveSingleSeriesIndex.
	/// </summary>
	public bool IsAll;
	/// <summary>
	/// Flags for the active bet tables. Several can be on at once, and each gets its own pass in
	/// CALCULATION.
	/// </summary>
	public bool IsStraightTableOn;
	public bool IsBoxTableOn;
	public bool IsFPOn;
	public bool IsBPOn;
	public bool IsSPOn;
	/// <summary>
	/// Ten series by 100 numbers. The first index is the series, the second the number, and each
	/// cell holds a stake.
	/// </summary>
	public static int[,] STRAIGHT_TABLE = new int[10, 100];
	public static int[,] BOX_TABLE = new int[10, 100];
	/// <summary>
	/// 100-entry stake arrays with no series dimension.
	/// </summary>
	public static int[] FPTABLE = new int[100];
	public static int[] BPTABLE = new int[100];
	public static int[] SPTABLE = new int[100];
    public Canvas historyCanvas;
    public Canvas m_ResultCanvas;
    public Canvas m_ReportCanvas;
	public Canvas m_gamewisecanvas;
	int Total;
    public bool _inputFieldIsProcess;
    /// <summary>
    /// Raised while reset code writes to row and column fields, so their change handlers return at
    /// once.
    /// </summary>
    public bool R_inputFieldIsProcess;
    /// <summary>
    /// Per series, set to 1 when CALCULATION finds a nonzero stake in that series row.
    /// </summary>
    public byte[] HeightLightToggleIndex = new byte[10];
    /// <summary>
    /// Per series, nonzero marks the series for all-series betting. HeightLightToggles treats only
    /// the value 1 as selected.
    /// </summary>
    public byte[] AllToggles = new byte[10];

    public static byte ActiveSingleSeriesIndex = 0;

    /// <summary>
    /// Per-table sums rebuilt by CALCULATION. Play compares their total with the balance.
    /// </summary>
    public double STRTOTAL;
    public double BOXTOTAL;
    public double FTOTAL;
    public double STOTAL;
    public double BTOTAL;

    public TMP_Text TimeToDraw;
    public TMP_Text DrawTime;
    public TMP_Text DrawDate;
    public TMP_Text ServerDateTime;
    public TMP_Text LastTran;
    public TMP_Text LastSaleAmt;
    public TMP_Text ID;
    public TMP_Text Total_Txt;
    public TMP_Text TMPbalanceText;

    public Text balanceText;
    public Text Balance_HideText;
    bool drawoverindicate = false;
    /// <summary>
    /// Toggle state for Balance_Hide: 0 means the next press shows balanceText.
    /// </summary>
    byte count = 0;

    public GameObject ResultObj;
	public GameObject ResultParent;
	public GameObject Reportpopup;
	public GameObject ReprintPanel;
	/// <summary>
	/// False until Show3DigitReult has built rows for the whole result list once.
	/// </summary>
	bool ResultInstantiateFristTime = false;
    public InputField BarcodeInputFiled;
    GameObject Result;
    /// <summary>
    /// Draw type text decoded in Start. The letters it contains decide whether the countdown runs
    /// and whether a closed-table message appears.
    /// </summary>
    string drtype = "";
    void Awake()
    {
        obj_Triple_gamemanager = this;
    }

	/// <summary>
	/// Zeroes the straight table when it is on. The branches are exclusive, so the box table is
	/// zeroed only when the straight table is off.
	/// </summary>
	public void GameObectsReset()
	{
		if (IsStraightTableOn)
		{
			for (var i = 0; i < STRAIGHT_TABLE.GetLength(0); i++)
			{
				for (var j = 0; j < STRAIGHT_TABLE.GetLength(1); j++)
				{
					STRAIGHT_TABLE[i, j] = 0;
				}
			}
		}
		else if (IsBoxTableOn)
		{
			for (var i = 0; i < BOX_TABLE.GetLength(0); i++)
			{
				for (var j = 0; j < BOX_TABLE.GetLength(1); j++)
				{
					BOX_TABLE[i, j] = 0;
				}
			}
		}
	}

	#region Bet_By_Toggle
	public void AllToggleArrayReset()
	{
		for (byte i = 0; i < AllToggles.Length; i++)
		{
			AllToggles[i] = 0;
		}
	}

	/// <summary>
	/// Stores one stake, then rebuilds the totals. In all-series mode, column Number is set in each
	/// toggled series: toggles 2 and 5 with Number 37 and bet 10 set STRAIGHT_TABLE[2,37] and
	/// [5,37] to 10. Otherwise objname picks the column in the active series row, and the FP, BP
	/// and SP arrays use Number.
	/// </summary>
	public void ADD_BET_BY_INPUTFIELD(int objname, int Number, int bet)
	{
		if (IsAll)
		{
			if (IsStraightTableOn)
			{
				for (byte i = 0; i < AllToggles.Length; i++)
				{
					if (AllToggles[i] != 0) STRAIGHT_TABLE[i, Number] = bet;
				}
			}

			if (IsBoxTableOn)
			{
				for (byte i = 0; i < AllToggles.Length; i++)
				{
					if (AllToggles[i] != 0) BOX_TABLE[i, Number] = bet;
				}
			}
		}

		else
		{
			if (IsStraightTableOn)
			{
				STRAIGHT_TABLE[ActiveSingleSeriesIndex, objname] = bet;
			}

			if (IsBoxTableOn)
			{

				Debug.Log("Box");
				BOX_TABLE[ActiveSingleSeriesIndex, objname] = bet;
			}

			if (IsFPOn)
			{
				FPTABLE[Number] = bet;
			}

			if (IsBPOn)
			{
				BPTABLE[Number] = bet;
			}

			if (IsSPOn)
			{
				SPTABLE[Number] = bet;
			}
		}

		CALCULATION();
	}

	/// <summary>
	/// Copies each non-empty grid cell into the straight and/or box tables. Cell i sets column i in
	/// every toggled series and zeroes it in all others, while empty cells leave the tables
	/// unchanged. Cell text must parse as an integer or int.Parse throws.
	/// </summary>
	public void ADD_VALUE_BY_TOOGLE()
	{
        int i;
		if (IsStraightTableOn)
		{
			for (i = 0; i < Triple_Table.obj_Triple_table.Table_IPs.Length; i++)
			{
				if (Triple_Table.obj_Triple_table.Table_IPs[i].GetComponent<TMP_InputField>().text != "")
				{
					for (var j = 0; j < AllToggles.Length; j++)
					{
						if (AllToggles[j] != 0) STRAIGHT_TABLE[j, i] = int.Parse(Triple_Table.obj_Triple_table.Table_IPs[i].GetComponent<TMP_InputField>().text);
						else STRAIGHT_TABLE[j, i] = 0;
					}
				}
			}
		}
		if (IsBoxTableOn)
		{
			for (i = 0; i < Triple_Table.obj_Triple_table.Table_IPs.Length; i++)
			{
				if (Triple_Table.obj_Triple_table.Table_IPs[i].GetComponent<TMP_InputField>().text != "")
				{
					for (var j = 0; j < AllToggles.Length; j++)
					{
						if (AllToggles[j] != 0) BOX_TABLE[j, i] = int.Parse(Triple_Table.obj_Triple_table.Table_IPs[i].GetComponent<TMP_InputField>().text);
						else BOX_TABLE[j, i] = 0;
					}
				}
			}
		}
		CALCULATION();
	}

	/// <summary>
	/// Each section total holds only its own table's stakes, and Total gathers them all; for
	/// example straight 50 and box 30 give BOXTOTAL 30 and Total 80.
	/// </summary>
	public void CALCULATION()
	{
		// Total is rebuilt from zero on each call. After the straight pass it holds only straight
		// stakes, which is why STRTOTAL can be copied from it.
		Total = 0;
		if (IsStraightTableOn)
		{
			STRTOTAL = 0;
			// Each table pass clears the highlight marks first, so the marks and bd passed on
			// describe that table alone.
			ResetToggleHeightLightArray();
			for (ushort i = 0; i < STRAIGHT_TABLE.GetLength(0); i++)
			{
				for (ushort j = 0; j < STRAIGHT_TABLE.GetLength(1); j++)
				{
					if (STRAIGHT_TABLE[i, j] != 0)
					{
						HeightLightToggleIndex[i] = 1;
						Total = Total + STRAIGHT_TABLE[i, j];
					}
				}
			}
			STRTOTAL = Total;
			// bd becomes 1 if any series holds a stake. It drives both the series colours and the
			// game-tab colour.
			byte bd = 0;
			for (ushort i = 0; i < HeightLightToggleIndex.Length; i++)
			{
				if (HeightLightToggleIndex[i] != 0)
				{
					bd = 1;
				}
			}


			// The game-tab indexes passed in this method are 0 for straight, 1 for box, and 2 to 4
			// for the FP, BP and SP arrays.
			HeightLightToggles(bd, (byte)0);
        
        }

		if (IsBoxTableOn)
		{
			BOXTOTAL = 0;
			ResetToggleHeightLightArray();
			for (ushort i = 0; i < BOX_TABLE.GetLength(0); i++)
			{
				for (ushort j = 0; j < BOX_TABLE.GetLength(1); j++)
				{
					if (BOX_TABLE[i, j] != 0)
					{
						HeightLightToggleIndex[i] = 1;
						BOXTOTAL = BOXTOTAL + BOX_TABLE[i, j];
					}
				}
			}
			byte bd = 0;
			for (ushort i = 0; i < HeightLightToggleIndex.Length; i++)
			{
				if (HeightLightToggleIndex[i] != 0)
				{
					bd = 1;
				}
			}

			Total = Total + (int)BOXTOTAL;
			HeightLightToggles(bd, (byte)1);
		}

		// The FP, BP and SP arrays have no series, so only their game tab is recoloured.
		if (IsFPOn)
		{
			FTOTAL = 0;
			byte bd = 0;
			for (ushort i = 0; i < FPTABLE.Length; i++)
			{
				if (FPTABLE[i] != 0)
				{
					bd = 1;
					FTOTAL = FTOTAL + FPTABLE[i];
				}
			}
			Total = Total + (int)FTOTAL;

			HeightLightSwtichToggle(bd, (byte)2);
		}
		if (IsBPOn)
		{
			BTOTAL = 0;
			byte bd = 0;
			for (ushort i = 0; i < BPTABLE.Length; i++)
			{
				if (BPTABLE[i] != 0)
				{
					bd = 1;
					BTOTAL = BTOTAL + BPTABLE[i];
				}
			}
			Total = Total + (int)BTOTAL;
			HeightLightSwtichToggle(bd, (byte)3);
		}
		if (IsSPOn)
		{
			STOTAL = 0;
			byte bd = 0;
			for (ushort i = 0; i < SPTABLE.Length; i++)
			{
				if (SPTABLE[i] != 0)
				{
					bd = 1;
					STOTAL = STOTAL + SPTABLE[i];
				}
			}
			Total = Total + (int)STOTAL;
			HeightLightSwtichToggle(bd, (byte)4);
		}

        // The combined stake of all tables is shown here, as summed in Play.
        Total_Txt.text = (STRTOTAL + BOXTOTAL + BTOTAL + STOTAL + FTOTAL).ToString();
	}

	public void ResetToggleHeightLightArray()
	{
		for (byte i = 0; i < HeightLightToggleIndex.Length; i++)
		{
			HeightLightToggleIndex[i] = 0;
		}
	}

	/// <summary>
	/// Colours the ten series toggles, then the game tab. In all-series mode, selected toggles show
	/// the bet colour when temp is 1 and the plain on colour otherwise. In single mode, a series
	/// with stakes shows the bet colour, the active series without stakes shows on, and the rest
	/// show off.
	/// </summary>
	public void HeightLightToggles(int temp, byte gameseiesindex)
	{
		if (IsAll)
		{
			if (temp == 1)
			{
				for (int i = 0; i < AllToggles.Length; i++)
				{
					if (AllToggles[i] == 1)
					{
						Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.ToggleBetColor((byte)i);
					}
					else
					{
						Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.ToggleOnOffColor((byte)i, false);
					}
				}
			}
			else
			{
				for (int i = 0; i < AllToggles.Length; i++)
				{
					if (AllToggles[i] == 1)
					{
						Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.ToggleOnOffColor((byte)i, true);
					}
					else
					{
						Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.ToggleOnOffColor((byte)i, false);
					}
				}
			}
		}
		else
		{
			for (int i = 0; i < HeightLightToggleIndex.Length; i++)
			{
				if (HeightLightToggleIndex[i] != 0)
				{
					Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.ToggleBetColor((byte)i);
				}
				else if (ActiveSingleSeriesIndex == i)
				{
					Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.ToggleOnOffColor((byte)i, true);
				}
				else
				{
					Triple_SeriesToggleSelect.obj_Triple_seriesToggleselect.ToggleOnOffColor((byte)i, false);
				}
			}
		}
		HeightLightSwtichToggle(temp, gameseiesindex);
	}

	/// <summary>
	/// Stores temp as the tab's data flag and colours tab gameseiesindex. It uses the bet colour
	/// when data exists, and otherwise shows on only if that tab is the one currently selected.
	/// </summary>
	public void HeightLightSwtichToggle(int temp, byte gameseiesindex)
	{
		Triple_SwtchingGame.obj_Triple_swtichGametoggle.IsDataPresnt = (byte)temp;
		if (temp == 1)
		{
			Triple_SwtchingGame.obj_Triple_swtichGametoggle.ToggleBetColor((byte)gameseiesindex);
		}
		else
		{
			if (Triple_SwtchingGame.obj_Triple_swtichGametoggle.SwtichSeriesOnIndex == (byte)gameseiesindex)
			{
				Triple_SwtchingGame.obj_Triple_swtichGametoggle.ToggleOnOffColor((byte)gameseiesindex, true);
			}
			else
			{
				Triple_SwtchingGame.obj_Triple_swtichGametoggle.ToggleOnOffColor((byte)gameseiesindex, false);
			}
		}
	}
	#endregion

	#region Bet_By_InputFiled

	/// <summary>
	/// Fills grid cells Index, Index+10 and so on up to Index+90 with the matching column field
	/// plus bet. For example, Index 4, bet 7 and column field 2 holding 3 set cell 24 to 10. A sum
	/// of 0 is written as an empty cell.
	/// </summary>
	public void ROW_VALUE_CALCULATE(int Index, int bet)
	{
		int o = Index;
		string s1 = "";
		string s2;

		s1 = bet.ToString();
		for (int i = 0; i < 10; i++)
		{
			string str = Triple_ColumTable.Obj_Triple_Colum_table.ColumInputFileds[i].text;
			s2 = ((str != "" ? int.Parse(str) : 0) + (s1 != "" ? int.Parse(s1) : 0)).ToString();
			Triple_Table.obj_Triple_table.Table_IPs[i * 10 + o].GetComponent<TMP_InputField>().text = s2 == "0" ? "" : s2;
		}
	}

	/// <summary>
	/// Fills the ten consecutive cells from Index*10 to Index*10+9, adding bet to row field j for
	/// the j-th cell. For example, Index 2, bet 5 and row field 3 holding 10 set cell 23 to 15.
	/// </summary>
	public void COLUM_VALUE_CALCULATE(int Index, int bet)
	{
		int o = Index;
        string s1 = "";
		string s2;
        s1= bet.ToString();
		int j = 0;
		for (int i = o * 10; i < o * 10 + 10; i++)
		{
			string str = Triple_RowTable.Obj_Triple_row_table.RowInputFileds[j].text;
			s2 = ((str != "" ? int.Parse(str) : 0) + (s1 != "" ? int.Parse(s1) : 0)).ToString();
			Triple_Table.obj_Triple_table.Table_IPs[i].GetComponent<TMP_InputField>().text = s2 == "0" ? "" : s2;
			
			j++;
		}
	}
	#endregion

	public void QuitGame()
	{
		Application.Quit();
	}

	public void GameTabOff()
	{
		// Sends false to every listener on GameSwtichOnTab.OnOffTabs.
		GameSwtichOnTab.OnOffTabs.Invoke(false);
	}

	void Start()
	{
        // Reads the current game's draw type, sets up level 1 when there is a single level, fills
        // the header texts, and loads the last draw and sales. The countdown starts only for draw
        // types containing F.
        drtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        if (Globals.NumberOfLevels == 1)
        {
            PlayLevel1();
        }
        Total_Txt.text = "0";
        ID.text = "ID : " + Globals.UserName;
        LastTran.text = LastSaleAmt.text = " - ";
        Globals.ecount = 0;
        Globals.TMP_balanceText = TMPbalanceText;
        Globals.UserMoney = Globals.UserMoney;
        Globals.GetLastDrawForTime();
        Globals.GetLastDraw();
        if (drtype.Contains("F"))
        {
            // A running countdown is stopped before a new one starts, so only one copy updates the
            // timer.
            if (countdownRoutine != null)
            {
                StopCoroutine(countdownRoutine);
            }
            countdownRoutine = StartCoroutine(Countdown());
            Show3DigitReult();
        }
        print("GAME INDEX : " + Globals.m_gameIndex);
		GetLastTranWithSale();
		DrawDate.text = Globals.GetServerTime().Date.ToString("MM/dd/yyyy");
		// Looks the object up by its exact scene name. GameObject.Find returns null if the object
		// is absent or inactive.
		AdvanceDraw.Advobj.m_AdvanceDrawCountOnMainScreen=GameObject.Find("NumberAdanceDrawShowToMainScreen(Called ByGam.find)");
 	}

    public void PlayLevel1()
    {
        Globals.currentGameLevel = 1;
        SwitchToGame();
    }

    /// <summary>
    /// Continues only when the level request succeeds. For user type 0, bet limits come from the
    /// limit entry at currentGameLevel - 1, so level 1 reads entry 0. The bet status then sets
    /// boolCanPlaceBets, and a closed table is reported only for draw types containing T or O.
    /// </summary>
    private void SwitchToGame()
    {
        if (Client.clientObj.Set_Player_Level_Request())
        {
            if (Globals.UserType == 0)
            {
                Globals.Pick3MinLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
                Globals.Pick3MaxLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
            }

            if (KRDB.objKrdb.Get_Bet_Status())
            {
                Globals.boolCanPlaceBets = true;
            }
            else
            {
                Globals.boolCanPlaceBets = false;

                if ((this.drtype.Contains("T") || this.drtype.Contains("O")))
                {
                    Globals.Server_Error = "Table Closed For Bets!!\nNo More Bets!!";
                    MessageBox.Show("Table Closed For Bets!!\nNo More Bets!!");

                }
            }

        }
    }

    void Update()
    {
        ServerDateTime.text = Globals.GetServerTime().ToString("MM/dd/yyyy HH:mm:ss");

        DrawTime.text = Globals.timeLastDraw.ToString("HH:mm tt");
       
    }
   
    /// <summary>
    /// Read-only view of Globals.UserMoney, used by the balance check in Play.
    /// </summary>
    public static double Balance
    {
        get
        {
            return Globals.UserMoney;
        }
    }
    int counter = 1000;

    Coroutine countdownRoutine;
    /// <summary>
    /// Runs every frame until the remaining time reaches 0:00.
    /// </summary>
    public IEnumerator Countdown()
    {
        for (;;)
        {
            TimeToDraw.text = Globals.GetRemainingTime();


            // Remaining seconds are minutes times 60 plus seconds, leaving hours out. For example,
            // 2 min 5 s gives 125.
            counter = (Globals.timeRemaining.Minutes * 60) + Globals.timeRemaining.Seconds;

            // Between 6 and 15 seconds left, with boolclipUnder15 set, PlayClipUnder15 is started.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 15 && Globals.timeRemaining.Seconds > 5 && boolclipUnder15)
            {
                StartCoroutine("PlayClipUnder15");
            }


            // In the last 5 seconds this branch runs once, because it clears boolclipUnder5 until
            // the zero check sets it back. It disables interaction and closes the advance draw,
            // result, report, game-wise report, popup and reprint views.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Seconds > 0 && boolclipUnder5)
            {

                if (AdvanceDraw.Advobj.M_AdvanceDrawCanvas.enabled)
                {
                    AdvanceDraw.Advobj.CloseAdvanceCanvas();
                }

                Globals.boolInteractable = false;

                if (m_ResultCanvas.enabled) { ResultSheet.M_Obj.ExitRsultCanvs(); }

                if (m_ReportCanvas.enabled)
                {
                    ReportSheet.reportSheet.ReportCanvasClose();
                }
				
				 if (m_gamewisecanvas.enabled)
                {
                    GameWiseReport.gameWiseReport.ReportCanvasClose();
                }

                if (Reportpopup.activeSelf)
                {
                    Reportpopup.SetActive(false);
                }

                if (ReprintPanel.activeSelf)
                {
                    ReprintPanel.SetActive(false);
                }

                PlayNoMoreBets();
                boolclipUnder15 = true;
                boolclipUnder5 = false;
                StartCoroutine("PlayClipUnder5");
            }

            // At exactly zero the flag is rearmed for the next draw and the coroutine ends.
            // Show3DigitReult starts a fresh one.
            if (Globals.timeRemaining.Hours == 0 && Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds == 0)
            {
                boolclipUnder5 = true;
                StopCoroutine("Countdown");
                yield break;
            }

            yield return new WaitForEndOfFrame();
        }
    }

    bool boolclipUnder15 = true;
    bool boolclipUnder5 = true;
    int countUner5 = 0;
    int countUner15 = 0;

    /// <summary>
    /// Counts ten one-second ticks in countUner15, then resets it. The counter is shared by every
    /// running copy.
    /// </summary>
    IEnumerator PlayClipUnder15()
    {
        while (countUner15 < 10)
        {
            countUner15++;
            yield return new WaitForSeconds(1);
        }
        countUner15 = 0;
    }


    /// <summary>
    /// Counts five one-second ticks in the shared countUner5, then resets it.
    /// </summary>
    IEnumerator PlayClipUnder5()
    {
        while (countUner5 < 5)
        {
            countUner5++;
            yield return new WaitForSeconds(1);
        }
        countUner5 = 0;
    }

    public void PlayNoMoreBets()
    {
    }

    /// <summary>
    /// Pressing F9 focuses the barcode field and sends it a synthetic pointer click.
    /// </summary>
    void OnGUI()
    {
        Event e = Event.current;
        if (e.isKey && e.keyCode == KeyCode.F9)
        {
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(BarcodeInputFiled.gameObject, null);
            BarcodeInputFiled.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
        }
    }


    /// <summary>
    /// Rejects the bet when the combined stake reaches or exceeds the balance, so a stake of 100
    /// against a balance of 100 is refused. Otherwise it submits and clears all tables and fields.
    /// </summary>
    public void Play()
    {

		if ((STRTOTAL + BOXTOTAL + BTOTAL + STOTAL + FTOTAL) >= Balance)
		{
			MessageBox.Show("Low Balance Bet Not Placed ...!");
			return;
		}

		Client.clientObj.Submit_Data(null);
		ResetData();

	}

   
	public void AnimationStart() {
		Show3DigitReult();
	}

    /// <summary>
    /// Does nothing while the result list is empty. The first call adds one row per result and
    /// later calls add only the newest. Each row is moved to sibling index 0, so the last list
    /// entry ends up on top.
    /// </summary>
    public void Show3DigitReult()
    {
        if (Globals.DrawResultList.Count <= 0) { return; }

        if (!ResultInstantiateFristTime)
        {
            for (int i = 0; i < Globals.DrawResultList.Count; i++)
            {
                ResultInstantiate(i);
            }

            ResultInstantiateFristTime = true;
        }
        else
        {
            ResultInstantiate(Globals.DrawResultList.Count - 1);
        }

        Globals.GetLastDraw();
        // The countdown is restarted for the next draw after each result.
        if (countdownRoutine != null)
        {
            StopCoroutine(countdownRoutine);
        }
        countdownRoutine = StartCoroutine(Countdown());
        Globals.RestartBroadcastReseiver(false);

        drawoverindicate = true;

    }

    /// <summary>
    /// Clones ResultObj under ResultParent at the top. Child 0 gets characters 1 to 3 of slno, and
    /// child 1 gets the first four characters of draw_time with a colon after two, so 1230 becomes
    /// 12:30. Shorter strings make Substring throw.
    /// </summary>
    public void ResultInstantiate(int i)
    {
        Result = null;
        Result = Instantiate(ResultObj);
        Result.transform.SetParent(ResultParent.transform, false);
        Result.SetActive(true);
		Result.transform.SetSiblingIndex(0);
        Result.transform.GetChild(0).GetComponent<TMP_Text>().text = System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[i].slno).Substring(1, 3);
        Result.transform.GetChild(1).GetComponent<TMP_Text>().text = System.Text.Encoding.ASCII.GetString(Globals.DrawResultList[i].draw_time).Substring(0, 4).Insert(2, ":");
    }

	/// <summary>
	/// Reads the last reprint records and stops at the first whose index is not 4. The first
	/// record's srv_no goes to K, each later one overwrites K1, and absolute sale amounts are
	/// summed. For example, records 501 then 502 show 502-501, and a single record shows just 501.
	/// </summary>
	public void GetLastTranWithSale()
	{
		int srv_no = 0;
		byte index = 0;
		int TrainTime = 0;
		string K = "";
		string K1 = "";
		double R = 0;
		KRDB.srvtran_Details_ = KRDB.objKrdb.GetLastReprintData(Globals.machine);
		if (KRDB.srvtran_Details_.Length == 0)
		{
			Debug.Log("LAst tran not found");
			return;
		}
		for (byte i = 0; i < KRDB.srvtran_Details_.Length; i++)
		{
			index = (byte)KRDB.srvtran_Details_[i].index;
			if (index!=4)
			{
				break;
			}
			srv_no = (int)KRDB.srvtran_Details_[i].srv_no;
			if (i == 0)
			K = srv_no.ToString();
			else
			K1 = srv_no.ToString();

			R += Math.Abs(KRDB.srvtran_Details_[i].saleamt);
			TrainTime = KRDB.srvtran_Details_[i].req_time;
			Client.clientObj.FromUnixTime(TrainTime);
		}
		Debug.Log("Start Tran " + K1 + "End Tran "+K +"  sale amount = " + R+"  index = " + index);
		if (K1 == "")
		{
			LastTran.text = K;
		}
		else
		{
				LastTran.text = K1 + "-" + K;
		}
		LastSaleAmt.text = R.ToString();
	}

	/// <summary>
	/// Clears the bets before loading the scene named at m_gameIndex.
	/// </summary>
	public void Exit() {
        ResetData();
		UnityEngine.SceneManagement.SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Globals.RestartBroadcastReseiver(false);
	}

	public void ResetData()
	{
		Total = 0;
		count = 0;
		STRTOTAL = BOXTOTAL = FTOTAL = STOTAL = BTOTAL = 0;
		// Rows run over the ten series. The FP, BP and SP arrays share the inner loop and are
		// cleared only on the first pass, which covers all 100 entries.
		for (int i = 0; i < STRAIGHT_TABLE.GetLength(0); i++)
		{
			HeightLightToggleIndex[i] = 0;
			AllToggles[i] = 0;
			for (int j = 0; j < STRAIGHT_TABLE.GetLength(1); j++)
			{
				STRAIGHT_TABLE[i, j] = 0;
				BOX_TABLE[i, j] = 0;
				if (i == 0)
				{
					FPTABLE[j] = 0;
					BPTABLE[j] = 0;
					SPTABLE[j] = 0;
				}
			}
		}

		// The row and column resets raise R_inputFieldIsProcess while clearing, so the grid is not
		// rewritten from the emptied fields.
		Triple_SwtchingGame.obj_Triple_swtichGametoggle.ResetTab();

		Triple_RowTable.Obj_Triple_row_table.ResetRowTable();

		Triple_ColumTable.Obj_Triple_Colum_table.ResetColumTable();

		FB_SeriesToggleSelect.obj_fb_seriesToggleselect.OnOnOffAllToggles(false);
        IsAll = false;
		FB_SeriesToggleSelect.obj_fb_seriesToggleselect.AllToggle.isOn = false;





	}
    /// <summary>
    /// Alternates which of the two balance texts is enabled. When count is 0, the press shows
    /// balanceText.
    /// </summary>
    public void Balance_Hide()
    {
        if (count == 0)
        {
            balanceText.enabled = true;
            Balance_HideText.enabled = false;
            count++;
        }
        else
        {
            balanceText.enabled = false;
            Balance_HideText.enabled = true;
            count = 0;
        }
    }
   public void OpenReportPop()
    {
		Reportpopup.SetActive(true);
	}
	public void ColseReportPop()
	{
		Reportpopup.SetActive(false);
	}
	/// <summary>
	/// Opens the game-wise report, closes the popup and sets the calendar date to the local current
	/// time.
	/// </summary>
	public void OpenGamwiseReport()
	{
		m_gamewisecanvas.enabled = true;
		ColseReportPop();
       Globals.SelectedDateCalendare = DateTime.Now;
       
	}

	public void OpenReportCanvas()
	{
		m_ReportCanvas.enabled = true;
		ColseReportPop();
         Globals.SelectedDateCalendare = DateTime.Now;
       
	}
	public void OpenAdvanceDrawCanvas()
	{
		// Refused in the last five seconds, the same window in which Countdown closes this canvas.
		if (Globals.timeRemaining.Minutes == 0 && Globals.timeRemaining.Seconds <= 5 && Globals.timeRemaining.Hours == 0)
		{
			return;
		}
		AdvanceDraw.Advobj.M_AdvanceDrawCanvas.enabled = true;
		AdvanceDraw.Advobj.AdvanceDrawCreate();
	}
	public void CancelTicket()
	{
		Client.clientObj.CancelTranRequest();
	}
	public void ReprintTicket()
	{
		ReprintPanel.SetActive(true);
	}
	public void OpenResultCanvas()
	{
		m_ResultCanvas.enabled = true;
		Globals.SelectedDateCalendare = DateTime.Now;
		ResultSheet.M_Obj.SelectedDate();
	}
}
