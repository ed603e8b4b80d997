/*
 * Collects custom bets typed into rows of number and amount fields. It keeps them per bet type in
 * five dictionaries and, on OK, copies them into the game manager's static tables. The static
 * SetData and StoreData actions reload or save the rows when tabs change, and SetTotalPlay
 * recomputes totals. Row parsing always reads betPanel[0], so while another tab is shown, a tab's
 * entries exist only in its dictionary. Totals per type are kept in TotalOfAll and pushed to the
 * manager together with a grand total.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using Drarolia.Unity.Graphics;
using System.Text;
using System.Collections.Generic;
using System;

public class CustomizeGameHolder : MonoBehaviour {

	/// <summary>
	/// Each panel's children are rows whose child 0 holds the bet number field and child 1 the
	/// amount field. Parsing and filling use only betPanel[0], while ClearIP empties every panel.
	/// </summary>
	public GameObject[] betPanel;
	public FB_Table table;
	public FB_GameManager manager;
	public FB_SwtichGameToggle gameToggle;

	/// <summary>
	/// Scratch values overwritten by every parse loop. An empty field parses to -1, which marks it
	/// as missing.
	/// </summary>
	private int No;
	private int Amt;
	private int objname;
	private int minRange;
	private int MaxRange;

	/// <summary>
	/// Stakes per bet number for index 0. The sibling dictionaries hold index 1 (BOX), 4 (SP), 2
	/// (FP) and 3 (BP), the same mapping that GetCurrectDic and StoreValueToDic use.
	/// </summary>
	Dictionary<int,int> STRDIC = new Dictionary<int,int>();
	Dictionary<int,int> BOXDIC = new Dictionary<int,int>();
	Dictionary<int,int> SPDIC  = new Dictionary<int,int>();
	Dictionary<int,int> FPDIC  = new Dictionary<int,int>();
	Dictionary<int,int> BPDIC  = new Dictionary<int,int>();

    /// <summary>
    /// Points at whichever type dictionary GetCurrectDic picked, so it shares entries with that
    /// dictionary rather than holding a copy.
    /// </summary>
    Dictionary<int, int> returnDic = new Dictionary<int, int>();
	/// <summary>
	/// Stake total per type, indexed like the dictionaries. The tab toggle images and the manager's
	/// totals are derived from it.
	/// </summary>
	public int[] TotalOfAll = new int[5];

	private int tempactivesinglseriesIndex;
	public int tempbool;
	public Canvas canvas;
	public static CustomizeGameHolder customizeGameHolder;
	 
	[SerializeField] Button CloseButton;
	[SerializeField] Button OpenButton;
	[SerializeField] Button OKButton;
	public static Action SetTotalPlay;

	public bool PanelIsOpen;
	public TMP_InputField ThisPanelInputField;
	public TMP_InputField TablePanelInputField;
	public Button RandomButton;
	int count = 0;
	public bool isprocess = false;
	public static Action<int> SetData;
	public static Action<int> StoreData;
	public bool Iserror;
	public Image MaskImage;
	public Toggle ALlBetToggle;
	public bool IsALLBet;

	private void Awake()
	{

		// Stored as the static instance and hidden until OpenButton shows it. The buttons are
		// wired once here, not on every enable.
		customizeGameHolder = this;
		canvas = GetComponent<Canvas>();
		canvas.enabled = false;
		CloseButton.onClick.AddListener(CloseCanvas);
		OpenButton.onClick.AddListener(OpenCanvas);
	
	}

	/// <summary>
	/// The static actions reach this instance only while it is enabled, because OnEnable subscribes
	/// and OnDisable unsubscribes.
	/// </summary>
	void OnEnable()
	{
		SetTotalPlay += Calculation;
		SetData += setData;
		StoreData += storeData;
	}

	void OnDisable()
	{
		SetTotalPlay -= Calculation;
		SetData -= setData;
		StoreData -= storeData;
	}

	/// <summary>
	/// Focuses and tints the panel's first field. ClearIP calls it so typing resumes at the top
	/// after a reset.
	/// </summary>
	public void CustFristIPBlink()
	{
		ThisPanelInputField.Select();
		ThisPanelInputField.ActivateInputField();
		ThisPanelInputField.GetComponent<Image>().color = Colour.BetHighlighted;
	}
	/// <summary>
	/// Gives the table's field the same focus and tint. It is used when the panel closes so input
	/// returns to the table.
	/// </summary>
	public void TableFristIPBlink()
	{
		TablePanelInputField.Select();
		TablePanelInputField.ActivateInputField();
		TablePanelInputField.GetComponent<Image>().color = Colour.BetHighlighted;
	}
	#region  OK , Back Calls
	/// <summary>
	/// Discards every shown and stored custom bet, zeroes totals, resets the tab selection and
	/// turns off all-bet mode, then hands focus back to the table field.
	/// </summary>
	void CloseCanvas()
	{
		ClearIP();
		DictionryClear();
		canvas.enabled = false;
		PanelIsOpen = false;
		RandomButton.interactable = true;
		ClearTotal();
		gameToggle.ResetTab();
		TableFristIPBlink();
		if(ALlBetToggle.isOn)
		{ ALlBetToggle.isOn = false;}
	}

	/// <summary>
	/// RandomButton stays disabled while the panel is open. The manager's data is reset before
	/// returnDic is pointed at the current tab's dictionary.
	/// </summary>
	void OpenCanvas()
	{
		canvas.enabled = true;
		PanelIsOpen = true;
		RandomButton.interactable = false;
		FB_GameManager.obj_fb_gamemanager.ResetData();
		GetCurrectDic(gameToggle.SwtichSeriesOnIndex);
		CustFristIPBlink();
	}
	#endregion

	/// <summary>
	/// Empties all five type dictionaries and zeroes the manager's grand total. returnDic normally
	/// aliases one of these, so it is usually already empty by the time it is cleared.
	/// </summary>
	public void DictionryClear()
    {
        STRDIC.Clear();
        BPDIC.Clear();
        FPDIC.Clear();
        SPDIC.Clear();
        BOXDIC.Clear();
        returnDic.Clear();
        FB_GameManager.obj_fb_gamemanager.TotalBetPlay= 0;
    }

	/// <summary>
	/// Switching all-bet mode either way discards all rows, dictionaries and totals. While it is
	/// on, the mask is shown and the tab toggles are locked, so OK applies the one set of rows to
	/// every type.
	/// </summary>
	public void ALLToggle_Bet(Toggle t)
	{
		ClearIP();
		DictionryClear();
		ClearTotal();
		if(t.isOn)
		{
			MaskImage.enabled =true;
			IsALLBet = true;
		}
		else
		{
			MaskImage.enabled =false;
			IsALLBet = false;
		}
		for(int i = 0; i < gameToggle.defoultToggle.Length; i++)
		{
			gameToggle.defoultToggle[i].interactable = !t.isOn;
		}
	}

	/// <summary>
	/// Returns false without writing anything when CheckValidIP reports an incomplete row.
	/// Otherwise it stores the shown rows for the current tab, or for every tab index in all-bet
	/// mode. It then copies all five dictionaries into the manager's tables, including those filled
	/// earlier by storeData.
	/// </summary>
	public bool OK()
	{
		if(CheckValidIP())
        {
            Debug.Log("XXXXXXX");
            return false;
        }
		manager.IsAll = false;
		if(IsALLBet)
		{
			for(int i =0; i <gameToggle.defoultToggle.Length; i++)
			{			
				StoreValueToDic(i);
			}
		}
		else
		{
			StoreValueToDic(gameToggle.SwtichSeriesOnIndex);	
		}

		// STR and BOX keys are split into a row and a column, so key 1234 writes
		// STRAIGHT_TABLE[12, 34].
		if(STRDIC.Count > 0)
		{
			Debug.Log("=========  STR ============");
			foreach (KeyValuePair<int, int> kvp in STRDIC)
			{
				
				Debug.Log("Index "+(kvp.Key/100).ToString() +" Array No "+ (kvp.Key %100).ToString() + "  AMt  "+kvp.Value.ToString());
				
				FB_GameManager.STRAIGHT_TABLE[kvp.Key/100,kvp.Key%100] = kvp.Value;
				
			}
		}
		if(BOXDIC.Count > 0)
		{
			Debug.Log("=========  BOX ============");
			foreach (KeyValuePair<int, int> kvp in BOXDIC)
			{
				Debug.Log("Index "+(kvp.Key/100).ToString() +" Array No "+ (kvp.Key %100).ToString() + "  AMt  "+kvp.Value.ToString());

				FB_GameManager.BOX_TABLE[kvp.Key/100,kvp.Key%100] = kvp.Value;
			}
		}
		// FP, SP and BP keys index one-dimensional tables directly, so a key must fit within the
		// table's length.
		if(FPDIC.Count > 0)
		{
			Debug.Log("=========  FP ============");
			foreach (KeyValuePair<int, int> kvp in FPDIC)
			{
				Debug.Log("Number " +kvp.Key.ToString() + "  AMt  "+kvp.Value.ToString());
				
				FB_GameManager.FPTABLE[kvp.Key] = kvp.Value;
			}
		}
		if(SPDIC.Count > 0)
		{
			Debug.Log("=========  SP ============");
			foreach (KeyValuePair<int, int> kvp in SPDIC)
			{
				Debug.Log("Number " +kvp.Key.ToString() + "  AMt  "+kvp.Value.ToString());
				
				FB_GameManager.SPTABLE[kvp.Key] = kvp.Value;
			}	
		}
		if(BPDIC.Count > 0)
		{
			Debug.Log("=========  BP ============");
			foreach (KeyValuePair<int, int> kvp in BPDIC)
			{
				Debug.Log("Number " +kvp.Key.ToString() + "  AMt  "+kvp.Value.ToString());
				
				FB_GameManager.BPTABLE[kvp.Key] = kvp.Value;
			}	
		}
		return true;
	}

    /// <summary>
    /// Returns true when any row has exactly one of its two fields filled. That field is tinted
    /// Colour.BetOn and a single message box is shown. Rows with both fields empty are ignored, and
    /// int.Parse expects only digits in any field that is not empty.
    /// </summary>
    bool CheckValidIP()
    {
        bool ipError = false;
        bool numError = false;
        bool genError = false;
        StringBuilder sb = new StringBuilder();

		for (int k = 0; k < betPanel[0].transform.childCount; k++)
		{
			No = betPanel[0].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().text != "" ? int.Parse(betPanel[0].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().text) : -1;
			Amt = betPanel[0].transform.GetChild(k).GetChild(1).GetComponent<TMP_InputField>().text != "" ? int.Parse(betPanel[0].transform.GetChild(k).GetChild(1).GetComponent<TMP_InputField>().text) : -1;
			if(No >= 0 || Amt >= 0)
			{
				if(No < 0)
				{ 
					betPanel[0].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().image.color = Colour.BetOn;
					ipError =true;
				}
				if (Amt < 0)
				{ 
					betPanel[0].transform.GetChild(k).GetChild(1).GetComponent<TMP_InputField>().image.color = Colour.BetOn;
					ipError =true;
				}
			}
		}

        // The same text is appended at most once, because genError blocks the later branches.
        if (ipError && numError)
        {
            sb.Append("Insert proper request");
            genError = true;
        }
        if (ipError && !genError)
        {
            sb.Append("Insert proper request");
            genError = true;
        }
        if (numError  && !genError)
        {
            sb.Append("Insert proper request");
            genError =true;
        }
        if ((numError | ipError))
        {
            MessageBox.Show(sb.ToString());
        }
        return (numError | ipError);
    }

	/// <summary>
	/// Resets every row in every panel to empty text and the BetOff colour, then refocuses the
	/// first field.
	/// </summary>
	public void ClearIP()
	{
		for (int i = 0; i < betPanel.Length; i++)
		{
			for (int k = 0; k < betPanel[i].transform.childCount; k++)
			{
				betPanel[i].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().text = "";
				betPanel[i].transform.GetChild(k).GetChild(1).GetComponent<TMP_InputField>().text = "";
                betPanel[i].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().image.color = Colour.BetOff;
                betPanel[i].transform.GetChild(k).GetChild(1).GetComponent<TMP_InputField>().image.color = Colour.BetOff;
            }
		}
		CustFristIPBlink();
	}
	/// when tebas are changed
	/// 
	void storeData(int tabindex)
	{
		// Saves the shown rows into the given tab's dictionary. Calls made while the canvas is
		// hidden are ignored.
		if (!canvas.enabled) {

			return;
		}
		
		StoreValueToDic(tabindex);
	}

	/// <summary>
	/// Replaces the shown rows with the given tab's stored entries and recomputes totals. An empty
	/// dictionary leaves the rows blank and skips the recount.
	/// </summary>
	void setData(int tabindex)
	{
		if (!canvas.enabled) {

			return;
		}
		ClearIP();
		GetCurrectDic(tabindex);
		if(returnDic.Count <= 0)
		{
			return ;
		}
		AssignIP();
		Calculation();
	}

	void GetCurrectDic(int index)
	{
		// For an index outside 0 to 4, returnDic stays this new empty dictionary. Otherwise it
		// becomes the type's own dictionary, not a copy.
		returnDic = new Dictionary<int, int>();
		switch(index)
		{
			case 0 :
					returnDic = STRDIC;
			 	Debug.Log("index is 0 and dic is STR");
				break;
			case 1 :					
					returnDic = BOXDIC;
			 	Debug.Log("index is 1 and dic is BOX");
				break;
			case 2 :					
					returnDic = FPDIC;
			 	Debug.Log("index is 2 and dic is FP");
				break;
			case 3 :					
					returnDic = BPDIC;
			 	Debug.Log("index is 3 and dic is BP");
				break;
			case 4 :					
					returnDic = SPDIC;
			 	Debug.Log("index is 4 and dic is SP");
				break;
		}
	}

	/// <summary>
	/// Writes entries into rows 0, 1, 2 and so on in dictionary order and tints them BetOn. The
	/// dictionary must not hold more entries than betPanel[0] has rows.
	/// </summary>
	void AssignIP()
	{
		int i = 0;
		foreach (KeyValuePair<int, int> kvp in returnDic)
		{
			betPanel[0].transform.GetChild(i).GetChild(0).GetComponent<TMP_InputField>().text = kvp.Key.ToString();
			betPanel[0].transform.GetChild(i).GetChild(1).GetComponent<TMP_InputField>().text = kvp.Value.ToString();
			betPanel[0].transform.GetChild(i).GetChild(0).GetComponent<TMP_InputField>().image.color = Colour.BetOn;
			betPanel[0].transform.GetChild(i).GetChild(1).GetComponent<TMP_InputField>().image.color = Colour.BetOn;
			i++;
		}
	}

	/// <summary>
	/// Zeroes every type total, resets each tab image and pushes zeros to the manager. ToggleImages
	/// needs at least five entries.
	/// </summary>
	public void ClearTotal()
	{
		for(int i = 0; i < TotalOfAll.Length; i++)
		{
			TotalOfAll[i] = 0;
			gameToggle.ToggleImages[i].sprite = gameToggle.NormalImage;	
		}
		FB_GameManager.obj_fb_gamemanager.STRTOTAL =TotalOfAll[0];
		FB_GameManager.obj_fb_gamemanager.BOXTOTAL =TotalOfAll[1];
		FB_GameManager.obj_fb_gamemanager.FTOTAL =TotalOfAll[2];
		FB_GameManager.obj_fb_gamemanager.STOTAL =TotalOfAll[3];
		FB_GameManager.obj_fb_gamemanager.BTOTAL =TotalOfAll[4];
		FB_GameManager.obj_fb_gamemanager.TotalBetPlay = 0;
	}

	/// <summary>
	/// Rebuilds one type's dictionary from the rows. The old entries are dropped first, so removed
	/// rows disappear. TotalOfAll sums the stakes kept in the dictionary, so a stake that is
	/// overwritten is not counted.
	/// </summary>
	private void StoreValueToDic(int Tabindex)
	{
		manager.IsAll = false;
		int Total = 0;
		switch(Tabindex)
        {
            case 0:
                STRDIC.Clear();
                break;
            case 1:
                BOXDIC.Clear();
                break;					
            case 2:
                FPDIC.Clear();
                break;				
            case 3:
                BPDIC.Clear();
                break;				
            case 4:
                SPDIC.Clear();
                break;
        }

		for (int k = 0; k < betPanel[0].transform.childCount; k++)
		{
		
			if (IsALLBet)
			{
				// STR and BOX keep the full number, while the other types keep only the last two
				// digits, so 1234 becomes 34 for FP, BP and SP. An empty field stays -1, because
				// -1 % 100 is -1 in C#, so it is still skipped.
				if(Tabindex == 0 || Tabindex == 1)
				{
					No = betPanel[0].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().text != "" ? int.Parse(betPanel[0].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().text) : -1;
				}
				else
				{
					No = betPanel[0].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().text != "" ? int.Parse(betPanel[0].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().text) : -1;
					No = No%100;
				}
				Amt = betPanel[0].transform.GetChild(k).GetChild(1).GetComponent<TMP_InputField>().text != "" ? int.Parse(betPanel[0].transform.GetChild(k).GetChild(1).GetComponent<TMP_InputField>().text) : -1;
			}
			else
            {
                No = betPanel[0].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().text != "" ? int.Parse(betPanel[0].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().text) : -1;
                Amt = betPanel[0].transform.GetChild(k).GetChild(1).GetComponent<TMP_InputField>().text != "" ? int.Parse(betPanel[0].transform.GetChild(k).GetChild(1).GetComponent<TMP_InputField>().text) : -1;

            }

            // Only rows with both a number and an amount are stored. A half-filled row is dropped
            // silently here, since CheckValidIP is the step that reports it.
            if (No >= 0 && Amt >= 0)
            {
                Debug.Log("No "+No.ToString() + "  AMT " + Amt.ToString());
                switch(Tabindex)
				{
					case 0 :
                               // A repeated STR number adds to its stake, so rows 12/5 and 12/7
                               // store 17. The other types keep the later row's amount.
                               if (STRDIC.ContainsKey(No))
                                    STRDIC[No] += Amt;
                                else
                                    STRDIC.Add(No, Amt);	
						       Debug.Log("index is 0 and dic is STR");
						    break;
					case 1 :
                               if (BOXDIC.ContainsKey(No))
                                { Total -= BOXDIC[No]; BOXDIC[No] = Amt; }
                                else
                                    BOXDIC.Add(No, Amt);
						    Debug.Log("index is 1 and dic is BOX");
						    break;
					case 2 :
                                if (FPDIC.ContainsKey(No))
                                { Total -= FPDIC[No]; FPDIC[No] = Amt; }
                                else
                                    FPDIC.Add(No, Amt);
						    
						    Debug.Log("index is 2 and dic is FP");
						    break;
					case 3 :
                                if (BPDIC.ContainsKey(No))
                                { Total -= BPDIC[No]; BPDIC[No] = Amt; }
                                else
                                    BPDIC.Add(No, Amt);
						     Debug.Log("index is 3 and dic is BP");
						    break;
					case 4 :
                                if (SPDIC.ContainsKey(No))
                                { Total -= SPDIC[No]; SPDIC[No] = Amt; }
                                else
                                    SPDIC.Add(No, Amt);
						     Debug.Log("index is 4 and dic is SP");
						    break;
				}
                Total += Amt;
            }
		}
		
		TotalOfAll[Tabindex] = Total;
	}

	/// <summary>
	/// Recounts the current tab from the rows on screen, then adds the stored totals of all other
	/// tabs. For example, rows of 10 and 20 on tab 0, with TotalOfAll holding 50 at index 1 and 5
	/// at index 4, give 85. Tabs with a positive total get BetInsertImage.
	/// </summary>
	void Calculation()
	{
		int total = 0;
		for (int k = 0; k < betPanel[0].transform.childCount; k++)
		{
			Amt = betPanel[0].transform.GetChild(k).GetChild(1).GetComponent<TMP_InputField>().text != "" ? int.Parse(betPanel[0].transform.GetChild(k).GetChild(1).GetComponent<TMP_InputField>().text) : -1;
			No = betPanel[0].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().text != "" ? int.Parse(betPanel[0].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().text) : -1;
			if(No >= 0 && Amt >= 0)
			{
				total += Amt;
			}
		}
		// The fresh row count replaces whatever StoreValueToDic last stored for this tab.
		TotalOfAll[gameToggle.SwtichSeriesOnIndex] = total;
		for(int i = 0; i < TotalOfAll.Length; i++)
		{
			if(gameToggle.SwtichSeriesOnIndex != i )
			{
				total+=TotalOfAll[i];
			}
			if(TotalOfAll[i] > 0)
			{
				gameToggle.ToggleImages[i].sprite = gameToggle.BetInsertImage;	
			}
			else
			{
				gameToggle.ToggleImages[i].sprite = gameToggle.NormalImage;	
			}
		}

		FB_GameManager.obj_fb_gamemanager.STRTOTAL =TotalOfAll[0];
		FB_GameManager.obj_fb_gamemanager.BOXTOTAL =TotalOfAll[1];
		FB_GameManager.obj_fb_gamemanager.FTOTAL =TotalOfAll[2];
		FB_GameManager.obj_fb_gamemanager.BTOTAL =TotalOfAll[3];
		FB_GameManager.obj_fb_gamemanager.STOTAL =TotalOfAll[4];
		FB_GameManager.obj_fb_gamemanager.TotalBetPlay = total;
	}
 
	/// <summary>
	/// Same as Calculation, but for the given index: its total is stored there and the others are
	/// added to it.
	/// </summary>
	public void IsAllBetCaluclations(int index)
 	{
		// Reads the rows the same way as Calculation. In all-bet mode, each call with a different
		// index therefore counts the same row amounts under that index.
		int total = 0;
		for (int k = 0; k < betPanel[0].transform.childCount; k++)
		{
			Amt = betPanel[0].transform.GetChild(k).GetChild(1).GetComponent<TMP_InputField>().text != "" ? int.Parse(betPanel[0].transform.GetChild(k).GetChild(1).GetComponent<TMP_InputField>().text) : -1;
			No = betPanel[0].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().text != "" ? int.Parse(betPanel[0].transform.GetChild(k).GetChild(0).GetComponent<TMP_InputField>().text) : -1;
			if(No >= 0 && Amt >= 0)
			{
				total += Amt;
			}
		}
		TotalOfAll[index] = total;
		for(int i = 0; i < TotalOfAll.Length; i++)
		{
			if(index != i )
			{
				total+=TotalOfAll[i];
			}
			if(TotalOfAll[i] > 0)
			{
				gameToggle.ToggleImages[i].sprite = gameToggle.BetInsertImage;	
			}
			else
			{
				gameToggle.ToggleImages[i].sprite = gameToggle.NormalImage;	
			}
		}

		FB_GameManager.obj_fb_gamemanager.STRTOTAL =TotalOfAll[0];
		FB_GameManager.obj_fb_gamemanager.BOXTOTAL =TotalOfAll[1];
		FB_GameManager.obj_fb_gamemanager.FTOTAL =TotalOfAll[2];
		FB_GameManager.obj_fb_gamemanager.BTOTAL =TotalOfAll[3];
		FB_GameManager.obj_fb_gamemanager.STOTAL =TotalOfAll[4];
		FB_GameManager.obj_fb_gamemanager.TotalBetPlay = total;
	}
}
