/*
 * Parses the attached input field's text as an integer whenever it changes, clamps negatives to
 * zero, and passes the result with this object's sibling index to
 * TableLottery.ACTION_INSERT_HORIZONTAL_BET.
 */
using UnityEngine;
using TMPro;

public class LotteryHorizontalInput : MonoBehaviour
{
    public TMP_InputField _InputField;
    public int ChildIndex;
    public int value;
    private void Awake()
    {
       ChildIndex  =  transform.GetSiblingIndex();
        _InputField = GetComponent<TMP_InputField>();
        _InputField.onValueChanged.AddListener(delegate { onvaluechange(); });



    }

    public void onvaluechange()
    {
        int bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        value = (ushort)Mathf.Max(0, bet);
        TableLottery.ACTION_INSERT_HORIZONTAL_BET(ChildIndex, value);
    }
}
