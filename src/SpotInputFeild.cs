/*
 * Keeps one bet entry box, limited to three characters, in sync with the shared bet data in
 * Globals. On each text change, unless the shared processing flag is set, it recolours the box and
 * works out the number being bet on and the amount. It then writes them through SetFamily1,
 * SetFamily2 or WriteDataOnArray, depending on the game manager's family flags. Selecting or
 * leaving the box only updates its sprite and the local bet, and the BetNumberclear event zeroes
 * that local value.
 */
using UnityEngine;
using TMPro;

public class SpotInputFeild : MonoBehaviour
{
    TMP_InputField _InputField;
    public int bet;
    public int PlaceHolderNumber;
    public int objName;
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
            _InputField.characterLimit = 3;

        _InputField.onValueChanged.AddListener((string a) =>
        {
            OnValueChanged();
        });
        _InputField.onSelect.AddListener((string a) =>
        {
            Onselected();
        });
        _InputField.onDeselect.AddListener((string a) =>
        {
            ondeselect();
        });

    }
   
    private void Start()
    {
        
    }
    private void OnValueChanged()
    {
        if (Globals._inputFieldIsProcess) return;
        print("G");

        if (_InputField.text != "")
        {
            _InputField.image.sprite = Globals.BetonImage;
        }
        else
        {
            _InputField.image.sprite = Globals.BetOFFImage;
        }

        // Example: with ISSTRIGHT set, placeholder "123", object name "7" and text "50",
        // PlaceHolderNumber is 123, bet is 50 and objName is 7. With neither ISSTRIGHT nor IsBOX
        // set, both numbers come from the name.
        PlaceHolderNumber = Spot3GameManger._objspot3GameManger.ISSTRIGHT || Spot3GameManger._objspot3GameManger.IsBOX
            ? 
            int.Parse(_InputField.placeholder.GetComponent<TMP_Text>().text) : int.Parse(gameObject.name);
        bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        objName = int.Parse(gameObject.name);


       // Family1 takes precedence over Family2. With neither family flag set, the example above
       // ends as WriteDataOnArray(7, 123, 50).
       if(Spot3GameManger._objspot3GameManger.Family1)
        {
            Globals.SetFamily1(PlaceHolderNumber, bet);

        }
        else if (Spot3GameManger._objspot3GameManger.Family2)
        {
            Globals.SetFamily2(PlaceHolderNumber, bet);

        }
        else
            Globals.WriteDataOnArray(objName, PlaceHolderNumber, bet);

    }
    private void Onselected()
    {
        objName = int.Parse(gameObject.name);

        if (_InputField.text != "")
        {
            _InputField.image.sprite = Globals.BetonImage;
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
            _InputField.image.sprite = Globals.BetonImage;
        }
        else
        {
            _InputField.image.sprite = Globals.BetOFFImage;
        }
    }
   
    /// <summary>
    /// Clears only the cached amount; the field's text and the data in Globals are left as they
    /// are.
    /// </summary>
    private void BetRest() => bet = 0;

}
