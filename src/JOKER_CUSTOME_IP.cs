/*
 * Quick-entry field registered with GAME_PARENT under 'z', keyed by its name character's code.
 * Each user change sends that character and the field's value to JOKER.CUSTOM_CALL; writes made
 * while IsIPBusy is set, as in ClearIP, send nothing.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class JOKER_CUSTOME_IP : MonoBehaviour,IInputValidate
{
    [SerializeField] TMP_InputField inputField;
    [SerializeField] char SelfIndex;
    [SerializeField] TMP_Text text;
    [SerializeField] int Childindex;

    private void Start()
    {
        inputField = GetComponent<TMP_InputField>();
        // char.Parse throws unless the name is exactly one character; JOKER.CustomCall switches on
        // that character.
        SelfIndex = char.Parse(gameObject.name);
        Childindex = transform.GetSiblingIndex();
        // The index is the name's character code, 65 for "A", not the sibling index.
        GAME_PARENT.ADD_INPUT('z', inputField, (int)SelfIndex);
        inputField.onValueChanged.AddListener(delegate { OnvalidateIP(); });
        // Two characters allow amounts up to 99.
        inputField.characterLimit = 2;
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
        // Holding the flag during the write stops OnvalidateIP from sending a zero amount for
        // every cleared field.
        GAME_PARENT.IsIPBusy = true;
        inputField.text = "";
        GAME_PARENT.IsIPBusy = false;
    }
    public void OnvalidateIP()
    {
        if (GAME_PARENT.IsIPBusy == true)
        {
            return;
        }
        // Empty text sends 0, so the targets fall back to their row or column amount alone.
        int num = inputField.text == "" ? 0 : int.Parse(inputField.text);
        print(SelfIndex.ToString() + "  " + num.ToString());
        JOKER.CUSTOM_CALL(SelfIndex, num);
    }

    void Update()
    {
        if (inputField.isFocused == true)
        {
            KeyShortcuts(inputField);
        }
    }
    void KeyShortcuts(TMP_InputField ip)
    {
        if (ip.isFocused == true)
        {
            // Shift+Tab is caught here first, so the plain Tab test below does not also move
            // right.
            if (Input.GetKeyDown(KeyCode.LeftArrow) || (Input.GetKeyDown(KeyCode.Tab) && Input.GetKey(KeyCode.LeftShift)))
            {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(ip.FindSelectableOnLeft().GetComponent<TMP_InputField>().gameObject);
            }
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
