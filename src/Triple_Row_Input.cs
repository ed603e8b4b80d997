/*
 * Row entry field. Unless a reset has raised R_inputFieldIsProcess, each edit parses its text
 * (empty counts as 0) and passes that value to ROW_VALUE_CALCULATE, together with this
 * GameObject's name, which must be an integer.
 */
using UnityEngine;
using TMPro;

public class Triple_Row_Input : MonoBehaviour
{
    private TMP_InputField _InputField;

    private int bet;
    private int Number;
    private int objname;
    bool Isprocess;
    void Start()
    {
        _InputField = this.GetComponent<TMP_InputField>();
    }

    public void OnValueChange()
    {
        if (Triple_GameManger.obj_Triple_gamemanager.R_inputFieldIsProcess) return;
        Debug.Log(_InputField.placeholder.GetComponent<TMP_Text>().text);

        bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        objname = int.Parse(this.gameObject.name);
        Triple_GameManger.obj_Triple_gamemanager.ROW_VALUE_CALCULATE(objname, bet);
    }
}
