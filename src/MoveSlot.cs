/*
 * Colours a legacy InputField's background by focus and content: highlighted while selected; on
 * deselect, off when empty and on when it holds text.
 */
using Drarolia.Unity.Graphics;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MoveSlot : MonoBehaviour, ISelectHandler, IDeselectHandler
{
    private InputField _inputField;

    private Selectable nextSelectable, preSelectable;


    /// <summary>
    /// The InputField must sit on this same object; Start needs it to attach the listener.
    /// </summary>
    private void Awake()
    {
        _inputField = GetComponent<InputField>();
    }

    private void Start()
    {
        _inputField.onValueChanged.AddListener((a) => ValueChanged());
    }



    void ValueChanged()
    {
        // Acts only while this field has focus, so clearing the text puts the highlight colour
        // back.
        if (EventSystem.current.currentSelectedGameObject != gameObject) return;
        if (_inputField.text == "")
        {
            if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject == gameObject)
            {
                _inputField.image.color = Colour.BetHighlighted;
            }
            else
            {
                _inputField.image.color = Colour.BetOff;
            }
        }
    }

    public void OnSelect(BaseEventData eventData)
    {
        _inputField.image.color = Colour.BetHighlighted;
    }

    public void OnDeselect(BaseEventData eventData)
    {
        if (_inputField.text == "")
        {
            _inputField.image.color = Colour.BetOff;
        }
        else
        {
            _inputField.image.color = Colour.BetOn;
        }
    }
}
