/*
 * Runs a level-selection screen. Awake finds the balance label and the Min/Max labels by their
 * scene names, enables one play button per level, and fills each label pair with that level's
 * lower and upper limit strings from Globals. Start chooses a header sprite from the current
 * game's type string and skips the screen when there is only one level. Each PlayLevel method
 * stores a 1-based level number and calls SwitchToGame, which sends a level request, sets limits
 * and the betting flag, and swaps this screen for the game canvases.
 */
using DG.Tweening;
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SingleJpLevelSelector : MonoBehaviour
{
    /// <summary>
    /// Five slots match the labels Min1 to Min5 and Max1 to Max5 and the five PlayLevel methods.
    /// </summary>
    GameObject[] objMin = new GameObject[5];
    GameObject[] objMax = new GameObject[5];    
    GameObject objBalance;
    public Sprite[] arrSprite;
    public GameObject[] m_canvas;
    public Button[] m_plays;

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
        // The same index is used for m_plays, objMin, objMax and Globals.limit, so NumberOfLevels
        // must not exceed any of their lengths.
        for (int i = 0; i < Globals.NumberOfLevels; i++)
        {
            m_plays[i].interactable = true;

            objMin[i].GetComponentInChildren<Text>().text = Globals.limit[i].ld0[0];
            objMax[i].GetComponentInChildren<Text>().text = Globals.limit[i].ld1[0];
        }
        objBalance.GetComponent<Text>().text = Globals.ConvertToDisplayMoney(Globals.UserMoney);
    }

    private void Start()
    {
        // The checks run in order T, F, O and each overwrites the sprite, so the last match wins.
        // For example, "TO" shows arrSprite[2].
        string gametype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        if (gametype.Contains("T"))
        {
            transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = arrSprite[0];
        }
        if (gametype.Contains("F"))
        {
            transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = arrSprite[1];
        }
        if (gametype.Contains("O"))
        {
            transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = arrSprite[2];
        }

        // With a single level, level 1 is entered straight away and the choice is never shown.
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

    void SwitchToGame()
    {
        // drtype is set whatever the result, but nothing else changes unless the request returns
        // true.
        bool boolResult = Client.clientObj.Set_Player_Level_Request();
        SingleJPMainScript.drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        if (boolResult)
        {
            if (Globals.UserType == 0)
            {
                // The level is 1-based, so level 3 reads limit[2]. Only user type 0 gets these
                // limit values.
                Globals.SingleLowerLimitValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);

                Globals.SingleUpperLimitValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);

            }
            
                if (KRDB.objKrdb.Get_Bet_Status())
                {
                    Globals.boolCanPlaceBets = true;
                }
                else
                {
                    Globals.boolCanPlaceBets = false;
                    // The closed-table message appears only for T or O types. Other types just
                    // lose betting.
                    if (SingleJPMainScript.drtype.Contains("T") || SingleJPMainScript.drtype.Contains("O"))
                    {
                        Globals.Server_Error = "Table Closed For Bets!!\nNo More Bets!!";
                        MessageBox.Show("Table Closed For Bets!!\nNo More Bets!!");
                    }
                }
            // If no data is available, this screen stays visible and no canvas is activated.
            if (Globals.isDataAvailabel)
            {
                gameObject.SetActive(false);

                foreach (GameObject objToSet in m_canvas)
                {
                    objToSet.SetActive(true);
                }
            }
        }
    }




    public void BackToMenu()
    {
        // A value of -1 marks that no game is selected.
        Globals.CurrentGameNumber = -1;
        print("GAME INDEX : " + Globals.m_gameIndex);
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Globals.ecount = 0;
    }
}
