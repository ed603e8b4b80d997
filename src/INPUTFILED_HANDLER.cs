/*
 * Runs one bet entry field of up to three characters: Init finds the input field and wires its
 * value, select and deselect events. When the value changes, it parses the field's key from the
 * label in child 1 and reads the typed amount, then calls the virtual ChildOnvluechange so
 * subclasses can act on them. The background sprite is set by three near-identical methods, each
 * depending on whether TableLottery's family toggle is on and whether the field holds text.
 */
using UnityEngine;
using TMPro;
using System;

public class INPUTFILED_HANDLER : MonoBehaviour
{
    public TMP_InputField _InputField;
    internal int ShortKey, FullKey, value;

    public Sprite BetSelect, BetPlaced, BetDeselect,FamilyBetSelected, BetDesable;

    internal void Init()
    {
        _InputField = GetComponent<TMP_InputField>();
        // With digits only, three characters cap the amount at 999.
        _InputField.characterLimit = 3;
        _InputField.onValueChanged.AddListener((a) => { onvaluechange(); });
        _InputField.onSelect.AddListener((a) => { onselect(); });
        _InputField.onDeselect.AddListener((a) => { ondeselect(); });
    }

    void onvaluechange()
    {
        // While this flag is set, every change is ignored, the sprite update included.
        if (LOTTERY_GAMEHANDLER.IsTableIPProcess)
            return;
        ImagePlaced();
        // The label must hold at least four numeric characters; characters 1 to 3 give ShortKey,
        // so "2345" gives 345 and FullKey 2345.
        ShortKey = ushort.Parse(gameObject.transform.GetChild(1).GetComponent<TMP_Text>().text.Substring(1, 3));
        FullKey = ushort.Parse(gameObject.transform.GetChild(1).GetComponent<TMP_Text>().text);
        // An empty field counts as zero; the result is clamped to be non-negative and stored
        // through a ushort cast.
        int val = (String.IsNullOrEmpty(_InputField.text)) ? 0 : int.Parse(_InputField.text);
        value = (ushort)Mathf.Max(0, val);
        ChildOnvluechange();
    }
    public virtual void ChildOnvluechange()
    {

    }
    internal void ondeselect()
    {
        ImageDeselect();
    }
    internal void onselect()
    {
        ImageSelect();
    }
    /// <summary>
    /// When the field has text, it gets FamilyBetSelected if the family toggle is on and BetPlaced
    /// if not; an empty field gets BetSelect.
    /// </summary>
    private void ImagePlaced()
    {
        if (TableLottery.instance.FamilyToggle.isOn)
        {
            if (_InputField.text != "")
            {
                _InputField.image.sprite = FamilyBetSelected;
            }
            else
            {
                _InputField.image.sprite = BetSelect;
            }
        }
        else
        {
            if (_InputField.text != "")
            {
                _InputField.image.sprite = BetPlaced;

            }
            else
            {
                _InputField.image.sprite = BetSelect;
            }
        }
    }
    /// <summary>
    /// Matches the other two cases, except that an empty field shows BetDeselect, so BetSelect
    /// appears only on focused or edited empty fields.
    /// </summary>
    private void ImageDeselect()
    {
        if (TableLottery.instance.FamilyToggle.isOn)
        {
            if (_InputField.text != "")
            {
                _InputField.image.sprite = FamilyBetSelected;
            }
            else
            {
                _InputField.image.sprite = BetDeselect;
            }
        }
        else
        {
            if (_InputField.text != "")
            {
                _InputField.image.sprite = BetPlaced;

            }
            else
            {
                _InputField.image.sprite = BetDeselect;
            }
        }
    }
    private void ImageSelect()
    {
        if (TableLottery.instance.FamilyToggle.isOn)
        {
            if (_InputField.text != "")
            {
                _InputField.image.sprite = FamilyBetSelected;
            }
            else
            {
                _InputField.image.sprite = BetSelect;
            }
        }
        else
        {
            if (_InputField.text != "")
            {
                _InputField.image.sprite = BetPlaced;

            }
            else
            {
                _InputField.image.sprite = BetSelect;
            }
        }
    }

}
