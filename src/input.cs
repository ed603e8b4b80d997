/*
 * Ties one TMP_InputField to the bet table. On change, it recolours the field and reads a key from
 * its label and the typed amount. It runs family expansion when enabled, then routes the value to
 * the All Series, single-series or page-down insert in GameManager4D. Select and deselect only
 * recolour, and select also expands families.
 */
using Drarolia.Unity.Device;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using System.Net.NetworkInformation;
using Drarolia.Unity.Graphics;


public class input : MonoBehaviour
{
    
    private TMP_InputField _InputField;

    int Key;
    int value;


    void Awake()
    {

        _InputField = GetComponent<TMP_InputField>();

    }





    public void onvaluechange()
    {
        if (GameManager4D.objgameManager4D.isProcess) return;
        print("A");
        if (_InputField.text != "") _InputField.image.color = Colour.BetOn;
        else _InputField.image.color = Colour.BetHighlighted;
        // The key is the three characters of child 1's label starting at index 1, e.g. "x123"
        // gives 123; a shorter or non-numeric label throws.
        Key = ushort.Parse(gameObject.transform.GetChild(1).GetComponent<TMP_Text>().text.Substring(1, 3));
        // Empty text counts as 0. The ushort cast keeps the low 16 bits, so 70000 becomes 4464,
        // and non-numeric text throws in int.Parse.
        int m = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        value = (ushort)m;
        if (GameManager4D.objgameManager4D.family1) GameManager4D.objgameManager4D.GetFamily1Combinations(_InputField);
        if (GameManager4D.objgameManager4D.family2) GameManager4D.objgameManager4D.GetFamily2Combinations(_InputField);
        if (AllSeries.ObjallSeries.IsAllSeriesOn)
        {
            GameManager4D.objgameManager4D.InsertValeFromAllSeriesOn();
            return;
        }
        // Toggle 0 is non-interactable only after SingleSeriesDesable, so this takes single-series
        // insertion unless page-down has locked that strip.
        if (SingleSeriesToggle.objSingleSeriesToggle.SingleSeriestoogles[0].GetComponent<Toggle>().interactable)
        {
            GameManager4D.objgameManager4D.InsertTablevalueFromSinleSeries(Key, value);
        }
        else
        {
            GameManager4D.objgameManager4D.InsertTablevaluefromPagedwon(Key);
           
        }



    }

    public void onendedit()
    {

    }

    public void onselect()
    {
        if (_InputField.text != "") _InputField.image.color = Colour.BetOn;
        else _InputField.image.color = Colour.BetHighlighted;
        // The colour is set even while isProcess is on; only the family expansion is skipped.
        if (GameManager4D.objgameManager4D.isProcess) return;
        if (GameManager4D.objgameManager4D.family1) GameManager4D.objgameManager4D.GetFamily1Combinations(_InputField);
        if (GameManager4D.objgameManager4D.family2) GameManager4D.objgameManager4D.GetFamily2Combinations(_InputField);
    }


    public void ondeselect()
    {


        // While odd or even is set, the field keeps its current colour.
        if (GameManager4D.objgameManager4D.odd || GameManager4D.objgameManager4D.even) return;
        if (_InputField.text != "") _InputField.image.color = Colour.BetOn;
        else _InputField.image.color = Colour.BetOff;



    }

    public void InputtextColor()
    {
        if (GameManager4D.objgameManager4D.odd || GameManager4D.objgameManager4D.even) return;
        if (_InputField.text != "") _InputField.image.color = Colour.BetOn;
        else _InputField.image.color = Colour.BetOff;
    }
}
