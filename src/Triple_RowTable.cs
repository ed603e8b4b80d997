/*
 * Holds the row input fields that COLUM_VALUE_CALCULATE reads and registers itself in Awake. On
 * reset it clears them with R_inputFieldIsProcess raised, so change handlers skip the grid.
 */
using UnityEngine;
using TMPro;

public class Triple_RowTable : MonoBehaviour
{
    public static Triple_RowTable Obj_Triple_row_table;
    public TMP_InputField[] RowInputFileds;

    void Awake()
    {
        Obj_Triple_row_table = this;
    }

    public void ResetRowTable()
    {
        for (byte i = 0; i < RowInputFileds.Length; i++)
        {
            Triple_GameManger.obj_Triple_gamemanager.R_inputFieldIsProcess = true;
            RowInputFileds[i].GetComponent<TMP_InputField>().text = "";
            Triple_GameManger.obj_Triple_gamemanager.R_inputFieldIsProcess = false;
        }

    }
}
