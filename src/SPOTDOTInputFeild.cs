/*
 * Handles one cell of the DOT table; the GameObject's name is parsed as the cell number and every
 * edit sends the amount through Globals.WriteDataOnArray, with no family routing. Sprites follow
 * the on, off and highlight images in Globals, with the family highlight chosen from the DOT
 * manager's Family1 flag. Input is limited to three characters, and the BetNumberclear action
 * clears both the cached bet and the visible text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SPOTDOTInputFeild : MonoBehaviour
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
    private void Awake()
    {
        _InputField = transform.GetComponent<TMP_InputField>();
        // Three characters hold at most a three-digit amount such as 999.
        _InputField.characterLimit = 3;
        _InputField.onValueChanged.AddListener((string a) => { OnValueChanged(); });
        _InputField.onSelect.AddListener((string a) => { Onselected(); });
        _InputField.onDeselect.AddListener((string a) => { ondeselect(); });
    }
    void Start()
    {
        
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
        // Empty text sends 0, which clears this cell in the manager's array.
        bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        objName = int.Parse(this.gameObject.name);
        Globals.WriteDataOnArray(objName, PlaceHolderNumber, bet);
       
    }
    void Onselected()
    {
     
        if (_InputField.text != "")
        {
            // A filled field shows the family highlight in Family1 mode, otherwise the on image;
            // an empty one shows the plain highlight.
            _InputField.image.sprite = SPOTDOTManger._objDotManger.Family1 ? Globals.FamilyBetHiglightImgae : Globals.BetonImage;
        }
        else
        {
            _InputField.image.sprite = Globals.BetHiglightImgae;
        }

    }
    public void ondeselect()
    {

        if (_InputField.text != "")
        {
            _InputField.image.sprite = SPOTDOTManger._objDotManger.Family1 ? Globals.FamilyBetHiglightImgae : Globals.BetonImage;
        }
        else
        {
            _InputField.image.sprite = Globals.BetOFFImage;
        }
    }

    private void BetRest()
    {
        bet = 0;
        // Setting text raises onValueChanged, which sends 0 for this cell unless
        // Globals._inputFieldIsProcess is set at that moment.
        _InputField.text = "";

    }



}
