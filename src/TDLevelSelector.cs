/*
 * Runs the level-selection screen. On Awake it fills five min/max labels from each level's limits
 * and shows the balance. On Start it picks a header sprite from the game type and goes straight to
 * level 1 when only one level exists. Each PlayLevel method sets the 1-based currentGameLevel and
 * calls SwitchToGame. SwitchToGame asks the client to set the level, copies that level's limits
 * into the TD_ globals for UserType 0 and sets boolCanPlaceBets. When data is available, it swaps
 * this screen for the game canvases. BackToMenu leaves for the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TDLevelSelector : MonoBehaviour {
	/// <summary>
	/// Label slots for at most five levels, found by the names "Min1".."Min5" and "Max1".."Max5".
	/// NumberOfLevels above five would index past them.
	/// </summary>
	GameObject[] objMin = new GameObject[5];
	GameObject[] objMax = new GameObject[5];
	GameObject objBalance;

	public Sprite[] arrSprite;

	public GameObject[] m_canvas;
	void Awake()
		{
		
			objBalance=GameObject.Find("LSBalance");
			InitializeValues ();
		}

	void InitializeValues()
	{
		for(int i=0;i<objMin.Length;i++)
		{
			objMin[i]=GameObject.Find("Min"+(i+1));
			objMax[i]=GameObject.Find("Max"+(i+1));
			
		}
		
		for(int i=0;i<Globals.NumberOfLevels;i++)
		{
			// Index 0 of ld0 (minimums) and ld1 (maximums) gives the limits shown for each level.
			objMin[i].GetComponentInChildren<Text>().text=Globals.limit[i].ld0[0];
			objMax[i].GetComponentInChildren<Text>().text=Globals.limit[i].ld1[0];
			
		}
		
		objBalance.GetComponent<Text>().text=Globals.ConvertToDisplayMoney(Globals.UserMoney);
	}
	// Use this for initialization
	void Start () 
	{
		// The dr_type bytes are decoded as UTF-8. The three checks are independent, so if several
		// letters appear, the last match wins: "O" over "F" over "T".
		string strGameType = System.Text.Encoding.UTF8.GetString (Globals.GameList [Globals.CurrentGameNumber].dr_type);
		
		if (strGameType.Contains ("T"))
			transform.GetChild (0).GetChild (0).GetComponent<Image> ().sprite = arrSprite [0];
		
		if (strGameType.Contains ("F"))
			transform.GetChild (0).GetChild (0).GetComponent<Image> ().sprite = arrSprite [1];
		
		if (strGameType.Contains ("O"))
			transform.GetChild (0).GetChild (0).GetComponent<Image> ().sprite = arrSprite [2];

		// With a single level, the selection step is skipped entirely.
		if (Globals.NumberOfLevels == 1)
				PlayLevel1 ();
	}


	public void PlayLevel1()
	{
		Globals.currentGameLevel = 1;
		SwitchToGame ();
		ButtonsoundScript.btnaudio.PlayOneShot (ButtonsoundScript.objButtonsoundScript.btnSound);
	}
	
	public void PlayLevel2()
	{
		Globals.currentGameLevel = 2;
		SwitchToGame ();
		ButtonsoundScript.btnaudio.PlayOneShot (ButtonsoundScript.objButtonsoundScript.btnSound);

	}
	
	public void PlayLevel3()
	{
		Globals.currentGameLevel = 3;
		SwitchToGame ();
		ButtonsoundScript.btnaudio.PlayOneShot (ButtonsoundScript.objButtonsoundScript.btnSound);
	}
	
	public void PlayLevel4()
	{
		Globals.currentGameLevel = 4;
		SwitchToGame ();
		ButtonsoundScript.btnaudio.PlayOneShot (ButtonsoundScript.objButtonsoundScript.btnSound);
	}
	
	public void PlayLevel5()
	{
		Globals.currentGameLevel = 5;
		SwitchToGame ();
		ButtonsoundScript.btnaudio.PlayOneShot (ButtonsoundScript.objButtonsoundScript.btnSound);
	}
	
	void SwitchToGame()
	{
		// Nothing changes unless the level request succeeds.
		if (Client.clientObj.Set_Player_Level_Request ()) {
			if (Globals.UserType == 0) {
				
				// ld0 holds minimums and ld1 maximums, indexed by bet kind: 5 par trio, 4 any
				// trio, 3 par double, 2 any double, 1 total, and 0 shared by SMEO and any-one.
				// currentGameLevel is 1-based, so level 3 reads limit[2].
				Globals.TD_MinParTrioValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld0 [5]);
				
				Globals.TD_MaxParTrioValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld1 [5]);
				
				Globals.TD_MinAnyTrioValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld0 [4]);
				
				Globals.TD_MaxAnyTrioValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld1 [4]);
				
				Globals.TD_MinParDoubleValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld0 [3]);
				
				Globals.TD_MaxParDoubleValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld1 [3]);
				
				Globals.TD_MinAnyDoubleValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld0 [2]);
				
				Globals.TD_MaxAnyDoubleValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld1 [2]);
				
				Globals.TD_MinTotalValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld0 [1]);
				
				Globals.TD_MaxTotalValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld1 [1]);
				
				Globals.TD_MinSMEOValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld0 [0]);
				
				Globals.TD_MaxSMEOValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld1 [0]);
				
				Globals.TD_MinAnyOneValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld0 [0]);
				
				Globals.TD_MaxAnyOneValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld1 [0]);
			}
			
			Globals.TDStarted = true;
			
			// Bet status sets boolCanPlaceBets. Only "F" draw types also set Server_Error and show
			// the closed-table message.
			if (KRDB.objKrdb.Get_Bet_Status ())
				Globals.boolCanPlaceBets = true;
			else {
				Globals.boolCanPlaceBets = false;
				
				if (ThreeDiceMainScript.drtype.Contains ("F")) {
					
					Globals.Server_Error = "Table Closed For Bets!!\nNo More Bets!!";
					MessageBox.Show ("Table Closed For Bets!!\nNo More Bets!!");
				}
			}
			
			// Without available data, this screen stays up even though the level was set.
			if (Globals.isDataAvailabel) {
				
				gameObject.SetActive (false);
				
				foreach (GameObject obj in m_canvas)
					obj.SetActive (true);
				
				// GameObject.Find returns only active objects, so the panel must be active by this
				// point.
				GameObject.Find("PlaySchemePanel").GetComponent <TDPlaySchemeScript>().PlaySchemeUpdate();
			}
		}
	
	}

	public void BackToMenu()
	{
		// -1 marks that no game is current.
		Globals.CurrentGameNumber = -1;

		UnityEngine.SceneManagement.SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
		Globals.ecount=0;
	}
}
