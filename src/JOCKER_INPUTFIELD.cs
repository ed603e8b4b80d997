/*
 * Drives one numeric table bet field: it registers with GAME_PARENT under 'z' and its sibling
 * index, colours the field and its highlight image by focus and content, and reruns
 * GAME_PARENT.TABLE_CALCULATIONS after each text change. Changes made while GAME_PARENT.IsIPBusy
 * is set still recolour but skip the recalculation. Arrow keys, Tab and keypad Enter move focus
 * along the Selectable navigation links.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Drarolia.Unity.Graphics;

public class JOCKER_INPUTFIELD : MonoBehaviour,IInputValidate,IInputEndEdit,IInputSelect
{
    [SerializeField] TMP_InputField inputField;
    [SerializeField] int SelfIndex;
    [SerializeField] TMP_Text text;
    [SerializeField] Image HighlightImage;
    private void Awake()
    {
        inputField = GetComponent<TMP_InputField>();
        // The sibling index is the field's place under its parent; index 0 takes focus on start.
        SelfIndex = transform.GetSiblingIndex();
    }

    private void Start()
    {
        // Fixed child paths: the visible text is child 2 of child 0, and the highlight image is
        // this object's child 1.
        text = inputField.transform.GetChild(0).GetChild(2).GetComponent<TMP_Text>();
        HighlightImage = transform.GetChild(1).GetComponent<Image>();
        inputField.onValueChanged.AddListener(delegate { OnvalidateIP(); });
        inputField.onEndEdit.AddListener(delegate { OnEditEndIP(); });
        inputField.onSelect.AddListener(delegate { OnSelectIP(); });
        HighlightImage.enabled = false;
        // Three characters cap a typed bet at 999.
        inputField.characterLimit = 3;
        GAME_PARENT.ADD_INPUT('z', inputField, SelfIndex);
        // Only the first field is focused and highlighted at start, so typing can begin without a
        // click.
        if (SelfIndex == 0)
        {
            inputField.Select();
            inputField.ActivateInputField();
            inputField.GetComponent<Image>().color = Colour.BetHighlighted;
            HighlightImage.color = Colour.BetHighlighted;
        }
    }

    private void OnEnable()
    {
        GAME_PARENT.CLEAR_IP += ClearIP;
    }

    private void OnDisable()
    {
        GAME_PARENT.CLEAR_IP -= ClearIP;
    }

    void ClearIP()
    {
        // The busy flag keeps OnvalidateIP, raised by this write, from recalculating once per
        // cleared field.
        GAME_PARENT.IsIPBusy = true;
        inputField.text = "";
        GAME_PARENT.IsIPBusy = false;
    }

    public void OnEditEndIP()
    {
        // An empty field ends with the off colour and a hidden highlight; any text marks it as a
        // placed bet.
        if(inputField.text == "")
        {
            inputField.image.color = Colour.BetOff;
            HighlightImage.enabled = true;
            HighlightImage.enabled = false;
        }
        else
        {
            HighlightImage.enabled = true;
            inputField.image.color = Colour.BetOn;
            HighlightImage.color = Colour.BetOn;
        }

    }
    public void OnvalidateIP()
    {
        if (inputField.isFocused == true)
        {
            inputField.image.color = Colour.BetHighlighted;
            HighlightImage.enabled = true;
            HighlightImage.color = Colour.BetHighlighted;
        }
        else
        {
            // When not focused, only an emptied field is reset here; a filled field keeps the
            // colours last set on it.
            if (inputField.text == "")
            {
                inputField.image.color = Colour.BetOff;
                HighlightImage.enabled = false;
            }

        }
        print("AAAA");
        // Busy writes stop after the colour update; their caller recalculates once, as
        // JOKER.ActiveCustomIP does.
        if (GAME_PARENT.IsIPBusy == true)
            return;
        print("a" + text.text);
        GAME_PARENT.TABLE_CALCULATIONS();
    }

    public void OnSelectIP()
    {
        inputField.image.color = Colour.BetHighlighted;
        HighlightImage.enabled = true;
        HighlightImage.color = Colour.BetHighlighted;
    }
    void Update()
    {
        // Each field runs this, but only the focused one acts, so a key press moves focus once.
        if (inputField.isFocused == true)
        {
            KeyShortcuts(inputField);
        }
    }
    void KeyShortcuts(TMP_InputField ip)
    {
        if (ip.isFocused == true)
        {
            if (Input.GetKeyDown(KeyCode.LeftArrow) || (Input.GetKeyDown(KeyCode.Tab) && Input.GetKey(KeyCode.LeftShift)))
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(ip.FindSelectableOnLeft().GetComponent<TMP_InputField>().gameObject);
            }
            // Shift+Tab also matches this plain Tab test, so the right move is only tried when the
            // left move did not run.
            else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Tab) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(ip.FindSelectableOnRight().GetComponent<TMP_InputField>().gameObject);
            }
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(ip.FindSelectableOnDown().GetComponent<TMP_InputField>().gameObject);
            }
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(ip.FindSelectableOnUp().GetComponent<TMP_InputField>().gameObject);
            }
        }
    }
}
