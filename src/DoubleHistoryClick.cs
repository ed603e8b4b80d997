/*
 * Pages through Globals.listHistory in blocks of recordesOn1Page records for the history panel.
 * OpenHistory works out the page count and jumps to the last page. prevpg, nextpg, homepg and
 * endpg move the window from startHistoryindex up to endHistoryindex, update the page label and
 * hand the window to loadHistoryFunction. Start binds that delegate to
 * DoubleMainSCript.LoadHistory only when the current game's lt_type starts with 'E'. In such games
 * each move first removes the existing row objects under HistoryParent, then redraws.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Drarolia;

public class DoubleHistoryClick : MonoBehaviour
{
	/// <summary>
	/// Signature of the routine that draws the records from startHistoryindex up to endHistoryindex
	/// into the given panel.
	/// </summary>
	public delegate void LoadHistory(GameObject tempHistory, int startHistoryindex, int endHistoryindex);
	public GameObject objHistory;
	/// <summary>
	/// pageno is the 1-based page now shown and totalpg the page count; OpenHistory sets both.
	/// </summary>
	private int pageno, totalpg;

	public LoadHistory loadHistoryFunction;
	public static DoubleHistoryClick m_DoubleHistoryClick;
	/// <summary>
	/// recordesOn1Page must be above zero, since OpenHistory divides by it and takes a remainder
	/// with it.
	/// </summary>
	public int startHistoryindex = 0, endHistoryindex = 0, recordesOn1Page;
	public Text page;
	public GameObject HistoryPlanel, HistoryParent;
	public GameObject PLayoutPAanel, RulePanel;
	public Toggle PlayoutToggle, RuleToggle,historyToggle;

	public void Start()
	{
		m_DoubleHistoryClick = this;
		// Only the first character of the game's lt_type is tested here, while the other methods
		// test whether 'E' appears anywhere in it.
		string[] strArraylt = { Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type) };
		string strlt = strArraylt[0];
		char charValuelt = strlt[0];
		if (charValuelt == 'E')
		{
			loadHistoryFunction = DoubleMainSCript.objDoubleMainSCript.LoadHistory;
		}
	}


	public void CloseButtonClick()
	{
		// Resetting both indexes to 0 lets endpg pass its endHistoryindex < Count check the next
		// time OpenHistory calls it.
		startHistoryindex = 0; endHistoryindex = 0;
		string lt_type = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
		if (lt_type.Contains("E"))
		{
			DoubleMainSCript.objDoubleMainSCript.historyCanvas.GetComponent<Canvas>().enabled = false;
			DoubleMainSCript.objDoubleMainSCript.HistoryClose();
		}
	}

	//Called on History Click
	public void OpenHistory()
	{
		HistoryPlanel.SetActive(true); PLayoutPAanel.SetActive(false);
		RulePanel.SetActive(false); RuleToggle.isOn = PlayoutToggle.isOn = false;
		historyToggle.isOn = true;
		startHistoryindex = 0; endHistoryindex = 0;

		string[] strArraydr = { Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type) };
		string[] strArraylt = { Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type) };
		string strlt = strArraylt[0], strdr = strArraydr[0];

		if (Globals.boolInteractable)
		{
			if (Globals.listHistory.Count > 0)
			{
				// Ceiling division: 25 records at 10 per page give 2, and the remainder check
				// raises it to 3.
				pageno = totalpg = (Globals.listHistory.Count / recordesOn1Page);
				if (Globals.listHistory.Count % recordesOn1Page != 0)
				{
					pageno++;
					totalpg++;
				}
				if (strlt.Contains("E"))
					if (Globals.isrolling == 0)
					{
						HistoryPlanel.SetActive(true);
					}
					else
					{
						HistoryPlanel.SetActive(true);
					}
				
				// endpg passes its check here because both indexes were just reset to 0 and the
				// list is non-empty.
				endpg();
			}
			else
				MessageBox.Show("No History ");
		}

	}

	/// <summary>
	/// Only clones named HistroyElement(Clone) are destroyed, and only in 'E' games; Unity's
	/// Destroy takes effect at the end of the frame, so the old rows still exist while the new page
	/// is being drawn.
	/// </summary>
	public static void DestoyAllRows(Transform parent)
	{
		foreach (Transform child in parent)
		{
			if (Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type).Contains("E"))
				if (child.gameObject.name == "HistroyElement(Clone)")
				{
					Destroy(child.gameObject);
				}
		}
	}
	#region Pagination

	public void prevpg()   // Previous Page
	{

		// startHistoryindex 0 means the first page is already shown.
		if (startHistoryindex == 0)
		{
			MessageBox.Show("No Record");
			return;
		}

		if (Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type).Contains("E"))
		{
			DestoyAllRows(HistoryParent.transform);
		}
		// At 10 per page, start 5 becomes the window 0 to 5; start 30 becomes 20 to 30.
		if ((startHistoryindex - recordesOn1Page) < 0)
		{
			endHistoryindex = startHistoryindex;
			startHistoryindex = 0;
		}
		else
		{
			startHistoryindex = startHistoryindex - recordesOn1Page;
			endHistoryindex = startHistoryindex + recordesOn1Page;
		}
		pageno--;
		page.text = pageno.ToString() + "/" + totalpg.ToString();
		loadHistoryFunction(HistoryPlanel, startHistoryindex, endHistoryindex);
	}

	public void nextpg()   //Next Page
	{
		// An end equal to the list count means the last page is already shown.
		if (endHistoryindex == Globals.listHistory.Count)
		{
			MessageBox.Show("No Record");
			return;
		}
		if (Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type).Contains("E"))
		{
			DestoyAllRows(HistoryParent.transform);
		}

		if (Globals.listHistory.Count < recordesOn1Page)
		{
			startHistoryindex = 0;
			endHistoryindex = Globals.listHistory.Count;
		}
		else
		{
			// With 25 records at 10 per page, the window 10 to 20 moves to 20 to 30 and is then
			// clamped to 20 to 25.
			startHistoryindex = endHistoryindex;
			endHistoryindex = startHistoryindex + recordesOn1Page;
			if (endHistoryindex > Globals.listHistory.Count)
			{
				endHistoryindex = Globals.listHistory.Count;
			}
		}

		pageno++;
		page.text = pageno.ToString() + "/" + totalpg.ToString();
		loadHistoryFunction(HistoryPlanel, startHistoryindex, endHistoryindex);
	}

	public void homepg()   // home page 
	{
		// Only shows a message when the list is empty or the first page is already shown.
		if (Globals.listHistory.Count > 0 && startHistoryindex != 0)
		{
			if (Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type).Contains("E"))
			{
				DestoyAllRows(HistoryParent.transform);
			}

			startHistoryindex = 0;
			if (Globals.listHistory.Count <= recordesOn1Page)
			{
				endHistoryindex = Globals.listHistory.Count;
			}
			else
			{
				endHistoryindex = startHistoryindex + recordesOn1Page;
			}
			pageno = 1;
			page.text = pageno.ToString() + "/" + totalpg.ToString();
			loadHistoryFunction(HistoryPlanel, startHistoryindex, endHistoryindex);
		}
		else
			MessageBox.Show("No Record");
	}

	public void endpg()   // Last page
	{
		if (Globals.listHistory.Count > 0 && endHistoryindex < Globals.listHistory.Count)
		{
			if (Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type).Contains("E"))
			{
				DestoyAllRows(HistoryParent.transform);
			}

			if (Globals.listHistory.Count <= recordesOn1Page)
			{
				startHistoryindex = 0;
				endHistoryindex = Globals.listHistory.Count;
			}
			else if (Globals.listHistory.Count % recordesOn1Page != 0)
			{
				// For a last partial page, 25 records at 10 per page give start 20 and end 25; 30
				// records take the else branch and give 20 to 30.
				startHistoryindex = (Globals.listHistory.Count) - (Globals.listHistory.Count % recordesOn1Page);
				endHistoryindex = startHistoryindex + (Globals.listHistory.Count % recordesOn1Page);
			}
			else
			{
				startHistoryindex = (Globals.listHistory.Count) - recordesOn1Page;
				endHistoryindex = startHistoryindex + recordesOn1Page;
			}
			// totalpg comes from OpenHistory, so the label is only correct after OpenHistory has
			// run.
			pageno = totalpg;
			page.text = pageno.ToString() + "/" + totalpg.ToString();
			loadHistoryFunction(HistoryPlanel, startHistoryindex, endHistoryindex);
		}
		else
			MessageBox.Show("No Record");
	}
	#endregion
	/// <summary>
	/// Waits until the end of the frame, then draws into HistoryPlanel rather than the objHistory
	/// argument.
	/// </summary>
	IEnumerator LoadHistoryRoutine(GameObject objHistory, int startHistoryindex, int endHistoryindex)
	{
		yield return new WaitForEndOfFrame();
		loadHistoryFunction(HistoryPlanel, startHistoryindex, endHistoryindex);
	}
}
