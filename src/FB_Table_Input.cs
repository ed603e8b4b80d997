/*
 * Turns an edit in one bet cell into a bet and keeps the cell's colour in step with its focus and
 * content. OnValueChange does nothing while the game manager's _inputFieldIsProcess flag is
 * raised, so bulk writes from FB_Table are not posted again. Otherwise it parses the stake and
 * sends it to Setfamily2, Setfamily1 or ADD_BET_BY_INPUTFIELD, depending on the FB_Table family
 * flags. The select and deselect listeners added in Start recolour the cell.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

//Every Input feilds have this
public class FB_Table_Input : MonoBehaviour
{
    #region VariableDeclaration
    TMP_InputField _InputField;

    /// <summary>
    /// Stake parsed from the text; empty text gives 0.
    /// </summary>
    public int bet;
    /// <summary>
    /// Number sent with the bet. It comes from the placeholder text in straight and box modes, and
    /// from the object's name otherwise.
    /// </summary>
    public int Number;
    /// <summary>
    /// Cell index parsed from the object's name, so each field's name must be its integer index.
    /// </summary>
    public int objname;

    bool Isprocess;
    #endregion

    #region UnityMethod
    void Start()
    {
        _InputField = GetComponent<TMP_InputField>();
        _InputField.onSelect.AddListener(delegate { Onselect(); });
        _InputField.onDeselect.AddListener(delegate { ondeselect(); });
    }
    #endregion

    #region betm Methods
    /// <summary>
    /// Setting bet according to situation.
    /// </summary>
    public void OnValueChange()
    {
        if (FB_GameManager.obj_fb_gamemanager._inputFieldIsProcess)
            return;
        if (_InputField.text != "")
        {
            _InputField.image.color = Drarolia.Unity.Graphics.Colour.BetOn;
        }
        else
        {
            _InputField.image.color = Drarolia.Unity.Graphics.Colour.BetHighlighted;
        }
        //getting number of the selected Inputfield
        if (FB_GameManager.obj_fb_gamemanager.IsStraightTableOn || FB_GameManager.obj_fb_gamemanager.IsBoxTableOn)
            Number = int.Parse(_InputField.placeholder.GetComponent<TMP_Text>().text);
        else
            Number = int.Parse(gameObject.name);
        bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);
        objname = int.Parse(gameObject.name);


        if (FB_Table.Isfamily2)
            FB_Table.obj_fb_table.Setfamily2(bet);
        else if (FB_Table.Isfamily1)
            FB_Table.obj_fb_table.Setfamily1(objname, bet);
        else
            FB_GameManager.obj_fb_gamemanager.ADD_BET_BY_INPUTFIELD(objname, Number, bet);


        // While the field keeps focus, Onselect runs, so in a family mode the family setter runs
        // once more.
        if (_InputField.isFocused)
        {
            Onselect();
        }
        else
        {
            ondeselect();
        }
        
    }
    /// <summary>
    /// Highlighting Color.
    /// </summary>
    public void Onselect()
    {
        if (_InputField.text != "")
        {
            _InputField.image.color = Drarolia.Unity.Graphics.Colour.BetOn;
        }
        else
        {
            _InputField.image.color = Drarolia.Unity.Graphics.Colour.BetHighlighted;
        }
        // Selecting a cell in a family mode copies its current stake across that family, so
        // focusing a filled cell fills its whole family.
        bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);

        if (FB_Table.Isfamily2)
        {
            FB_Table.obj_fb_table.Setfamily2(bet);
            return;
        }
        if (FB_Table.Isfamily1)
        {

            FB_Table.obj_fb_table.Setfamily1(int.Parse(gameObject.name), bet);
            return;
        }

    }
    /// <summary>
    /// DeSlecting Color,(If String is Null then do this Else Leave).
    /// </summary>
    public void ondeselect()
    {
        // A deselected empty cell goes back to BetOff and loses its highlight; a filled cell stays
        // BetOn.
        bet = string.IsNullOrEmpty(_InputField.text) ? 0 : int.Parse(_InputField.text);

        if (_InputField.text != "")
        {
            _InputField.image.color = Drarolia.Unity.Graphics.Colour.BetOn;
            return;
        }
        _InputField.image.color = Drarolia.Unity.Graphics.Colour.BetOff;

    }
    #endregion
}
