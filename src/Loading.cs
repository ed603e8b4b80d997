/*
 * Cycles a fill bar on LoaderFG while Init issues the KRDB requests for UserType 0, or sets level
 * 1 for UserType 1. After two seconds Init sets LoadLevel, and the bar loop then loads
 * Globals.LevelName.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    private GameObject LoadingFG;
    private bool LoadLevel;

    void Start()
    {
        LoadingFG = GameObject.Find("LoaderFG");
        LoadLevel = false;
        StartCoroutine("LoadingLevel");
        StartCoroutine("Init");
    }

    IEnumerator Init()
    {
        if (Globals.UserType == 0)
        {
            KRDB.objKrdb.Get_Sale();
            KRDB.objKrdb.Get_Level_Limit();
            KRDB.objKrdb.Get_Player_Level();
        }
        else if (Globals.UserType == 1)
        {
            Globals.currentGameLevel = 1;
        }
        yield return new WaitForSeconds(2f);
        LoadLevel = true;
    }

    IEnumerator LoadingLevel()
    {
        float i = 0;
        do
        {
            LoadingFG.GetComponent<Image>().fillAmount = i;
            i += 0.01f;
            yield return new WaitForSeconds(0.01f);

            // The fill wraps from 1 back to 0, so the bar keeps cycling until LoadLevel is set.
            if (i >= 1)
            {
                i = 0;
            }
        }
        while (LoadLevel == false);
        SceneManager.LoadSceneAsync(Globals.LevelName);
    }
}
