/*
 * Builds a pop-up listing the bets of one past transaction. OpenHistoryDetails creates the pop-up
 * under the Canvas History object and labels it. It then finds the first entry in
 * Globals.listHistory whose trans_id equals TransactionID and adds one row per bet group, showing
 * the numbers and 'stake : stake × payout'. A group wins when one of its numbers equals the part
 * of the result its bet type covers, and winning rows are coloured red. With boolWinTrans set only
 * winning rows are added; otherwise every row is.
 */
using System;
using System.Numerics;
using Drarolia;
using DG.Tweening;
using System.Net.Security;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;

public class TripleHistoryDetailScript : MonoBehaviour
{
    public int TransactionID;
    public bool boolWinTrans;
    public GameObject objHistoryPopUp;
    public GameObject objHistoryPopUpElement;
    /// <summary>
    /// Shared across the j and k loops: once set, later numbers of the same group are not tested,
    /// and it is reset after each group's row.
    /// </summary>
    bool numberExists = false;
    public void OpenHistoryDetails()
    {
        float m_betPayout = 0;
        numberExists = false;
        GameObject History = Instantiate(objHistoryPopUp);
        History.transform.SetParent(GameObject.Find("Canvas History").transform, false);
        // Game indexes 1 and 3 use the 'POINTS' wording; every other index uses 'TOTAL'.
        if (Globals.m_gameIndex == 1||Globals.m_gameIndex==3)
        {
            History.transform.GetChild(0).transform.GetChild(3).GetChild(0).GetComponent<Text>().text = (boolWinTrans ? "WIN POINTS" : "BET POINTS"); 

        }
        else
        {
            History.transform.GetChild(0).transform.GetChild(3).GetChild(0).GetComponent<Text>().text = (boolWinTrans ? "TOTAL WIN" : "TOTAL BET");

        }
        History.transform.GetChild(0).transform.GetChild(3).GetChild(1).GetComponent<Text>().text = TransactionID.ToString();

        string colour;
        int number, last2, last3;
        int Multi = 1;
        for (int i = 0; i < Globals.listHistory.Count; i++)
        {
            // The first three characters of the result are parsed for every entry before the id
            // comparison, so each entry's result must start with three digits. For a result
            // beginning '472', last3 is 472, last2 is 72 and number becomes 2.
            number = System.Convert.ToInt32((Globals.listHistory[i].result).Substring(0, 3));
            last3 = number % 1000;
            last2 = number % 100;
            number = number % 10;

            if (System.Convert.ToInt32(Globals.listHistory[i].trans_id) == TransactionID)
            {
                if (Globals.GameList[Globals.CurrentGameNumber].lt_type[0] == 80)
                {
                    // The multiplier is the single digit at position 5 of the result; for other
                    // game types it stays 1.
                    Multi = System.Convert.ToInt32((Globals.listHistory[i].result).Substring(5, 1));
                }

                // A zero in tupple ends the list of bet groups. A value of 1, 2 or 3 picks which
                // result part the group's numbers are compared with.
                for (int j = 0; Globals.listHistory[i].tupple[j] != 0; j++)
                {
                    colour = "";

                    for (int k = 0; k < Globals.listHistory[i].nballs.GetLength(1); k++)
                    {

                        if (numberExists == false)
                        {
                            switch (Globals.listHistory[i].tupple[j])
                            {
                                case 1:
                                    if (Globals.listHistory[i].nballs[j, k] == number)
                                    {

                                        m_betPayout = Globals.TSinglePay * Multi;
                                        numberExists = true;
                                    }
                                    break;

                                case 2:
                                    if (Globals.listHistory[i].nballs[j, k] == last2)
                                    {
                                        m_betPayout = Globals.TDoublePay * Multi;
                                        numberExists = true;
                                    }
                                    break;

                                case 3:
                                    if (Globals.listHistory[i].nballs[j, k] == last3)
                                    {
                                        m_betPayout = Globals.TTriplePay * Multi;
                                        numberExists = true;
                                    }
                                    break;
                            }
                            
                        }
                        // Entries of -1 are left out, so the displayed number joins the group's
                        // other entries: 4, 7, 2 gives '472'.
                        if (Globals.listHistory[i].nballs[j, k] != -1)
                        {
                            colour += Globals.listHistory[i].nballs[j, k];
                        }

                    }
                    // Triple numbers are padded to three digits and double numbers to two, so '7'
                    // shows as '007' for a triple and '07' for a double.
                    if (Globals.listHistory[i].tupple[j] == 3)
                    {
                        if (Convert.ToInt32(colour) < 10)
                        {
                            colour = "00" + colour;
                        }
                        else if (Convert.ToInt32(colour) >= 10 && Convert.ToInt32(colour) < 100)
                        {
                            colour = "0" + colour;
                        }
                    }
                    else if (Globals.listHistory[i].tupple[j] == 2)
                    {
                        if (Convert.ToInt32(colour) < 10)
                        {
                            colour = "0" + colour;
                        }
                    }
                    if (boolWinTrans == true)
                    {
                        if (numberExists == true)
                        {
                            GameObject a = Instantiate(objHistoryPopUpElement);
                            a.transform.SetParent(History.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).transform, false);
                            a.transform.GetChild(0).GetComponentInChildren<Text>().text = colour;
                            // The payout is the matched type's pay times Multi, or 0 when the
                            // group did not win. A stake of 5 on a winning single with TSinglePay
                            // 9 and Multi 2 shows '5 : 90'.
                            a.transform.GetChild(1).GetComponentInChildren<Text>().text = (Globals.listHistory[i].nbet[j]) + " : " + ((Globals.listHistory[i].nbet[j]) * (m_betPayout));
                            a.transform.GetComponent<Image>().color = Color.red;
                        }
                    }
                    else
                    {

                        GameObject a = Instantiate(objHistoryPopUpElement);
                        a.transform.SetParent(History.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).transform, false);
                        a.transform.GetChild(0).GetComponentInChildren<Text>().text = colour;
                        a.transform.GetChild(1).GetComponentInChildren<Text>().text = (Globals.listHistory[i].nbet[j]) + " : " + ((Globals.listHistory[i].nbet[j]) * (m_betPayout));
                        if (numberExists == true)
                        {
                            a.transform.GetComponent<Image>().color = Color.red;
                        }
                    }
                    // Reset so the next group is matched and priced on its own.
                    numberExists = false;
                    m_betPayout = 0;
                }
                // Only the first matching transaction is shown.
                return;
            }
        }
    }
}
