/*
 * Limits its input field to three characters, so digit-only entries run from 0 to 999. On each
 * change it parses the text, clamps negatives to zero, and sends the value with this object's
 * sibling index to TableLottery.ACTION_INSERT_VERTICAL_BET.
 */
using UnityEngine;
using TMPro;

public class LotteryVerticalInput : MonoBehaviour
{
    public TMP_InputField _InputField;
    public int ChildIndex;
    public int value;
    private void Awake()
    {
        ChildIndex = transform.GetSiblingIndex();
        _InputField = GetComponent<TMP_InputField>();
        _InputField.characterLimit = 3;
        _InputField.onValueChanged.AddListener(delegate { onvaluechange(); });

    }

    public void onvaluechange()
    {
        int bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        value = (ushort)Mathf.Max(0, bet);
        TableLottery.ACTION_INSERT_VERTICAL_BET(ChildIndex, value);
    }
}
