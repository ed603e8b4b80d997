/*
 * Drives ten toggles that split the active thousand-number series into blocks of a hundred
 * numbers. The selected block is kept in GameManager4D.ActiveSingleSeriesIndx. UpdateSingleSeries
 * relabels every toggle from the active game series and reloads the table from either page-down or
 * single-series data. PageDown turns the strip off and on through SingleSeriesDesable and
 * SingleSeriesEnable. IsSingleSeriesProcess lets other code set a toggle without boolvalue acting
 * on it.
 */
using UnityEngine;
using UnityEngine.UI;
using Drarolia.Unity.Device;
using Drarolia.Unity.Graphics;

public class SingleSeriesToggle : MonoBehaviour
{
    public static SingleSeriesToggle objSingleSeriesToggle;
    public GameObject[] SingleSeriestoogles = new GameObject[10];

    public bool IsSingleSeriesProcess;

    void Awake()
    {
        objSingleSeriesToggle = this;
    }
    private void Start()
    {

        GameManager4D.ActiveSingleSeriesIndx = 0;
        SingleSeriestoogles[GameManager4D.ActiveSingleSeriesIndx].transform.GetChild(1).GetComponent<Text>().color = Colour.Ip_HiglightTextColor;




        SingleSeriestoogles[GameManager4D.ActiveSingleSeriesIndx].GetComponent<Toggle>().isOn = true;
    }

    /// <summary>
    /// Re-picking the active block, or an event raised while IsSingleSeriesProcess is set, does
    /// nothing. Otherwise the toggle's GameObject name must parse as a byte index into
    /// SingleSeriestoogles.
    /// </summary>
    public void boolvalue(GameObject objectname)
    {
        if (objectname.name == GameManager4D.ActiveSingleSeriesIndx.ToString()) return;
        if (IsSingleSeriesProcess) return;
        Debug.Log("NAME  " + objectname);
        GameManager4D.ActiveSingleSeriesIndx = byte.Parse(objectname.name);
        UpdateSingleSeries();
        SingleSeriestoogles[GameManager4D.ActiveSingleSeriesIndx].transform.GetChild(1).GetComponent<Text>().color = Colour.Ip_HiglightTextColor;


    }


    public void UpdateSingleSeries()
    {
        int i = 0;

        string lowerip = "";
        string upperip = "";
        i = 0;
        while (i < SingleSeriestoogles.Length)
        {
            // Each block covers 100 numbers inside the active series, padded to four digits; e.g.
            // series 3, block 4 gives 3400-3499.
            lowerip = (GameManager4D.ActiveGameSeriesIndx * 1000 + i * 100).ToString("0000");
            upperip = (GameManager4D.ActiveGameSeriesIndx * 1000 + i * 100 + 99).ToString("0000");
            SingleSeriestoogles[i].transform.GetChild(1).GetComponent<Text>().text = lowerip + "-" + upperip;
            i++;
        }


        // With page-down on, the table comes from page-down data. When GameNameIdentifierIndex is
        // 1, the selected block's inner image is also recoloured: BetOff here, its own COLOR entry
        // in the other branch.
        if (GameManager4D.objgameManager4D.PageDownIsOn)
        {

            if (GameManager4D.GameNameIdentifierIndex == 1) SingleSeriestoogles[GameManager4D.ActiveSingleSeriesIndx].transform.GetChild(0).GetChild(0).GetComponent<Image>().color = Colour.BetOff;
            GameManager4D.objgameManager4D.AssingTableValuefromPageDwon();
        }
        else
        {
            if (GameManager4D.GameNameIdentifierIndex == 1) SingleSeriestoogles[GameManager4D.ActiveSingleSeriesIndx].transform.GetChild(0).GetChild(0).GetComponent<Image>().color = Colour.COLOR[GameManager4D.ActiveSingleSeriesIndx];
            GameManager4D.objgameManager4D.AssingTableValuefromSingleSeries();
        }
        GameManager4D.FristIPBlink();

    }

    /// <summary>
    /// Allowing switch-off on the ToggleGroup is what lets the selected toggle go off with none
    /// left on. input.onvaluechange reads toggle 0's interactable flag to choose page-down over
    /// single-series insertion.
    /// </summary>
    public void SingleSeriesDesable()
    {
        byte j = 0;
        this.gameObject.GetComponent<ToggleGroup>().allowSwitchOff = true;


        SingleSeriestoogles[GameManager4D.ActiveSingleSeriesIndx].GetComponent<Toggle>().isOn = false;

        SingleSeriestoogles[GameManager4D.ActiveSingleSeriesIndx].transform.GetChild(1).GetComponent<Text>().color = Colour.Ip_NormalTextColor;
        j = 0;
        while (j < SingleSeriestoogles.Length)
        {
            SingleSeriestoogles[j].GetComponent<Toggle>().interactable = false;
            SingleSeriestoogles[j].GetComponent<Image>().enabled = false;
            j++;
        }

    }

    /// <summary>
    /// Puts the group back to requiring one toggle on and restores interactability. It always moves
    /// the selection to block 0 and highlights it, whatever block was active before.
    /// </summary>
    public void SingleSeriesEnable()
    {

        byte j = 0;
        this.gameObject.GetComponent<ToggleGroup>().allowSwitchOff = false;
        j = 0;
        while (j < SingleSeriestoogles.Length)
        {
            SingleSeriestoogles[j].GetComponent<Toggle>().interactable = true;
            j++;
        }
        GameManager4D.ActiveSingleSeriesIndx = 0;
        print("Single Series " + GameManager4D.ActiveSingleSeriesIndx + " Game Series " + GameManager4D.ActiveGameSeriesIndx);

        SingleSeriestoogles[GameManager4D.ActiveSingleSeriesIndx].GetComponent<Toggle>().isOn = true;

        if(GameManager4D.GameNameIdentifierIndex == 1) SingleSeriestoogles[GameManager4D.ActiveSingleSeriesIndx].transform.GetChild(0).GetChild(0).GetComponent<Image>().color = Colour.COLOR[GameManager4D.ActiveSingleSeriesIndx];
        SingleSeriestoogles[GameManager4D.ActiveSingleSeriesIndx].transform.GetChild(1).GetComponent<Text>().color = Colour.Ip_HiglightTextColor;

        print(" EE    Single Series " + GameManager4D.ActiveSingleSeriesIndx + " Game Series " + GameManager4D.ActiveGameSeriesIndx);



    }


}
