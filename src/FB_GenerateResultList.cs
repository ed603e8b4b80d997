/*
 * Lists the draw results for the date shown in m_DateText, with the newest entry at the top.
 * GetRestult parses the date and shows a waiting message. One second later, ResultInistate clears
 * the old rows, asks KRDB for that day's results and adds one row per entry of
 * Globals.DrawResultListDayWise. Nothing happens in the FOUR_DIGIT scene.
 */
using Drarolia;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
public class FB_GenerateResultList : MonoBehaviour
{
    public GameObject Content;
    public GameObject PRefab;
    public TMP_Text m_DateText;
    public static FB_GenerateResultList obj_GenerateResult;
    string d1;
    DateTime oDate;
    public float Timer;
  
    void Awake()
    {
        obj_GenerateResult = this;
    }
    public void GetRestult()
    {
        if(SceneManager.GetActiveScene().name == "FOUR_DIGIT")
            return;

        d1 = m_DateText.text;
        // Throws FormatException if the label text is not a date the current culture can parse.
        oDate = Convert.ToDateTime(d1);

        StartCoroutine(StartResult());
    }
    public IEnumerator StartResult()
    {
        MessageBox.Show("waiting");
        yield return new WaitForSeconds(1);
        ResultInistate();
    }
    public void ResultInistate()
    {

        // The list is cleared before the call, so the count check below sees only what Get_Results
        // added for this date.
        Globals.DrawResultListDayWise.Clear();
        foreach (Transform child in Content.transform)
        {
            // The template PRefab is itself a child of Content and must survive the clear.
            if (child.gameObject != PRefab)
                Destroy(child.gameObject);
        }
        KRDB.objKrdb.Get_Results(oDate.Date, false);

        if (Globals.DrawResultListDayWise.Count <= 0)
        {
            MessageBox.Show("No Result Found");
            return;
        }

        for (int i = 0; i < Globals.DrawResultListDayWise.Count; i++)
        {

            GameObject childprefab = GameObject.Instantiate(PRefab);
            childprefab.transform.SetParent(Content.transform, false);
            // Each new row goes to the top, so the list ends up in reverse order of
            // DrawResultListDayWise.
            childprefab.transform.SetAsFirstSibling();
            childprefab.SetActive(true);
            // Takes the first four ASCII characters of draw_time and puts a colon after two, e.g.
            // "1430" becomes "14:30".
            childprefab.transform.GetChild(1).GetComponent<TMP_Text>().text = System.Text.Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].draw_time).Substring(0, 4).Insert(2, ":").Trim();
            // Takes characters 1 to 3 of the trimmed slno, so "A0457" shows as "045".
            childprefab.transform.GetChild(0).GetComponent<TMP_Text>().text = System.Text.Encoding.ASCII.GetString(Globals.DrawResultListDayWise[i].slno).Trim().Substring(1, 3);
        }
    }
}
