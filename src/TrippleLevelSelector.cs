/*
 * Fills the level-selection panel with betting limits and, once a level is chosen, prepares the
 * game for that level. Awake finds the balance label and five Min/Max labels per bet row by scene
 * name, then writes each configured level's limits from Globals.limit and the user's money. Start
 * picks a header sprite from the current game's dr_type and skips the choice when only one level
 * exists. Each PlayLevelN button stores a 1-based level and calls SwitchToGame, which proceeds
 * only if Client.clientObj.Set_Player_Level_Request returns true, then sets limits, publishes
 * dr_type, records bet status and swaps this panel for the game canvases.
 */
using UnityEngine.EventSystems;
using System;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.SceneManagement;
public class TrippleLevelSelector : MonoBehaviour
{
    /// <summary>
    /// Each array has five slots; slot i holds the object named with suffix i+1, so objSingleMin[0]
    /// is "SingleMin1".
    /// </summary>
    private GameObject[] objSingleMin = new GameObject[5], objSingleMax = new GameObject[5], objDoubleMin = new GameObject[5],
    objDoubleMax = new GameObject[5], objTrippleMin = new GameObject[5], objTrippleMax = new GameObject[5];
    private GameObject objBalance;
    public Sprite[] arrSprite;
    public GameObject[] m_canvas;
    public Button[] m_plays;
    void Awake()
    {
        objBalance = GameObject.Find("RLSBalance");
        InitializeValues();
    }

    private void InitializeValues()
    {
        for (int i = 0; i < this.objSingleMin.Length; i++)
        {
            this.objSingleMin[i] = GameObject.Find("SingleMin" + (i + 1));
            this.objSingleMax[i] = GameObject.Find("SingleMax" + (i + 1));
            this.objDoubleMin[i] = GameObject.Find("DoubleMin" + (i + 1));
            this.objDoubleMax[i] = GameObject.Find("DoubleMax" + (i + 1));
            this.objTrippleMin[i] = GameObject.Find("TrippleMin" + (i + 1));
            this.objTrippleMax[i] = GameObject.Find("TrippleMax" + (i + 1));
        }
        // Globals.NumberOfLevels must not exceed 5, the array length, and every indexed object
        // must exist in the scene, or this loop throws.
        for (int j = 0; j < Globals.NumberOfLevels; j++)
        {
            // ld0 feeds the Min labels and ld1 the Max labels; index 0, 1 and 2 map to the single,
            // double and triple rows.
            this.objSingleMin[j].GetComponentInChildren<Text>().text = Globals.limit[j].ld0[0];
            this.objSingleMax[j].GetComponentInChildren<Text>().text = Globals.limit[j].ld1[0];
            this.objDoubleMin[j].GetComponentInChildren<Text>().text = Globals.limit[j].ld0[1];
            this.objDoubleMax[j].GetComponentInChildren<Text>().text = Globals.limit[j].ld1[1];
            this.objTrippleMin[j].GetComponentInChildren<Text>().text = Globals.limit[j].ld0[2];
            this.objTrippleMax[j].GetComponentInChildren<Text>().text = Globals.limit[j].ld1[2];
        }
        objBalance.GetComponent<Text>().text = Globals.ConvertToDisplayMoney(Globals.UserMoney);
    }

    void Start()
    {
        // The three checks are independent, so when several letters appear the last match wins:
        // "TO" ends on arrSprite[2], which means arrSprite needs at least three entries and child
        // 1 needs an Image.
        string drtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        if (drtype.Contains("T"))
        {
            gameObject.transform.GetChild(1).GetComponent<Image>().sprite = arrSprite[0];
        }
        if (drtype.Contains("F"))
        {
            gameObject.transform.GetChild(1).GetComponent<Image>().sprite = arrSprite[1];
        }
        if (drtype.Contains("O"))
        {
            gameObject.transform.GetChild(1).GetComponent<Image>().sprite = arrSprite[2];
        }
        // With only one level there is nothing to choose, so level 1 is entered straight away.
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
        // If the request returns false nothing changes and the selector stays visible.
        if (Client.clientObj.Set_Player_Level_Request())
        {
            // Only user type 0 gets limits copied here; the index is the 1-based level minus one,
            // so level 2 parses limit[1] through Globals.GetLimit.
            if (Globals.UserType == 0)
            {
                Globals.m_trippleSingleMinLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
                Globals.m_trippleSingleMaxLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
                Globals.m_trippleDoubleMinLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[1]);
                Globals.m_trippleDoubleMaxLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[1]);
                Globals.m_trippleMinLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[2]);
                Globals.m_trippleMaxLimit = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[2]);
            }
            // Both main scripts receive the same decoded string so whichever one runs the round
            // sees the draw type.
            TripleMainScript.drtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
            TrippleJPMainScript.drtype = System.Text.Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
            if (KRDB.objKrdb.Get_Bet_Status())
            {
                Globals.boolCanPlaceBets = true;
            }
            else
            {
                Globals.boolCanPlaceBets = false;
                // When betting is closed, only draw types containing T or O raise the closed-table
                // message; an F type just blocks bets.
                if (TripleMainScript.drtype.Contains("T") || TripleMainScript.drtype.Contains("O"))
                {
                    Globals.Server_Error = "Table Closed For Bets!!\nNo More Bets!!";
                    MessageBox.Show("Table Closed For Bets!!\nNo More Bets!!");
                }
                if (TrippleJPMainScript.drtype.Contains("T") || TrippleJPMainScript.drtype.Contains("O"))
                {
                    Globals.Server_Error = "Table Closed For Bets!!\nNo More Bets!!";
                    MessageBox.Show("Table Closed For Bets!!\nNo More Bets!!");
                }
            }
            // The level and limits are already set at this point, but the panel only gives way to
            // the game canvases once Globals.isDataAvailabel is true.
            if (Globals.isDataAvailabel)
            {
                gameObject.SetActive(false);
                foreach (GameObject obj in m_canvas)
                {
                    obj.SetActive(true);
                }
            }
        }
    }
    public void BackToMenu()
    {
        // CurrentGameNumber is reset to -1 and the menu scene is chosen by name from m_gameName at
        // m_gameIndex; LoadScene completes on a later frame, so resetting ecount afterwards still
        // runs.
        Globals.CurrentGameNumber = -1;
        print("GAME INDEX : " + Globals.m_gameIndex);
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Globals.ecount = 0;
    }
}
