/*
 * Runs a baccarat table's limit-selection screen. Awake finds the Min1..Min5 and Max1..Max5
 * objects, fills the first NumberOfLevels of them with each level's first minimum and maximum
 * limit strings, and shows the balance. Start picks a header sprite from the game's dr_type
 * letters and enters level 1 at once when only one level exists. Each PlayLevelN handler sets the
 * 1-based currentGameLevel and calls SwitchToGame, which opens the game canvases after
 * Set_Player_Level_Request succeeds. BackToMenu clears the game number and loads the menu scene.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BaccaratLevelSelector : MonoBehaviour
{
    private GameObject[] objMin = new GameObject[5];
    private GameObject[] objMax = new GameObject[5];
    public Sprite[] arrSprite;
    public GameObject objPlayScheme, objBalance;
    public GameObject[] canvasArray;

    void Awake()
    {
        InitializeValues();
    }

    void Start()
    {
        // The checks run in order and do not exclude each other, so with several letters the last
        // match wins. For example, "TO" ends with arrSprite[2]. Child 1 must carry an Image.
        string gameType = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        if (gameType.Contains("T"))
        {
            gameObject.transform.GetChild(1).GetComponent<Image>().sprite = arrSprite[0];
        }
        if (gameType.Contains("F"))
        {
            gameObject.transform.GetChild(1).GetComponent<Image>().sprite = arrSprite[1];
        }
        if (gameType.Contains("O"))
        {
            gameObject.transform.GetChild(1).GetComponent<Image>().sprite = arrSprite[2];
        }

        // With a single level the choice is made here, so the player never picks from the list.
        if (Globals.NumberOfLevels == 1)
        {
            PlayLevel1();
        }
    }

    void InitializeValues()
    {
        for (int i = 0; i < objMin.Length; i++)
        {
            objMin[i] = GameObject.Find("Min" + (i + 1).ToString());
            objMax[i] = GameObject.Find("Max" + (i + 1).ToString());
        }

        // Only indexes below NumberOfLevels are filled, so NumberOfLevels must be at most five,
        // and limit must hold that many entries.
        for (int i = 0; i < Globals.NumberOfLevels; i++)
        {
            objMin[i].GetComponentInChildren<Text>().text = Globals.limit[i].ld0[0];
            objMax[i].GetComponentInChildren<Text>().text = Globals.limit[i].ld1[0];
        }
        objBalance.GetComponent<Text>().text = Globals.ConvertToDisplayMoney(Globals.UserMoney);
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
        // On failure currentGameLevel keeps the value the caller just set, but no limits, canvases
        // or flags change.
        if (!Client.clientObj.Set_Player_Level_Request())
        {
            MessageBox.Show("Error");
            return;
        }
        // Only user type 0 gets its bet limits copied here. Other types keep whatever values are
        // already in Globals.
        if (Globals.UserType == 0)
        {
            // Index currentGameLevel - 1 turns the 1-based level into an array index, so level 3
            // reads limit[2]. ld0 supplies the minimums and ld1 the maximums, and indexes 0 to 6
            // map to the seven bet kinds in the order below.
            Globals.MinPlayerValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[0]);
            Globals.MaxPlayerValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[0]);
            Globals.MinBankerValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[1]);
            Globals.MaxBankerValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[1]);
            Globals.MinTieValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[2]);
            Globals.MaxTieValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[2]);
            Globals.MinADoublePlayerValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[3]);
            Globals.MaxADoublePlayerValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[3]);
            Globals.MinADoubleBankerValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[4]);
            Globals.MaxADoubleBankerValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[4]);
            Globals.MinPDoublePlayerValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[5]);
            Globals.MaxPDoublePlayerValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[5]);
            Globals.MinPDoubleBankerValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld0[6]);
            Globals.MaxPDoubleBankerValue = Globals.GetLimit(Globals.limit[Globals.currentGameLevel - 1].ld1[6]);
        }

        objPlayScheme.GetComponent<BaccaratPlaySchemeScript>().PlaySchemeUpdate();

        Globals.BaccaratStarted = true;
        foreach (GameObject obj in canvasArray)
        {
            obj.SetActive(true);
        }

        BaccaratMainScript.drtype = Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type);
        // Bet status is queried only for T or O types. For any other type, boolCanPlaceBets keeps
        // its earlier value.
        if (BaccaratMainScript.drtype.Contains("T") || BaccaratMainScript.drtype.Contains("O"))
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

        // When isDataAvailabel is false the selector stays active alongside the newly enabled
        // canvases.
        if (Globals.isDataAvailabel)
            gameObject.SetActive(false);


    }

    public void BackToMenu()
    {
        // -1 marks that no game is selected. ecount is reset after LoadScene, and the line still
        // runs because Unity finishes a single-mode scene load on a later frame.
        Globals.CurrentGameNumber = -1;
        SceneManager.LoadScene(Globals.m_gameName[Globals.m_gameIndex]);
        Globals.ecount = 0;
    }
}
