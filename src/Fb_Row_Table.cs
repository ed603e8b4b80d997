/*
 * Clears or locks the paired row and column input fields of the table, reached through a static
 * instance set in Awake. Both arrays are walked by the same index, so ColumnInputFileds needs at
 * least as many entries as RowInputFileds.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class Fb_Row_Table : MonoBehaviour
{

    public static Fb_Row_Table Obj_fb_row_table;
    public TMP_InputField[] RowInputFileds, ColumnInputFileds;

    void Awake()
    {
        Obj_fb_row_table = this;
    }

    public void ResetRowTable()
    {
        for (byte i = 0; i < RowInputFileds.Length; i++)
        {
            // The flag is raised around each clear because setting text can fire value-changed
            // handlers. FB_Row_Input.OnValueChange returns early while the flag is set, so the
            // reset does not reach ROW_VALUE_CALCULATE.
            FB_GameManager.obj_fb_gamemanager.R_inputFieldIsProcess = true;
            RowInputFileds[i].GetComponent<TMP_InputField>().text = "";
            ColumnInputFileds[i].GetComponent<TMP_InputField>().text = "";
            FB_GameManager.obj_fb_gamemanager.R_inputFieldIsProcess = false;

        }
    }

    /// <summary>
    /// Passing true makes every field editable, and false locks them all.
    /// </summary>
    public void ResetHorizontalAndVerticalIP(bool b)
    {
        for (int i = 0; i < RowInputFileds.Length; i++)
        {
            RowInputFileds[i].interactable = b;
            ColumnInputFileds[i].interactable = b;
        }
    }
}
