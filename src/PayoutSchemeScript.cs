/*
 * Fills a payout table with the single, double and triple payout values from Globals each time the
 * object is enabled, so reopening it shows the current values. When the current game's first
 * lt_type is 80 it also fills four multiple columns per bet type. Otherwise those texts keep
 * whatever they held before.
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

public class PayoutSchemeScript : MonoBehaviour
{
    public GameObject Single;
    public GameObject Double;
    public GameObject Triple;

    public GameObject s1x;
    public GameObject s2x;
    public GameObject s3x;
    public GameObject s4x;
    public GameObject d1x;
    public GameObject d2x;
    public GameObject d3x;
    public GameObject d4x;
    public GameObject t1x;
    public GameObject t2x;
    public GameObject t3x;
    public GameObject t4x;

    void OnEnable()
    {
        Single.GetComponent<Text>().text = Globals.TSinglePay.ToString();
        Double.GetComponent<Text>().text = Globals.TDoublePay.ToString();
        Triple.GetComponent<Text>().text = Globals.TTriplePay.ToString();

        // Type 80 is the same case in which the history detail reads a multiplier from the result
        // string, and these columns show each payout times 1 to 4. With TSinglePay 9 they read 9,
        // 18, 27 and 36.
        if(Globals.GameList[Globals.CurrentGameNumber].lt_type[0]==80)
        {
            s1x.GetComponent<Text>().text = (Globals.TSinglePay * 1).ToString();
            s2x.GetComponent<Text>().text = (Globals.TSinglePay * 2).ToString();
            s3x.GetComponent<Text>().text = (Globals.TSinglePay * 3).ToString();
            s4x.GetComponent<Text>().text = (Globals.TSinglePay * 4).ToString();

            d1x.GetComponent<Text>().text = (Globals.TDoublePay * 1).ToString();
            d2x.GetComponent<Text>().text = (Globals.TDoublePay * 2).ToString();
            d3x.GetComponent<Text>().text = (Globals.TDoublePay * 3).ToString();
            d4x.GetComponent<Text>().text = (Globals.TDoublePay * 4).ToString();

            t1x.GetComponent<Text>().text = (Globals.TTriplePay * 1).ToString();
            t2x.GetComponent<Text>().text = (Globals.TTriplePay *2).ToString();
            t3x.GetComponent<Text>().text = (Globals.TTriplePay * 3).ToString();
            t4x.GetComponent<Text>().text =(Globals.TTriplePay * 4).ToString();
        }

    }
}
