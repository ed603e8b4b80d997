/*
 * Forwards edits in a TMP input field to DDTable.OnVerticalTableElementCall, passing the table
 * number parsed from the GameObject's name and the entered bet. Edits made while
 * DDTable.TableUnderProcessing is set are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Drarolia.DutchDerby;


public class DDVerticalTableElement : MonoBehaviour
{
    [SerializeField] int TableNumber;
    [SerializeField] int TableBet;
    [SerializeField] TMP_InputField TMP_InputField;

    void Start()
    {
        TMP_InputField = GetComponent<TMP_InputField>();
        TableNumber = int.Parse(gameObject.name);
        TMP_InputField.onValueChanged.AddListener((string a) => { ValueChanged(); });
    }

    public void ValueChanged()
    {
        if (DDTable.TableUnderProcessing)
            return;
        // Text that parses to zero, such as "00", is cleared and not reported; an empty field
        // reports a bet of 0.
        if (TMP_InputField.text != "" && CheckInputfieldHavingNoZero(TMP_InputField.text))
        {
            return;
        }
        TableBet = TMP_InputField.text != "" ? int.Parse(TMP_InputField.text) : 0;
        DDTable.OnVerticalTableElementCall.Invoke(TableNumber, TableBet);
    }

    /// <summary>
    /// Parses the field's current text, not inputString; text that is not numeric makes int.Parse
    /// throw.
    /// </summary>
    bool CheckInputfieldHavingNoZero(string inputString)
    {
        bool IsObsurd = false;
        if (int.Parse(TMP_InputField.text) == 0)
        {
            TMP_InputField.text = "";
            IsObsurd = true;
        }
        return IsObsurd;
    }
}
