/*
 * Builds a result panel for a chosen date. Invoking ResultMethodCall, which is subscribed only
 * while enabled, shows the panel, clears the global day-wise results, fetches through KRDB and
 * builds rows under Prent. The Spot3 scene uses the three-series overload and every other scene
 * the single-list one, which picks a prefab and text layout by scene name. Closing, by button or
 * on disable, clears the day list, destroys the built rows and hides the panel.
 */
using KRLib;
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SPOTResultCretaed : MonoBehaviour
{
    public static SPOTResultCretaed _objResultCreted;
    public System.Action<DateTime> ResultMethodCall;
    public TMPro.TMP_Text HederDate;
    public GameObject ResultPrefab;
    public GameObject JokerResultObj;
    public GameObject Spot3Result;
    public GameObject Pic3result;
    public Transform Prent;
    public Button ClosedResultObject;
    public GameObject ResultPanel;
    private void Awake()
    {
        _objResultCreted = this;
    }
    void Start()
    {
        ClosedResultObject.onClick.AddListener(() =>
        {
            // The button's listener is added once in Start, so it is never registered twice.
            ResultClosedDestroy();
        });
    }
    private void OnEnable()
    {
        ResultMethodCall += GETRESULTDATA;
    }
    private void OnDisable()
    {
        ResultMethodCall -= GETRESULTDATA;
        // Disabling tears down any built rows, so the next open starts from an empty parent.
        ResultClosedDestroy();
    }
    public void GETRESULTDATA(System.DateTime D)
    {
        ResultPanel.SetActive(true);
        // The array and the day list are reset before the fetch, so both overloads show only this
        // request.
        Array.Clear(Globals.SPOTDigitDrawResultListDayWise,0, Globals.SPOTDigitDrawResultListDayWise.Length);
        Globals.DrawResultListDayWise.Clear();
        print(Globals.SelectedDateCalendare);
        // The scene name picks both the fetch call and the overload; the bool passed to the second
        // ShowResutlt only selects that overload.
        if(SceneManager.GetActiveScene().name == "Spot3")
        {
            KRDB.objKrdb.KRDBGetPic3Result(D,true,false);
            ShowResutlt(D,false);
        }
        else
        {
            KRDB.objKrdb.Get_Results(D, true);
            ShowResutlt(D);            
        }
        
    }
    private void ShowResutlt(DateTime _Date)
    {
        // Zero fetched results show a message and build no rows.
        if (Globals.DrawResultListDayWise.Count > 0)
        {
            // Result Table Header Date--------
            CultureInfo provider = new CultureInfo("en-US");
            // The en-US format keeps "/" as the separator whatever the device culture.
            HederDate.text = _Date.ToString("dd/MM/yyyy", provider.DateTimeFormat);
            // Numbers count down from the result total, e.g. with 12 results the first item built
            // is numbered 12 and the last 1.
            var ordeJoker = Globals.DrawResultListDayWise.Count;
            for (int j = 0; j < Globals.DrawResultListDayWise.Count; j++)
            {
                var CurrentScene = SceneManager.GetActiveScene();
                string SceneName = CurrentScene.name;
                // Two scenes use the joker prefab; every other scene uses ResultPrefab, with text
                // filled only for the scene names handled below.
                GameObject ResultItem = (SceneName == "SJoker" || SceneName == "12SORAT") ? Instantiate(JokerResultObj) : Instantiate(ResultPrefab);
                ResultItem.transform.SetParent(Prent, false);
                // Each new row moves to the top, so the last list entry ends up first on screen,
                // carrying the number 1.
                ResultItem.transform.SetAsFirstSibling();
                ResultItem.SetActive(true);
                // The first four characters are read as HHmm with a colon inserted, e.g. "2045"
                // becomes "20:45".
                string draw_Time = System.Text.Encoding.ASCII.GetString(Globals.DrawResultListDayWise[j].draw_time).Substring(0, 4).Insert(2, ":").Trim();

                if (SceneName == "SJoker" || SceneName == "12SORAT")
                {
                    // The first character of slno is passed on as the card key.
                    string Sidx = System.Text.Encoding.ASCII.GetString(Globals.DrawResultListDayWise[j].slno).Substring(0, 1);
                    string Tixt = System.Text.Encoding.ASCII.GetString(Globals.DrawResultListDayWise[j].slno).Substring(1, 3).Trim();                    
                    ResultItem.transform.GetChild(0).GetChild(0).GetComponent<TMPro.TMP_Text>().text = ordeJoker.ToString();
                    ResultItem.transform.GetChild(1).GetChild(0).GetComponent<TMPro.TMP_Text>().text = DateTimeExtentions.ConvertFromToTime(draw_Time, "HH:mm", "hh:mm tt");
                    // Remove(2) keeps slno's first two characters; their position in
                    // SetGameSeriesList modulo 4 selects the card variant, e.g. position 6 gives
                    // 2.
                    int IdejTxt = Globals.SetGameSeriesList.IndexOf(System.Text.Encoding.ASCII.GetString(Globals.DrawResultListDayWise[j].slno).Remove(2));
                    ResultItem.transform.GetChild(2).GetComponent<Image>().sprite = SJokerGameHolder._objSjoker.GetCardImage(Sidx, IdejTxt % 4);
                }
                if (SceneName == "DOUBLE_DIGIT" || SceneName == "SpotDDouble")
                {
                    int I = int.Parse(System.Text.Encoding.ASCII.GetString(Globals.DrawResultListDayWise[j].slno));
                    ResultItem.transform.GetChild(0).GetChild(0).GetComponent<TMPro.TMP_Text>().text = DateTimeExtentions.ConvertFromToTime(draw_Time, "HH:mm", "hh:mm tt");
                    // The tens digit picks the letter, e.g. slno "42" shows Table_IPArrayChar[4]
                    // followed by 42.
                    ResultItem.transform.GetChild(1).GetChild(0).GetComponent<TMPro.TMP_Text>().text =  GameController.Table_IPArrayChar[I / 10].ToString() +
                                                                                                        System.Text.Encoding.ASCII.GetString(Globals.DrawResultListDayWise[j].slno);
                }
                if (SceneName == "SPOTDOT")
                {
                    int I = int.Parse(System.Text.Encoding.ASCII.GetString(Globals.DrawResultListDayWise[j].slno));
                    ResultItem.transform.GetChild(0).GetChild(0).GetComponent<TMPro.TMP_Text>().text = DateTimeExtentions.ConvertFromToTime(draw_Time, "HH:mm", "hh:mm tt");
                    // The whole number picks the letter, e.g. slno "5" shows Table_IPArrayChar[5]
                    // followed by 5.
                    ResultItem.transform.GetChild(1).GetChild(0).GetComponent<TMPro.TMP_Text>().text = GameController.Table_IPArrayChar[I].ToString() + System.Text.Encoding.ASCII.GetString(Globals.DrawResultListDayWise[j].slno);
                }
                ordeJoker--;
            }            
        }
        else
        {
            MessageBox.Show("No Result Found!");
        }
    }
    private void ShowResutlt(DateTime _Date,bool b)
    {
       
        // Whether anything is shown depends only on the first series having a list.
        if (Globals.SPOTDigitDrawResultListDayWise[0].Pic3DrawResultList != null)
        {
            GameObject ResultItem = null;
            CultureInfo provider = new CultureInfo("en-US");
            HederDate.text = _Date.ToString("dd/MM/yyyy", provider.DateTimeFormat);
            for (int j = 0; j < Globals.SPOTDigitDrawResultListDayWise.Length; j++)
            {
                // Reverses the series' list in place, so its rows come out in the opposite order
                // to how it was stored.
                Globals.SPOTDigitDrawResultListDayWise[j].Pic3DrawResultList.Reverse();
                for (int a = 0; a < Globals.SPOTDigitDrawResultListDayWise[j].Pic3DrawResultList.Count; a++)
                {
                    
                    
                    
                        // Only the first series creates rows; series 1 and 2 write into the row at
                        // the same index through LotterBCDataAttched.
                        if (j == 0)
                        {
                            ResultItem = Instantiate(Spot3Result);
                            ResultItem.transform.SetParent(Prent, false);
                            ResultItem.SetActive(true);
                        }

                        string draw_Time = System.Text.Encoding.ASCII.GetString(Globals.SPOTDigitDrawResultListDayWise[j].Pic3DrawResultList[a].draw_time).Substring(0, 4).Insert(2, ":").Trim();
                        // Remove(0, 1) drops the first character of slno before it is shown.
                        string Number = System.Text.Encoding.ASCII.GetString(Globals.SPOTDigitDrawResultListDayWise[j].Pic3DrawResultList[a].slno).Remove(0,1);
                        // The third character of lt_code labels the series, and a blank there is
                        // shown as "A".
                        string LotterCode = System.Text.Encoding.ASCII.GetString(Globals.SPOTDigitDrawResultListDayWise[j].lt_code).Substring(2, 1);
                        LotterCode = LotterCode == " " ? "A" : LotterCode;

                        if (j == 0)
                        {
                            ResultItem.transform.GetChild(0).GetComponent<Image>().enabled = true;
                            ResultItem.transform.GetChild(0).GetChild(0).GetComponent<TMPro.TMP_Text>().text = draw_Time + " " + LotterCode + " " + Number;
                        }
                     if (j == 1)
                        {                            
                            LotterBCDataAttched(a, LotterCode, draw_Time, Number, j);

                        }
                    if (j == 2)
                    {
                        LotterBCDataAttched(a, LotterCode, draw_Time, Number, j);
                    }
                    // For series 1 and 2 ResultItem still holds the last row created by the first
                    // series, so that row is the one resized.
                    ResultItem.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(1178.5f, 78);


                }

            }
        }
        else
        {
            MessageBox.Show("No Result Found!");
        }
    }
    
    public void ResultClosedDestroy()
    {
        
        Globals.DrawResultListDayWise.Clear();
        // Destroy runs at the end of the frame, so childCount stays fixed during the loop and
        // every index stays valid.
        for (int i = 0; i < Prent.transform.childCount; i++)
        {
            Destroy(Prent.transform.GetChild(i).gameObject);
        }
        ResultPanel.SetActive(false);
    }
    /// <summary>
    /// i picks the column slot, 1 or 2, matching the series index; index addresses the row the
    /// first series built at that position.
    /// </summary>
    private void LotterBCDataAttched(int index, string LotterCode, string Dr, string Res,int i)
    {
        if (i == 1)
        {
            Prent.transform.GetChild(index).GetChild(1).GetComponent<Image>().enabled = true;
            Prent.transform.GetChild(index).GetChild(1).GetChild(0).GetComponent<TMPro.TMP_Text>().text = Dr + " " + LotterCode + " " + Res;
        }
        if (i == 2)
        {
          
            Prent.transform.GetChild(index).GetChild(2).GetComponent<Image>().enabled = true;
            Prent.transform.GetChild(index).GetChild(2).GetChild(0).GetComponent<TMPro.TMP_Text>().text = Dr + " " + LotterCode + " " + Res;
        }
    }
}
