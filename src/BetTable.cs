/*
 * Builds the bet-rate picker from this GameObject's children. Each child is named and labelled
 * from the matching Bet_Amount entry, the first child is switched on, and its amount becomes
 * GameManager4D.Rate. Picking another child parses the rate back from its name, recalculates
 * through the all-series or the table path, and refreshes the page-down rate.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Toggle = UnityEngine.UI.Toggle;

public class BetTable : MonoBehaviour
{
    GameObject parentObj;
    /// <summary>
    /// The last chosen rate, starting at 1; a click on the child whose name equals it is ignored.
    /// </summary>
    byte toggleCount, priviousToggleCount;
    void Start()
    {
        toggleCount = priviousToggleCount = 1;
        parentObj = this.gameObject;
        // Bet_Amount needs at least as many entries as there are children. Child 1 of each one
        // shows the label, e.g. "(Pt 5)" for an amount of 5.
        for (byte i = 0; i < parentObj.transform.childCount; i++)
        {
            parentObj.transform.GetChild(i).gameObject.name = GameManager4D.objgameManager4D.Bet_Amount[i].ToString();
            parentObj.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = "(Pt " + GameManager4D.objgameManager4D.Bet_Amount[i].ToString() + ")";
        }
        parentObj.transform.GetChild(0).GetComponent<Toggle>().isOn = true;
        GameManager4D.Rate = (int)GameManager4D.objgameManager4D.Bet_Amount[0];
        PageDown.objpageDown.AssingePageDwonRate();

       


    }
    public void ToggleOnGameObject(GameObject Ongameobject)
    {
        // Child names must parse as a byte (0–255), or byte.Parse throws.
        if (byte.Parse(Ongameobject.name) == priviousToggleCount)
            return;
        print("a");
        toggleCount = byte.Parse(Ongameobject.name);
        priviousToggleCount = toggleCount;
        GameManager4D.Rate = toggleCount;
        Debug.Log("Rate changed " + GameManager4D.Rate);

        if (AllSeries.ObjallSeries.IsAllSeriesOn)
        {
            GameManager4D.objgameManager4D.InsertValeFromAllSeriesOn();

        }
        else
            GameManager4D.objgameManager4D.CalculateTablevalue();
        PageDown.objpageDown.AssingePageDwonRate();
    }
}
