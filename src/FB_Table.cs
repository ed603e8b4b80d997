/*
 * Drives the grid of bet input fields for the football table: it refills them from the game
 * manager's tables when a tab changes, clears them, applies lucky picks, and copies one stake
 * across a family of cells. A static instance set in Awake lets the per-field scripts and the game
 * manager reach it, and the static family flags tell those scripts which family mode is on.
 * TableValueChage, TableEmpty, ActivateFimily2 and the two family setters raise the game manager's
 * _inputFieldIsProcess flag while they work, so FB_Table_Input.OnValueChange skips its bet logic
 * for text written from code. A tab refresh resets the row table first and runs CALCULATION last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

//singleton class as FootBall Table Holder
public class FB_Table : MonoBehaviour
{
    /// <summary>
    /// Fields in grid order. A field's index is also its cell position in the tables, the
    /// lucky-pick list and the family lists, so this order must match them.
    /// </summary>
    public TMP_InputField[] Table_IPs;                                  //Inputfeilds Table
    /// <summary>
    /// Holds whichever instance ran Awake last. FB_Table_Input reaches the table through it.
    /// </summary>
    public static FB_Table obj_fb_table;
    /// <summary>
    /// The toggle handlers never leave both flags true, because turning one on clears the other.
    /// FB_Table_Input and FB_TableElementValidation read these flags.
    /// </summary>
    public static bool Isfamily1;
    public static bool Isfamily2;
    #region UnityMethods
    private void Awake()
    {
        //singleton global instance assingnment and intialization
        obj_fb_table = this;
    }

    /// <summary>
    /// Static values outlive a scene reload, so both family flags are cleared before the first
    /// field gets focus.
    /// </summary>
    void Start()
    {
        Isfamily1 = false;
        Isfamily2 = false;
        FristIPBlink();
    }
    void OnEnable()
    {
        // The handler is added in OnEnable and removed in OnDisable, so a disabled table receives
        // no lucky picks.
        Globals.GetLuckyPick += SetLuckyPick;
    }
    void OnDisable()
    {
        Globals.GetLuckyPick -= SetLuckyPick;
    }
    #endregion

    #region TableValue Methods
    /// <summary>
    /// Based On the Spaecific Tab the playing table values are modified With respective Values
    /// </summary>
    /// <param name="Index"></param>
    public void TableValueChage(byte Index)
    {
        int i = 0;
        // First label number of the page. Tab 3 gives 300, so the field at index 7 is labelled
        // with 307.
        int n = Index * 100;  //Rownumber*100 + 01+1 --> +1 With loop 
        // Raised so the field handlers ignore the text written below and do not post the bets
        // again.
        FB_GameManager.obj_fb_gamemanager._inputFieldIsProcess = true;
        Fb_Row_Table.Obj_fb_row_table.ResetRowTable();

        // Only the first mode flag that is on, in this order, is applied. If no flag is on, the
        // fields keep their text and only the calculation at the end runs.
        if (FB_GameManager.obj_fb_gamemanager.IsStraightTableOn)   //straight table [10X100] for fucntionality 
        {
            for (i = 0; i < Table_IPs.Length; i++)
            {
                // "000" pads to three digits, so tab 0 with index 5 gives "005".
                Table_IPs[i].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (n + i).ToString("000");
                // The tab's row of the two-dimensional table is read. A zero stake shows as an
                // empty field with BetOff, and any other stake shows its value with BetOn.
                Table_IPs[i].GetComponent<TMP_InputField>().text = FB_GameManager.STRAIGHT_TABLE[Index, i] == 0 ? "" :
                    FB_GameManager.STRAIGHT_TABLE[Index, i].ToString();
                Table_IPs[i].GetComponent<Image>().color = FB_GameManager.STRAIGHT_TABLE[Index, i] == 0 ? Drarolia.Unity.Graphics.Colour.BetOff :
                    Drarolia.Unity.Graphics.Colour.BetOn;
            }
        }

        else if (FB_GameManager.obj_fb_gamemanager.IsBoxTableOn)               //Box Table Array
        {
            Debug.Log("Enter Box");
            for (i = 0; i < Table_IPs.Length; i++)
            {
                Table_IPs[i].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (n + i).ToString("000");
                Table_IPs[i].GetComponent<TMP_InputField>().text = FB_GameManager.BOX_TABLE[Index, i] == 0 ? "" :
                    FB_GameManager.BOX_TABLE[Index, i].ToString();
                Table_IPs[i].GetComponent<Image>().color = FB_GameManager.BOX_TABLE[Index, i] == 0 ? Drarolia.Unity.Graphics.Colour.BetOff :
                    Drarolia.Unity.Graphics.Colour.BetOn;
            }

        }

        else if (FB_GameManager.obj_fb_gamemanager.IsFPOn)                      //FPTable with 00* pattern
        {
            Debug.Log("Enter FP");
            for (i = 0; i < Table_IPs.Length; i++)
            {
                // In a custom format, 0 is a digit placeholder and * is copied as it stands, so 7
                // gives "07*". The FP, BP and SP tables are one-dimensional and indexed by cell
                // only, so every tab shows the same stakes.
                Table_IPs[i].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (n + i).ToString("00*");
                Table_IPs[i].GetComponent<TMP_InputField>().text = FB_GameManager.FPTABLE[i] == 0 ? "" : FB_GameManager.FPTABLE[i].ToString();
                Table_IPs[i].GetComponent<Image>().color = FB_GameManager.FPTABLE[i] == 0 ? Drarolia.Unity.Graphics.Colour.BetOff :
                    Drarolia.Unity.Graphics.Colour.BetOn;
            }
        }
        else if (FB_GameManager.obj_fb_gamemanager.IsBPOn)                      //BP Table with *00 Pattern
        {
            Debug.Log("Enter BP");
            for (i = 0; i < Table_IPs.Length; i++)
            {
                // With 7 the label reads "*07".
                Table_IPs[i].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (n + i).ToString("*00");
                Table_IPs[i].GetComponent<TMP_InputField>().text = FB_GameManager.BPTABLE[i] == 0 ? "" : FB_GameManager.BPTABLE[i].ToString();
                Table_IPs[i].GetComponent<Image>().color = FB_GameManager.BPTABLE[i] == 0 ? Drarolia.Unity.Graphics.Colour.BetOff :
                    Drarolia.Unity.Graphics.Colour.BetOn;
            }
        }
        else if (FB_GameManager.obj_fb_gamemanager.IsSPOn)
        {
            Debug.Log("Enter Sp");
            for (i = 0; i < Table_IPs.Length; i++)
            {
                // 17 gives "1*7" and 7 gives "0*7".
                Table_IPs[i].transform.GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = (n + i).ToString("0*0");
                Table_IPs[i].GetComponent<TMP_InputField>().text = FB_GameManager.SPTABLE[i] == 0 ? "" : FB_GameManager.SPTABLE[i].ToString();
                Table_IPs[i].GetComponent<Image>().color = FB_GameManager.SPTABLE[i] == 0 ? Drarolia.Unity.Graphics.Colour.BetOff :
                    Drarolia.Unity.Graphics.Colour.BetOn;
            }
        }

        // Lowered before CALCULATION so that later user edits post bets again.
        FB_GameManager.obj_fb_gamemanager._inputFieldIsProcess = false;
        FB_GameManager.obj_fb_gamemanager.CALCULATION();

    }
    /// <summary>
    /// Verify the Table are modified or not
    /// </summary>
    /// <returns></returns>
    public bool CheckTableValuesISEmptyorNot()
    {
        // Returns true at the first field that holds text, and false when every field is empty or
        // the array has no fields.
        for (int i = 0; i < Table_IPs.Length; i++)
        {
            if (Table_IPs[i].text != "")
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Each entry in bets is used directly as an index into Table_IPs, and every picked field gets
    /// the same amount. Fields not in the list keep their text. The process flag is not raised
    /// here, so each write reaches the fields' onValueChanged listeners.
    /// </summary>
    public void SetLuckyPick(List<int> bets, int Amt)
    {
        for (int i = 0; i < bets.Count; i++)
        {
            print(bets[i].ToString() + "  " + Amt.ToString());
            Table_IPs[bets[i]].text = Amt.ToString();
        }
    }



    public void TableEmpty()
    {
        // Raised so that clearing the fields posts no bets through the field handlers.
        FB_GameManager.obj_fb_gamemanager._inputFieldIsProcess = true;
        for (int i = 0; i < Table_IPs.Length; i++)
        {
            if (Table_IPs[i].text != "")
            {
                Table_IPs[i].text = "";
            }
        }
        FB_GameManager.obj_fb_gamemanager._inputFieldIsProcess = false;
        // Refocuses field 0, then re-enables every field and paints the empty ones BetOff.
        FristIPBlink();
        ResetHighLightBet();
    }
    #endregion

    #region BlinkInputfiled&Highlight Color
    /// <summary>
    /// First FB_InputFile Highlight
    /// </summary>
    public void FristIPBlink()
    {
        // Table_IPs must hold at least one field. If field 0 already has focus, nothing happens;
        // otherwise it is selected, activated and highlighted.
        if(Table_IPs[0].isFocused == false)
        {
            Table_IPs[0].Select();
            Table_IPs[0].ActivateInputField();
            Table_IPs[0].GetComponent<Image>().color = Drarolia.Unity.Graphics.Colour.BetHighlighted;
        }
    }
    #endregion

    #region Family Member Method
    /// <summary>
    /// Turning family 1 on clears family 2, passes 0 to familyToggleOnOff and false to the row
    /// reset. Turning it off leaves family 2 as it is, unlocks every field, and passes true.
    /// FB_Table_Input reads the flag and sends edits to Setfamily1.
    /// </summary>
    public void Family1Clicked(Toggle t)
    {
        if(t.isOn)
        {
            Isfamily1 = true;
            Isfamily2 = false;
            FB_GameManager.obj_fb_gamemanager.familyToggleOnOff(0);
            Fb_Row_Table.Obj_fb_row_table.ResetHorizontalAndVerticalIP(false);
        }
        else
        {
            Isfamily1 = false;
            ResetHighLightBet();
            Fb_Row_Table.Obj_fb_row_table.ResetHorizontalAndVerticalIP(true);
        }

        print("From 1 " + Isfamily1.ToString() + Isfamily2.ToString());
    }

    /// <summary>
    /// Unlike family 1, turning family 2 on locks every field outside the family 2 list at once
    /// through ActivateFimily2. Turning it off unlocks them all through ResetHighLightBet.
    /// </summary>
    public void Family2Clicked(Toggle t)
    {
        if (t.isOn)
        {
            Isfamily1 = false;
            Isfamily2 = true;
            FB_GameManager.obj_fb_gamemanager.familyToggleOnOff(1);
            ActivateFimily2();
            Fb_Row_Table.Obj_fb_row_table.ResetHorizontalAndVerticalIP(false);
        }
        else
        {
            Isfamily2 = false;
            ResetHighLightBet();
            Fb_Row_Table.Obj_fb_row_table.ResetHorizontalAndVerticalIP(true);
        }

        print("From 2 " + Isfamily1.ToString() + Isfamily2.ToString());
    }

    /// <summary>
    /// For ResetToggleFromMainscene.
    /// </summary>
    private void ResetHighLightBet()
    {
        // Undoes ActivateFimily2 by re-enabling every locked field. It paints empty fields BetOff
        // and leaves fields that hold stakes in their current colour.
        for (int i = 0; i < Table_IPs.Length; i++)
        {
            if (Table_IPs[i].interactable == false)
            {
                Table_IPs[i].interactable = true;
            }
            if (Table_IPs[i].text == "")
            {
                Table_IPs[i].GetComponent<Image>().color = Drarolia.Unity.Graphics.Colour.BetOff;
            }
        }
    }
    
 
    /// <summary>
    /// For clicking Toggle,Activating Inputfields For Family2.
    /// </summary>
    void ActivateFimily2()
    {
        FB_GameManager.obj_fb_gamemanager._inputFieldIsProcess = true;
        
        // Walks the grid and the list together, with j pointing at the next listed number. The
        // list therefore has to be ascending with no repeats. A field that matches the next number
        // stays editable, and every other field is locked.
        List<int> _fimily2numbers = Globals.Family2();
        int j = 0;
        for (int i = 0; i < Table_IPs.Length; i++)
        {
            if(i == _fimily2numbers[j])
            {
                if (Table_IPs[i].text == "")
                {
                    // Empty members get the highlight colour so they stand out as the cells still
                    // open for input.
                    Table_IPs[i].GetComponent<Image>().color = Drarolia.Unity.Graphics.Colour.BetHighlighted;
                }
                else 
                {
                    Table_IPs[i].GetComponent<Image>().color = Drarolia.Unity.Graphics.Colour.BetOn;
                }

                j++;
            }
            else
            {
                Table_IPs[i].interactable = false;
            }
        }
        FB_GameManager.obj_fb_gamemanager._inputFieldIsProcess = false;
    }
    /// <summary>
    /// For Caporal Number.
    /// </summary>
    /// <param name="_tableValue"></param>
    public void Setfamily2(int _tableValue)
    {
        // Writes one stake into every family 2 cell and posts it as a bet for each one. A stake of
        // 0 empties the cells and posts 0. The raised flag keeps FB_Table_Input.OnValueChange from
        // calling back into this method for each write.
        FB_GameManager.obj_fb_gamemanager._inputFieldIsProcess = true;
        int _i = 0;
        int _tv = 0;
        List<int> _fimily2numbers = Globals.Family2();
        for (int i = 0; i < _fimily2numbers.Count; i++)
        {
            _i = _fimily2numbers[i];
            _tv = _tableValue == 0 ? 0 : _tableValue;
            Table_IPs[_i].text = _tv == 0 ? "" : _tv.ToString();
            // The cell index is passed as both the cell and the number, whatever the cell's label
            // shows.
            FB_GameManager.obj_fb_gamemanager.ADD_BET_BY_INPUTFIELD(_i, _i, _tv);
            if (Table_IPs[_i].text == "")
            {
                Table_IPs[_i].GetComponent<Image>().color = Drarolia.Unity.Graphics.Colour.BetHighlighted;
            }
            else
            {
                Table_IPs[_i].GetComponent<Image>().color = Drarolia.Unity.Graphics.Colour.BetOn;
            }

        }

        FB_GameManager.obj_fb_gamemanager._inputFieldIsProcess = false;
    }
    /// <summary>
    /// For No filter
    /// </summary>
    /// <param name="_tableNumber">Which number should be filtered</param>
    /// <param name="_tableValue"></param>
    public void Setfamily1(int _tableNumber,int _tableValue)
    {
        // Works like Setfamily2 for the family that Globals.Family1 builds from the edited cell's
        // number. ResetHighLightBet runs first, so the cells of the previous family lose their
        // highlight before the new family is painted.
        FB_GameManager.obj_fb_gamemanager._inputFieldIsProcess = true;
        int _i = 0;
        int _tv = 0;
        List<int> _fimily1numbers = Globals.Family1(_tableNumber);
        ResetHighLightBet();
        for (int i = 0; i < _fimily1numbers.Count; i++)
        {
            print(_fimily1numbers[i].ToString() + " " + _tableValue.ToString());
            _i = _fimily1numbers[i];
            _tv = _tableValue == 0 ? 0 : _tableValue;
            // The colour is chosen from the stake before the text is written: 0 marks the cell as
            // empty and highlighted, and any other stake gives BetOn.
            if(_tableValue == 0)
            {
                Table_IPs[_i].GetComponent<Image>().color = Drarolia.Unity.Graphics.Colour.BetHighlighted;
            }
            else
            {
                Table_IPs[_i].GetComponent<Image>().color = Drarolia.Unity.Graphics.Colour.BetOn;
            }
            Table_IPs[_i].text = _tv == 0 ? "" : _tv.ToString();
            FB_GameManager.obj_fb_gamemanager.ADD_BET_BY_INPUTFIELD(_i,_i,_tv);
          
        }

        FB_GameManager.obj_fb_gamemanager._inputFieldIsProcess = false;
    }
    #endregion
}
