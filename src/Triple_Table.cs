/*
 * Fills the shared grid of TMP input fields with labels and stored bets for one series of the
 * active table, and can also clear the grid. Writes are wrapped in _inputFieldIsProcess so
 * Triple_Table_Input ignores them, and each load ends with a call to CALCULATION on the game
 * manager.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Triple_Table : MonoBehaviour
{
    public  TMP_InputField[]    Table_IPs;

    public   static  Triple_Table obj_Triple_table;
    void Awake()
    {
        obj_Triple_table = this;
    }
    public void TableValueChage(byte Index)
    {

        int Count = 0;
        // Labels count up from Index*100, so Index 3 labels the fields 300, 301 and so on.
        int a = Index * 100;
        Triple_GameManger.obj_Triple_gamemanager._inputFieldIsProcess = true;
        Triple_RowTable.Obj_Triple_row_table.ResetRowTable();
        Triple_RowTable.Obj_Triple_row_table.ResetRowTable();
        // The first flag that is on picks the table, in the order straight, box, FP, BP, SP; with
        // no flag on, the fields keep their content.
        if (Triple_GameManger.obj_Triple_gamemanager.IsStraightTableOn)
        {   
            for (Count = 0; Count < Table_IPs.Length; Count++)
            {
                Table_IPs[Count].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = ((a) + Count).ToString("000");
                // A stored 0 appears as an empty field rather than "0".
                Table_IPs[Count].GetComponent<TMP_InputField>().text = Triple_GameManger.STRAIGHT_TABLE[Index,Count] == 0 ? "" : Triple_GameManger.STRAIGHT_TABLE[Index, Count].ToString();
            }
        }
        else
        {
            if (Triple_GameManger.obj_Triple_gamemanager.IsBoxTableOn)
            {   Debug.Log("Enter Box");
                for (Count = 0; Count < Table_IPs.Length; Count++)
                {
                    Table_IPs[Count].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (a + Count).ToString("000");
                    Table_IPs[Count].GetComponent<TMP_InputField>().text = Triple_GameManger.BOX_TABLE[Index,Count] == 0 ? "" : Triple_GameManger.BOX_TABLE[Index, Count].ToString();
                }
            }
            else
            {
                if (Triple_GameManger.obj_Triple_gamemanager.IsFPOn)
                {   Debug.Log("Enter FP");
                    for (Count = 0; Count < Table_IPs.Length; Count++)
                    {
                        // FP, BP and SP read one-dimensional tables indexed only by field, so
                        // their values do not change with Index; only the labels do. In these
                        // formats '*' is a literal and '0' a digit, so Index 0, field 7 shows
                        // "07*" here, "*07" for BP and "0*7" for SP.
                        Table_IPs[Count].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (a + Count).ToString("00*");
                        Table_IPs[Count].GetComponent<TMP_InputField>().text = Triple_GameManger.FPTABLE[Count] == 0 ? "" : Triple_GameManger.FPTABLE[Count].ToString();
                    }
                }
                else
                {
                    if (Triple_GameManger.obj_Triple_gamemanager.IsBPOn)
                    {   Debug.Log("Enter BP");
                        for (Count = 0; Count < Table_IPs.Length; Count++)
                        {
                            Table_IPs[Count].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (a + Count).ToString("*00");
                            Table_IPs[Count].GetComponent<TMP_InputField>().text = Triple_GameManger.BPTABLE[Count] == 0 ? "" : Triple_GameManger.BPTABLE[Count].ToString();
                        }
                    }
                    else
                    {
                        if (Triple_GameManger.obj_Triple_gamemanager.IsSPOn)
                        {   Debug.Log("Enter Sp");
                            for (Count = 0; Count < Table_IPs.Length; Count++)
                            {
                                Table_IPs[Count].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (a + Count).ToString("0*0");
                                Table_IPs[Count].GetComponent<TMP_InputField>().text =Triple_GameManger.SPTABLE[Count] == 0 ? "" : Triple_GameManger.SPTABLE[Count].ToString();
                            }
                        }
                    }
                }
            }
        }
        Triple_GameManger.obj_Triple_gamemanager._inputFieldIsProcess = false;
        Triple_GameManger.obj_Triple_gamemanager.CALCULATION();
    }

    /// <summary>
    /// Returns true as soon as any field has text, and false when every field is empty.
    /// </summary>
    public bool CheckTableValuesISEmptyorNot()
    {
        for (int i = 0; i < Table_IPs.Length; i++)
        {
            if (Table_IPs[i].text != "")
            {
                return true;
            }
        }
        return false;
    }

    public void TableEmpty()
    {
        // Set so that clearing the fields does not pass bets to ADD_BET_BY_INPUTFIELD through
        // Triple_Table_Input.
        Triple_GameManger.obj_Triple_gamemanager._inputFieldIsProcess = true;
        for (int i = 0; i < Table_IPs.Length; i++)
        {
            if (Table_IPs[i].text != "")
            {
                Table_IPs[i].text = "";
            }
        }
        Triple_GameManger.obj_Triple_gamemanager._inputFieldIsProcess = false;
    }


}
