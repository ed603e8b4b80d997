/*
 * Runs the level selection screen that sets betting limits before play. Awake finds the Min/Max
 * label objects and the balance text by name and fills them from Globals.limit. Start picks a
 * header sprite from the draw type and goes straight to level 1 when only one level exists. Each
 * PlayLevelN sets Globals.currentGameLevel and calls SwitchToGame, which asks the server to set
 * the level, loads per-type limits for user type 0 and records whether bets can be placed. When
 * data is available it swaps this panel for the game canvases.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
public class MatkaLevelSelector : MonoBehaviour
{
    /// <summary>
    /// Five label slots, found by the names Min1 to Min5 and Max1 to Max5.
    /// </summary>
    GameObject[] objMin = new GameObject[5];
    GameObject[] objMax = new GameObject[5];

    GameObject objBalance;

    public Sprite[] arrSprite;

    public GameObject[] m_canvas;
    public AudioSource btnaudio;

    void Awake()
    {
        objBalance = GameObject.Find("LSBalance");
        InitializeValues();
    }

    void InitializeValues()
    {
        for (int i = 0; i < objMin.Length; i++)
        {
            objMin[i] = GameObject.Find("Min" + (i + 1).ToString());
            objMax[i] = GameObject.Find("Max" + (i + 1).ToString());
        }

        // NumberOfLevels must not exceed five, the size of the label arrays; column 0 of ld0 and
        // ld1 is shown as each level's minimum and maximum.
        for (int i = 0; i < Globals.NumberOfLevels; i++)
        {
            objMin[i].GetComponentInChildren<Text>().text = Globals.limit[i].ld0[0];
            objMax[i].GetComponentInChildren<Text>().text = Globals.limit[i].ld1[0];
        }
        objBalance.GetComponent<Text>().text = Globals.ConvertToDisplayMoney(Globals.UserMoney);
    }
    void Start()
    {
        // dr_type is stored as UTF-8 bytes; the checks run in order, so when several letters are
        // present the last match sets the sprite, O over F over T.
        string Drwtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        if (Drwtype.Contains("T"))
        {
            gameObject.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = arrSprite[0];
        }
        if (Drwtype.Contains("F"))
        {
            gameObject.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = arrSprite[1];
        }
        if (Drwtype.Contains("O"))
        {
            gameObject.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = arrSprite[2];
        }
        // With a single level, selection is skipped and level 1 starts at once.
        if (Globals.NumberOfLevels == 1)
            PlayLevel1();
    }
    public void PlayLevel1()
    {
        // Level numbers are 1-based; SwitchToGame subtracts one to index Globals.limit.
        Globals.currentGameLevel = 1;
        SwitchToGame();
        btnaudio.PlayOneShot(ButtonsoundScript.objButtonsoundScript.btnSound);
    }
    public void PlayLevel2()
    {
        Globals.currentGameLevel = 2;
        SwitchToGame();
        btnaudio.PlayOneShot(ButtonsoundScript.objButtonsoundScript.btnSound);
    }
    public void PlayLevel3()
    {
        Globals.currentGameLevel = 3;
        SwitchToGame();
        btnaudio.PlayOneShot(ButtonsoundScript.objButtonsoundScript.btnSound);
    }
    public void PlayLevel4()
    {
        Globals.currentGameLevel = 4;
        SwitchToGame();
        btnaudio.PlayOneShot(ButtonsoundScript.objButtonsoundScript.btnSound);
    }

    public void PlayLevel5()
    {
        Globals.currentGameLevel = 5;
        SwitchToGame();
        btnaudio.PlayOneShot(ButtonsoundScript.objButtonsoundScript.btnSound);
    }

    void SwitchToGame()
    {
        // Nothing changes unless the server accepts the level request.
        if (Client.clientObj.Set_Player_Level_Request() == true)
        {
            // Only user type 0 reloads limits; indexes 0 to 3 of ld0 and ld1 map to the Akda, SP,
            // DP and Triple minimum and maximum, trimmed and passed through Globals.GetLimit.
            if (Globals.UserType == 0)
            {
                Globals.MTK_Akda_MinValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0].Trim());
                Globals.MTK_Akda_MaxValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0].Trim());

                Globals.MTK_SP_MinValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[1].Trim());
                Globals.MTK_SP_MaxValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[1].Trim());

                Globals.MTK_DP_MinValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[2].Trim());
                Globals.MTK_DP_MaxValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[2].Trim());

                Globals.MTK_Triple_MinValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[3].Trim());
                Globals.MTK_Triple_MaxValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[3].Trim());
                print("MTK_Akda_MinValue  " + Globals.MTK_Akda_MinValue + " MTK_Akda_MaxValue" + Globals.MTK_Akda_MaxValue + " MTK_SP_MinValue" + Globals.MTK_SP_MinValue + "  MTK_SP_MaxValue " + Globals.MTK_SP_MaxValue);
                print("MTK_DP_MinValue  " + Globals.MTK_DP_MinValue + " MTK_DP_MaxValue" + Globals.MTK_DP_MaxValue + " MTK_Triple_MinValue" + Globals.MTK_Triple_MinValue + "  MTK_Triple_MaxValue " + Globals.MTK_Triple_MaxValue);
            }
            // When bets are closed, the message is shown only for draw types containing F.
            if (KRDB.objKrdb.Get_Bet_Status() == true)
            {
                Globals.boolCanPlaceBets = true;
            }
            else
            {
                Globals.boolCanPlaceBets = false;
                if (MatkaMainScript.drtype.Contains("F"))
                {
                    Globals.Server_Error = "Table Closed For Bets!!\nNo More Bets!!";
                    MessageBox.Show("Table Closed For Bets!!\nNo More Bets!!");
                }
            }
            // The canvases are activated before GameObject.Find runs, because Find skips inactive
            // objects; without data the selector stays up.
            if (Globals.isDataAvailabel == true)
            {
                gameObject.SetActive(false);
                foreach (GameObject go in m_canvas)
                {
                    go.SetActive(true);
                }
                GameObject.Find("PlaySchemePanel").GetComponent<MatkaPlaySchemeScript>().PlaySchemeUpdate();
            }
        }
    }
    public void BackToMenu()
    {
        // -1 marks that no game is selected.
        Globals.CurrentGameNumber = -1;
        print("GAME INDEX : " + Globals.m_gameIndex);
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        // SceneManager.LoadScene takes effect at the next frame, so this reset still runs.
        Globals.ecount = 0;
    }
}
