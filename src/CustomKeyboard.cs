/*
 * Collects keypad digits for whichever TMP input field is currently selected and writes them into
 * that field. Other components drive it through static delegates: SetIP picks the target field and
 * starts a fresh buffer, FeatchKeyboardValue adds a key, ResetIP forgets the field and SBClear
 * empties the buffer. The handlers are subscribed in OnEnable and removed in OnDisable, so the
 * delegates reach this instance only while it is enabled. The StringBuilder holds the digits typed
 * so far, and Laststringvalue and DeleteSlectedBet shorten or empty it along with the field text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CustomKeyboard : MonoBehaviour
{
    public static Action<TMP_InputField> SetIP ;
    public static Action ResetIP ;
    public static Action<string> FeatchKeyboardValue ;
    public  TMP_InputField CurrentInputField = null;
    StringBuilder amount = new StringBuilder(2);
    public static Action SBClear;
    private string lastvalue="";
    private bool isappend;

    private void OnEnable()
    {
        SetIP += SetInputfiled;
        FeatchKeyboardValue += SetInputValue;
        ResetIP += resetIP;
        SBClear += Clear;
    }

    void resetIP() { CurrentInputField = null; }
    private void OnDisable()
    {
        SetIP -= new Action<TMP_InputField>
            (SetInputfiled);

        FeatchKeyboardValue -= new Action<string>(SetInputValue);

            SBClear -= Clear;
         ResetIP -= resetIP;

    }

    void SetInputfiled( TMP_InputField  _selectInputFiled)
    {
        CurrentInputField = _selectInputFiled;
        amount = new StringBuilder();
    }

    void  SetInputValue( string _keyboardValue)
    {

        // The cap is checked before appending. It is three characters when the customize panel is
        // open and a straight or box table is on, and two in every other case. A buffer already at
        // the cap ignores the key.
        if (CustomizeGameHolder.customizeGameHolder.PanelIsOpen)
        {
            if (FB_GameManager.obj_fb_gamemanager.IsStraightTableOn||FB_GameManager.obj_fb_gamemanager.IsBoxTableOn)
            {
                if (amount.Length >= 3)
                {
                    return;
                }
            }
            else if (amount.Length >= 2)   
            {

                return;
            }
        }
        else if (amount.Length >= 2)
        {
            return;
        }


        // Laststringvalue sets this flag so that its call writes the already shortened buffer into
        // the field without appending its argument again.
        if (!isappend)
        {
            amount.Append(_keyboardValue);
        }
        else
        {

            isappend = false;
        }

        if (amount.Equals("0")) { Clear(); return; }
        if (CurrentInputField == null) { return; }
        CurrentInputField.transform.GetComponent<TMP_InputField>().text = amount.ToString();
        // A lone zero is refused: the field is blanked and the digit is taken back out of the
        // buffer, so typing 0 first leaves the field empty.
        if (CurrentInputField.transform.GetComponent<TMP_InputField>().text == "0")
        {
            CurrentInputField.transform.GetComponent<TMP_InputField>().text = "";
            amount.Remove(amount.Length - 1, 1);
        }
        print(amount.ToString() + "  ----  " + amount.Length);
    }

    public void Laststringvalue()
    {

        if (amount.Length == 0) { return; }

        isappend = true;
        lastvalue = amount.Remove(amount.Length - 1, 1).ToString();
        SetInputValue(lastvalue);
        print(amount.ToString() + "  ----  " + amount.Length);
    }
    void Clear()
    {
        amount.Clear();


    }

    public void DeleteSlectedBet()
    {
        if (CurrentInputField == null) { return; }
        if (CurrentInputField.transform.GetComponent<TMP_InputField>().text != "")
        {

            CurrentInputField.transform.GetComponent<TMP_InputField>().text = "";
            Clear();
        }
        print(amount.ToString() + "  ----  " + amount.Length);
    }
}
