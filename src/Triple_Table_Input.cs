/*
 * Forwards a bet typed into one grid field to ADD_BET_BY_INPUTFIELD, unless Triple_Table is
 * filling the grid and has set _inputFieldIsProcess.
 */
using TMPro;
using UnityEngine;

public class Triple_Table_Input : MonoBehaviour
{
    TMP_InputField _InputField;

    public int bet;
    public int Number;
    public int objname;

    bool Isprocess = false;
    void Start()
    {
        _InputField = GetComponent<TMP_InputField>();
    }	
    public void OnValueChange()
    {
        if (Triple_GameManger.obj_Triple_gamemanager._inputFieldIsProcess)
            return;
        

        Number = int.Parse(_InputField.placeholder.GetComponent<TMP_Text>().text);
        // An empty field counts as a bet of 0; the field index comes from the object's name and
        // the number comes from its placeholder text.
        bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        objname = int.Parse(this.gameObject.name);
         print(objname.ToString()  +"   " +  bet.ToString());
        Triple_GameManger.obj_Triple_gamemanager.ADD_BET_BY_INPUTFIELD(objname,Number, bet);

    }
}
