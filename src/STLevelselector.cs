/*
 * Drives the level selection screen. Awake fills the minimum and maximum bet labels and the
 * balance, and Start picks the header sprite from the game's dr_type string, entering level 1 at
 * once when only one level exists. Choosing a level asks the server to set the player level first.
 * Only then are the bet limits, bet status and draw type set, and the game canvases replace this
 * screen.
 */
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class STLevelselector : MonoBehaviour
{
	private GameObject objBalance;

	private GameObject[] objMin = new GameObject[5];

	private GameObject[] objMax = new GameObject[5];

	public Sprite[] arrSprite;

	public GameObject[] m_canvas;

	public Button[] m_plays;

	private void Awake()
	{
		objBalance = GameObject.Find("LSBalance");
		InitializeValues();
	}

	private void InitializeValues()
	{
		for (int i = 0; i < objMin.Length; i++)
		{
			objMin[i] = GameObject.Find("Min" + (i + 1));
			objMax[i] = GameObject.Find("Max" + (i + 1));
		}
		// Only the first NumberOfLevels entries are filled and enabled, so that count must not
		// exceed the five Min/Max objects or the m_plays array.
		for (int j = 0; j < Globals.NumberOfLevels; j++)
		{
			m_plays[j].interactable = true;
			objMin[j].GetComponentInChildren<Text>().text = Globals.limit[j].ld0[0];
			objMax[j].GetComponentInChildren<Text>().text = Globals.limit[j].ld1[0];
		}
		objBalance.GetComponent<Text>().text = Globals.ConvertToDisplayMoney(Globals.UserMoney);
	}

	private void Start()
	{
		string @string = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
		if (@string.Contains("T"))
		{
			base.gameObject.transform.GetChild(0).GetChild(0)
				.GetComponent<Image>()
				.sprite = arrSprite[0];
		}
		if (@string.Contains("F"))
		{
			base.gameObject.transform.GetChild(0).GetChild(0)
				.GetComponent<Image>()
				.sprite = arrSprite[1];
		}
		// These checks run in order, so when the string contains several letters the later match
		// decides the sprite. For example, "TO" ends with arrSprite[2].
		if (@string.Contains("O"))
		{
			base.gameObject.transform.GetChild(0).GetChild(0)
				.GetComponent<Image>()
				.sprite = arrSprite[2];
		}
		// With a single level, the selection step is skipped and level 1 starts straight from
		// Start.
		if (Globals.NumberOfLevels == 1)
		{
			PlayLevel1();
		}
	}

	public void PlayLevel1()
	{
		Globals.currentGameLevel = 1;
		SwitchToGame();
	}

	public void PlayLevel2()
	{
		Globals.currentGameLevel = 2;
		SwitchToGame();
	}

	public void PlayLevel3()
	{
		Globals.currentGameLevel = 3;
		SwitchToGame();
	}

	public void PlayLevel4()
	{
		Globals.currentGameLevel = 4;
		SwitchToGame();
	}

	public void PlayLevel5()
	{
		Globals.currentGameLevel = 5;
		SwitchToGame();
	}

	private void SwitchToGame()
	{
		// If the level request returns false, no globals change and the screen stays.
		if (!Client.clientObj.Set_Player_Level_Request())
		{
			return;
		}
		// Limits come from the chosen level's entry, so level 3 reads Globals.limit[2]; this
		// happens only when UserType is 0.
		if (Globals.UserType == 0.0)
		{
			Globals.SingleLowerLimitValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
			Globals.SingleUpperLimitValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
		}
		STMainScript.drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
		// When bets are closed, the message is shown only for draw types containing "T" or "O".
		if (KRDB.objKrdb.Get_Bet_Status())
		{
			Globals.boolCanPlaceBets = true;
		}
		else
		{
			Globals.boolCanPlaceBets = false;
			if (STMainScript.drtype.Contains("T") || STMainScript.drtype.Contains("O"))
			{
				Globals.Server_Error = "Table Closed For Bets!!\nNo More Bets!!";
				MessageBox.Show("Table Closed For Bets!!\nNo More Bets!!");
			}
		}
		// The selector hides and the game canvases appear only once data is available; otherwise
		// the screen stays, with the level and limits already set.
		if (Globals.isDataAvailabel)
		{
			base.gameObject.SetActive(value: false);
			foreach (GameObject canvas in m_canvas)
			{
				canvas.SetActive(value: true);
			}
		}
	}

	/// <summary>
	/// Clears the current game selection and reloads the scene for the current game index,
	/// resetting ecount to 0.
	/// </summary>
	public void BackToMenu()
	{
		Globals.CurrentGameNumber = -1;
		SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
		Globals.ecount = 0L;
	}
}
