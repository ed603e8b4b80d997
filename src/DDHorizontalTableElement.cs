/*
 * Turns one horizontal table input into a bet report: the GameObject's name gives the table
 * number, and each edit sends that number with the typed amount to
 * DDTable.OnHorizontalTableElementCall. An entry of zero is cleared rather than sent.
 */
using UnityEngine;
using TMPro;
using Drarolia.DutchDerby;
using static Drarolia.DutchDerby.DDTable;

public class DDHorizontalTableElement : MonoBehaviour
{
    [SerializeField]
    int TableNumber;
    [SerializeField]
    int TableBet;
    [SerializeField]
    TMP_InputField TMP_InputField;

    void Start()
    {
        TMP_InputField = GetComponent<TMP_InputField>();
        // The object's name has to be an integer string, or int.Parse throws here.
        TableNumber = int.Parse(this.gameObject.name);
        TMP_InputField.onValueChanged.AddListener((string a) => ValueChanged());
    }

    public void ValueChanged()
    {
        // Edits made while DDTable is processing the table are ignored, so programmatic refills
        // are not sent back as bets.
        if (TableUnderProcessing)
            return;

        if (TMP_InputField.text != "" && CheckInputfieldHavingNoZero(TMP_InputField.text))
            return;
        // Empty text counts as a bet of 0, so "25" sends (TableNumber, 25) and clearing the field
        // sends (TableNumber, 0).
        TableBet = TMP_InputField.text != "" ? int.Parse(TMP_InputField.text) : 0;
        DDTable.OnHorizontalTableElementCall.Invoke(TableNumber, TableBet);
    }

    private bool CheckInputfieldHavingNoZero(string inputString)
    {
        bool isZero = false;
        // Parses the field's own text, so "0" and "00" both count as zero and are wiped.
        if (int.Parse(TMP_InputField.text) == 0)
        {
            TMP_InputField.text = "";
            isZero = true;
        }
        return isZero;
    }
}
