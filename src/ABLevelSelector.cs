/*
 * Drives a level-selection screen. On wake it fills the min and max labels from Globals.limit and
 * shows the balance. On start it picks a header sprite from the current game's dr_type and goes
 * straight into level 1 when only one level exists. Each PlayLevelN sets Globals.currentGameLevel
 * and calls SwitchToGame, which asks the server to set the level, copies that level's limits into
 * Globals for user type 0, checks bet status, and swaps this screen for the game canvases.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ABLevelSelector : MonoBehaviour
{
	public static string massage;
	private GameObject objCanvasPlay, objBalance, objPlayScheme;
	private bool boolPlayPressed = false; 
	/// <summary>
	/// Fixed at five slots, so Globals.NumberOfLevels above five would index past these arrays.
	/// </summary>
	GameObject[] objMin = new GameObject[5];
	GameObject[]  objMax = new GameObject[5];
	public GameObject[] m_canvas;
	public GameObject massageBox,main;
	public Sprite[] arrSprite;

	private void Awake()
	{
		objBalance = GameObject.Find("RLSBalance");
		objCanvasPlay = GameObject.Find("Canvas");
		InitializeValues();
	}

	private void InitializeValues()
	{
		// Looks up objects named Min1..Min5 and Max1..Max5; a missing object gives null and only
		// fails once a level uses that slot.
		for (int i = 0; i < objMin.Length; i++)
		{
				objMin[i] = GameObject.Find("Min" + (i + 1));
				objMax[i] = GameObject.Find("Max" + (i + 1));
		}

		for (int i = 0; i < Globals.NumberOfLevels; i++)
		{

				// Only the first entry of ld0 and ld1 is shown as the level's min and max.
				objMin[i].GetComponentInChildren<Text>().text = Globals.limit[i].ld0[0];
				objMax[i].GetComponentInChildren<Text>().text = Globals.limit[i].ld1[0];
		}

		objBalance.GetComponent<Text> ().text = Globals.ConvertToDisplayMoney (Globals.UserMoney);
	}

	private void Start()
	{ 
		// dr_type is decoded from bytes as UTF-8; the checks run in order, so when several letters
		// are present the later match wins (O over F over T).
		string drtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
		if (drtype.Contains("T"))
		{
			this.transform.GetChild(1).GetComponent<Image>().sprite = arrSprite[0];
		}
		if (drtype.Contains("F"))
		{
			this.transform.GetChild(1).GetComponent<Image>().sprite = arrSprite[1];
		}
		if (drtype.Contains("O"))
		{
			this.transform.GetChild(1).GetComponent<Image>().sprite = arrSprite[2];
		}
		// With a single level, selection is skipped and level 1 starts at once.
		if(Globals.NumberOfLevels==1)
		{
			PlayLevel1();
		}
	}
	private bool check;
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
		SwitchToGame ();

	}
	public void PlayLevel3()
	{ 
		boolPlayPressed = true;
		Globals.currentGameLevel = 3;
		SwitchToGame ();
		
	}
	public void PlayLevel4()
	{
		boolPlayPressed = true;
		Globals.currentGameLevel = 4;
		SwitchToGame ();
	}
	public void PlayLevel5()
	{
		boolPlayPressed = true;
		Globals.currentGameLevel = 5;
		SwitchToGame ();
	}

	public void DispalyMessage(string msg)
	{
		GameObject MS = Instantiate(massageBox) as GameObject;
		MS.GetComponent<ABMassageBoxScript>().massage.text = msg;

		MS.transform.SetParent(this.transform, false);
		MS.transform.localPosition = new Vector2(0f, 0f);
	}

	private void SwitchToGame()
	{

		// On a failed request an error is shown and nothing else changes, though the caller has
		// already set currentGameLevel.
		check = Client.clientObj.Set_Player_Level_Request();

		if (!check)
		{
			MessageBox.Show(Globals.Server_Error);
			return;
		}

		// Index currentGameLevel - 1 maps levels 1..5 onto limit entries 0..4; positions 0 to 4 of
		// ld0 and ld1 feed the bet kinds in the order assigned here.
		if(Globals.UserType==0)
		{
			Globals.AB_MinABValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld0 [0]);
			Globals.AB_MaxABValue =Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld1 [0]);
			Globals.AB_MinSevenCardValue =Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld0 [1]);
			Globals.AB_MaxSevenCardValue =Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld1 [1]);
			Globals.AB_MinCardTypeValue =Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld0 [2]);
			Globals.AB_MaxCardTypeValue =Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld1 [2]);
			Globals.AB_MinColorValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld0 [3]);
			Globals.AB_MaxColorValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld1 [3]);
			Globals.AB_MinPCardValue =Globals.GetLimit ( Globals.limit [Globals.currentGameLevel - 1].ld0 [4]);
			Globals.AB_MaxPCardValue = Globals.GetLimit (Globals.limit [Globals.currentGameLevel - 1].ld1 [4]);
		}
		
		ABMainScript.drtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
		
	    Globals.ABStarted = true;
		
		// Only a dr_type containing T or O asks for bet status; other types leave boolCanPlaceBets
		// unchanged.
		if (ABMainScript.drtype.Contains("T") || ABMainScript.drtype.Contains("O"))
		{
		if (KRDB.objKrdb.Get_Bet_Status())
		{
			Globals.boolCanPlaceBets = true;
		}
		else
		{
            Globals.boolCanPlaceBets = false;
            Globals.Server_Error = "Table Closed For Bets!!\nNo More Bets!!";

            MessageBox.Show(Globals.Server_Error);
		}
		}
		
		// Without data this screen stays up, though the level and ABStarted are already set.
		if(Globals.isDataAvailabel)
		{
			this.gameObject.SetActive(false);
			foreach(GameObject l in m_canvas)
			{
				l.SetActive(true);
			}	
			GameObject temp = GameObject.Find("PlaySchemePanel");

		// The panel is looked up after the canvases are activated because Find does not return
		// inactive objects.
		if(FileReader.m_fileReader.m_id != 2)
			{
			temp.GetComponent<ABPlaySchemeScript>().PlaySchemeUpdate();
			}

		}
	}

	public void BackToMenu()
	{
		Globals.CurrentGameNumber = -1;
		SceneManager.LoadScene (Globals.m_gameName [Globals.m_gameIndex]); 
		// LoadScene takes effect later in the frame, so this reset still runs.
		Globals.ecount = 0;
	}
}
