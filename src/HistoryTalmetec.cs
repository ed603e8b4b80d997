/*
 * Pages through Globals.listHistory in the history window shared by several games. Start picks the
 * loader delegates from the first character of lt_type. OpenHistory shows the window and loads the
 * whole list, and on mobile it only shows the window. homepg, prevpg, nextpg and endpg each clear
 * the drawn rows, work out a half-open range [startHistoryindex, endHistoryindex) of up to
 * recordesOn1Page records, update the "page/total" label, and pass the range to
 * loadHistoryFunction. recordesOn1Page must be above zero before paging, since endpg takes a
 * remainder by it.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class HistoryTalmetec : MonoBehaviour 
{

	public GameObject objHistory;

	/// <summary>
	/// Shown as "pageno/totalpg" in the page label.
	/// </summary>
	private int pageno = 0, totalpg = 0;
	public delegate void LoadHistory(GameObject tempHistory,int startHistoryindex,int endHistoryindex);
	public LoadHistory loadHistoryFunction;
	public delegate void  LoadHistoryKJ(GameObject tempHistory,int startHistoryindex,int endHistoryindex);
	public LoadHistoryKJ loadHistoryKJFunction;

	/// <summary>
	/// Set in Start so other scripts can reach the active pager.
	/// </summary>
	public static HistoryTalmetec kj_history;
	public int startHistoryindex = 0;
	public int endHistoryindex = 0;
	public int recordesOn1Page = 0;

	public Text page;
	public GameObject m_auto;
	
	public void Start () 
	{
		kj_history = this;
		// Only the first character of lt_type selects the loader. 'N' sets the KJ loader, which
		// OpenHistory prefers; the paging methods call loadHistoryFunction, as in History.
		switch(Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type)[0])
		{
		
		case 'N':
			loadHistoryKJFunction = new LoadHistoryKJ(ABMainScript.mainScriptObj.LoadHistoryKJ);
			loadHistoryFunction = new LoadHistory(ABMainScript.mainScriptObj.LoadHistory);
			break;

		case 'T':
			loadHistoryFunction = new LoadHistory(BaccaratMainScript.mainScript.LoadHistory);
			break;
		case 'K':
			loadHistoryFunction = new LoadHistory(KenoMainScript.mainScript.LoadHistory);
			break;
		case 'I':
			loadHistoryFunction = new LoadHistory(ThreeDiceMainScript.mainScript.LoadHistory);
			break;
		case 'R':
			loadHistoryFunction = new LoadHistory(TopLeftCamera.topLeftCameraObject.LoadHistory);
			break;
		case 'C':
			loadHistoryFunction = new LoadHistory(TripleMainScript.mainScript.LoadHistory);
			break;
		case 'D':
			loadHistoryFunction = new LoadHistory(DerbyMainScript.mainScript.LoadHistory);
			break;
		}
	}
	
	/// <summary>
	/// Games whose lt_type contains "C" hide the Triple info window instead of objHistory; on
	/// mobile the auto control is shown again.
	/// </summary>
	public void CloseButtonClick ()
	{
		if(Globals.isMobile == true && m_auto != null)
		{
			m_auto.GetComponent<Image>().gameObject.SetActive(true);
		}
		if(!(Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type).Contains ("C")))
		{
			objHistory.SetActive(false);
		}
		else	
		TripleMainScript.mainScript.InfoWindowPrefab.SetActive (false);
	
	}
	
	public void OpenHistory()				//no need to check for dr_type
	{
		if(Globals.boolInteractable==true)
		{
			if(Globals.listHistory.Count > 0)
			{
				if(Globals.isMobile == true && m_auto != null)
				{
					m_auto.GetComponent<Image>().gameObject.SetActive(false);
				}
				{
					objHistory.SetActive(true);
					if(Globals.isMobile == false)
					{
						objHistory.transform.Find("Panel").gameObject.SetActive (true);
						objHistory.transform.Find("Scrollbar").gameObject.SetActive (true);
						if(Globals.isMobile == false)
						{
							DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryList").transform);
						}
						startHistoryindex=0;
						endHistoryindex=Globals.listHistory.Count;

						if(loadHistoryKJFunction != null)
							loadHistoryKJFunction(objHistory,startHistoryindex,endHistoryindex);
						else
							loadHistoryFunction(objHistory,startHistoryindex,endHistoryindex);
					}
				}
			}
			else
			{
				MessageBox.Show("No History ");
			}
		}
	}
	
	/// <summary>
	/// Destroys only cloned history rows whose names match; "C" games on mobile use the Mob-named
	/// rows. Unity delays Destroy until after the current update, so children are not removed while
	/// this loop is still iterating.
	/// </summary>
	public static void DestoyAllRows(Transform parent)
	{
		foreach (Transform child in parent)
		{
			if(!(Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type).Contains ("C")))
			{
				if(child.gameObject.name == "HistoryElement(Clone)" || child.gameObject.name == "HistoryElementRC(Clone)")
				{
					Destroy(child.gameObject);
				}
			}
			else
			{
				if(Globals.isMobile == true)
				{
					if(child.gameObject.name == "HistoryElementMob(Clone)" || child.gameObject.name=="HistoryElementRCMob(Clone)")
					{
						Destroy(child.gameObject);
					}
				}
				else
				{
					if(child.gameObject.name == "HistoryElement(Clone)" || child.gameObject.name=="HistoryElementRC(Clone)")
					{
						Destroy(child.gameObject);
					}
				}
			}
		}
	}
	
	public void prevpg()			
	{
		// Already on the first record, so there is no earlier page.
		if(startHistoryindex==0)
		{	
			MessageBox.Show("No Record");
			return;
		}
		if(!(Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type).Contains ("C")))
		{																				 	
			DestoyAllRows(objHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform);	  //done only if not triple
		}
		else if(Globals.isMobile == false)
		{
			DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryList").transform);
		}
		else
		{
			DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryListMob").transform);
		}
		// Example with 10 per page: start 20 becomes start 10, end 20; start 5 becomes start 0,
		// end 5.
		if(startHistoryindex - recordesOn1Page < 0)
		{
			endHistoryindex = startHistoryindex;
			startHistoryindex = 0;
		}
		else
		{
			startHistoryindex -= recordesOn1Page;
			endHistoryindex = startHistoryindex + recordesOn1Page;
		}
		--pageno;
		page.text=pageno.ToString()+"/"+totalpg.ToString();
		loadHistoryFunction(objHistory,startHistoryindex,endHistoryindex);

	}
	
	public void nextpg()
	{
		// The current range already reaches the last record.
		if(endHistoryindex==Globals.listHistory.Count)
		{		
			MessageBox.Show ("No Record");
			return;
		}
		
		if(!(Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type).Contains ("C")))
		{
			DestoyAllRows(objHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform);	  //done only if not triple
		}
		else if(Globals.isMobile == false)
		{
			DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryList").transform);
		}
		else
		{
			DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryListMob").transform);
		}
		
		// Example with 10 per page and 25 records: end 20 becomes start 20, end 30, clamped to 25.
		if(Globals.listHistory.Count < recordesOn1Page)
		{
			startHistoryindex=0;
			endHistoryindex=Globals.listHistory.Count;
		}
		else
		{
			startHistoryindex=endHistoryindex;
			endHistoryindex=startHistoryindex+recordesOn1Page;
			if(endHistoryindex > Globals.listHistory.Count)
			{
				endHistoryindex = Globals.listHistory.Count;
			}
		}
		++pageno;
		page.text=pageno.ToString()+"/"+totalpg.ToString();
		loadHistoryFunction(objHistory,startHistoryindex,endHistoryindex);
	}
	
	public void homepg()								//home page
	{
		if(Globals.listHistory.Count > 0)
		{
			if(!(Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type).Contains ("C")))
			{
				DestoyAllRows(objHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform);	  //done only if not triple
			}										
			else if(Globals.isMobile == false)
			{
				DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryList").transform);
			}
			else
			{
				DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryListMob").transform);
			}
			
			startHistoryindex=0;
			// Example: 25 records at 10 per page gives [0, 10); 8 records gives [0, 8).
			if(Globals.listHistory.Count<=recordesOn1Page)
			{
				endHistoryindex=Globals.listHistory.Count;
			}
			else
			{
				endHistoryindex=startHistoryindex+recordesOn1Page;
			}
			pageno=1;
			page.text=pageno.ToString()+"/"+totalpg.ToString();
			loadHistoryFunction(objHistory,startHistoryindex,endHistoryindex);
		}
		else
		{
			MessageBox.Show ("No Record");
		}
	}
	
	
	public void endpg()				//end button
	{
		if(Globals.listHistory.Count > 0)
		{
			if(!(Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type).Contains ("C")))
			{												 
				DestoyAllRows(objHistory.transform.Find("Back").transform.Find("Panel").transform.Find("PanelHistoryList").transform);	  //done only if not triple
			}
			else if(Globals.isMobile == false)
			{
				DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryList").transform);
			}
			else
			{
				DestoyAllRows(objHistory.transform.Find("Panel").transform.Find("PanelHistoryListMob").transform);
			}
			
			// Example with 10 per page: 25 records leaves 25 % 10 = 5, giving [20, 25); 30 records
			// gives [20, 30).
			if(Globals.listHistory.Count <= recordesOn1Page )																			// if recordesOn1Page not exceded
			{
				startHistoryindex=0;
				endHistoryindex=Globals.listHistory.Count;
			}
			else if(Globals.listHistory.Count%recordesOn1Page !=0)
			{
				startHistoryindex=Globals.listHistory.Count - (Globals.listHistory.Count%recordesOn1Page);
				endHistoryindex=startHistoryindex+(Globals.listHistory.Count%recordesOn1Page);
			}
			else
			{
				startHistoryindex=Globals.listHistory.Count-recordesOn1Page;
				endHistoryindex=startHistoryindex+recordesOn1Page;
			}
			pageno=totalpg;
			page.text=pageno.ToString()+"/"+totalpg.ToString();
			loadHistoryFunction(objHistory,startHistoryindex,endHistoryindex);
		}
		else
		{
			MessageBox.Show ("No Record");
		}
	}
}
