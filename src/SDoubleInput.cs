/*
 * Handles one cell of the double table; the GameObject's name must parse as an integer and is used
 * as the cell number. Each edit swaps the field's sprite between the on and off images in Globals
 * and sends the amount to SetFamily1 or SetFamily2 when the holder's matching flag is set, or to
 * WriteDataOnArray otherwise. Select and deselect only change the sprite, and the global
 * BetNumberclear action zeroes the cached bet.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SDoubleInput : MonoBehaviour
{
    TMP_InputField _InputField;
    public int bet, PlaceHolderNumber, objName;
    
    private void OnEnable()
    {
        Globals.BetNumberclear += BetRest;
    }
    private void OnDisable()
    {
        Globals.BetNumberclear -= BetRest;
     
    }
    void Start()
    {

    }
    private void Awake()
    {
        _InputField = transform.GetComponent<TMP_InputField>();
        // Listeners are added once in Awake, so disabling and re-enabling does not register them
        // twice.
        _InputField.onValueChanged.AddListener((string a) => { OnValueChanged(); });
        _InputField.onSelect.AddListener((string a) => { Onselected(); });
        _InputField.onDeselect.AddListener((string a) => { ondeselect();});
    }


    void OnValueChanged()
    {

        // While this global flag is set an edit neither changes the sprite nor sends a bet.
        if (Globals._inputFieldIsProcess)
            return;
        if (_InputField.text != "")
        {
            _InputField.image.sprite = Globals.BetonImage;
        }
        else
        {
            _InputField.image.sprite = Globals.BetOFFImage;
        }
        PlaceHolderNumber = int.Parse(this.gameObject.name);
        // Empty text sends a bet of 0, which clears that cell's amount in the holder.
        bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        objName = int.Parse(this.gameObject.name);
        // Family1 is checked first, so if both flags are set the amount goes only to SetFamily1.
        if (SDoubleGameHolder._objSDouble.Family1)
            Globals.SetFamily1(PlaceHolderNumber, bet);
        else if (SDoubleGameHolder._objSDouble.Family2)
            Globals.SetFamily2(PlaceHolderNumber, bet);
        else
            Globals.WriteDataOnArray(objName, PlaceHolderNumber, bet);
    }
    void Onselected()
    {
        PlaceHolderNumber = int.Parse(this.gameObject.name);
        var x =  SDoubleGameHolder._objSDouble.Family1;
        if (_InputField.text != "")
        {            
            // A filled field shows the family highlight in Family1 mode, otherwise the on image;
            // an empty one shows the plain highlight.
            _InputField.image.sprite = SDoubleGameHolder._objSDouble.Family1 ? Globals.FamilyBetHiglightImgae : Globals.BetonImage;
        }
        else
        {
            _InputField.image.sprite = Globals.BetHiglightImgae;
        }

    }
    public void ondeselect()
    {
        bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        if (_InputField.text != "")
        {
            // Same sprite choice as on select for filled fields, but an empty field returns to the
            // off image.
            _InputField.image.sprite = SDoubleGameHolder._objSDouble.Family1 ? Globals.FamilyBetHiglightImgae : Globals.BetonImage;
        }
        else
        {
            _InputField.image.sprite = Globals.BetOFFImage;
        }
    }
 
    private void BetRest()
    {
        // Only the cached value is reset; the visible text stays as it is.
        bet = 0;
    }



}
