/*
 * Connects one TMP input field on a bet table to the game manager and the custom keypad. Selecting
 * the field makes it the keypad target through CustomKeyboard.SetIP. On the first selection since
 * keypadcount was reset, it also raises DGmoving.keyboardup. Each text change recolours the field
 * and reports the bet to FB_GameManager through ADD_BET_BY_INPUTFIELD, while deselecting only
 * refreshes the colour and the stored bet.
 */
using Drarolia.Unity.Graphics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FB_Pos_TableFeild : MonoBehaviour
{
    TMP_InputField _InputField;
    public int bet;
    public int Number;
    public int objname;
    void Start()
    {
        _InputField = GetComponent<TMP_InputField>();

        _InputField.onValueChanged.AddListener((string a) => { OnValueChange();  });
        _InputField.onSelect.AddListener((string a) => { Onselect(); });
        _InputField.onDeselect.AddListener((string a) => { ondeselect(); });

        _InputField.shouldHideSoftKeyboard = true;
    }

   public void OnValueChange()
    {
        // Returns early while the manager's _inputFieldIsProcess flag is set, so text changes made
        // during that time are neither recoloured nor reported as bets.
        if (FB_GameManager.obj_fb_gamemanager._inputFieldIsProcess) return;



        if (_InputField.text != "")
        {
            _InputField.image.color = Colour.BetOn;

        }
        else {
            _InputField.image.color = Colour.BetOff;

        }
        // On straight or box tables the number comes from the placeholder text, otherwise from the
        // GameObject name. Whichever source is used must parse as an integer, or int.Parse throws.
        // An empty field reports a bet of 0.
        Number = FB_GameManager.obj_fb_gamemanager.IsStraightTableOn || FB_GameManager.obj_fb_gamemanager.IsBoxTableOn ?  int.Parse(_InputField.placeholder.GetComponent<TMP_Text>().text):int.Parse(gameObject.name);
        bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        objname = int.Parse(gameObject.name);
        FB_GameManager.obj_fb_gamemanager.ADD_BET_BY_INPUTFIELD(objname, Number, bet);
    }


    public void Onselect()
    {
         // keypadcount works as a one-shot latch: it is set to 1 here and reset to 0 by
         // DGmoving.Down.
         if (FB_GameManager.keypadcount==0)
        {

            DGmoving.keyboardup();
            FB_GameManager.keypadcount = 1;
        }
        if (_InputField.text != "")
        {
            _InputField.image.color = Colour.BetOn;

        }
        else
        {
            _InputField.image.color = Colour.BetHighlighted;
        }
        CustomKeyboard.SetIP(_InputField);

       
    }
    public void ondeselect()
    {
        bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        
        if (_InputField.text != "")
        {
            _InputField.image.color = Colour.BetOn;
        }
        else {

           _InputField.image.color = Colour.BetOff;
        }

    }
}
