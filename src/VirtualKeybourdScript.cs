/*
 * Shows an on-screen keyboard for the selected input field and types into it. Update checks the
 * EventSystem selection every frame. Alphanumeric or password fields open the letter keyboard,
 * other input fields open the number pad when not on mobile, and anything else hides the
 * keyboards. Either keyboard opens only when the key-visibility value read from FileReader at
 * Start is non-zero. Key buttons call PrintLettAndNUmb with themselves, and it edits
 * currentInputfield at the tracked caret or submits on Enter.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VirtualKeybourdScript : MonoBehaviour
{
    public GameObject Keybourd;
    public GameObject keyboardNumber;

    /// <summary>
    /// On Enter, the message named by onSubmitDelegate is sent to currentGameObject; neither is
    /// assigned within this class.
    /// </summary>
    public static GameObject currentGameObject;
    public static InputField currentInputfield;
    public static EventSystem current;
    public static string onSubmitDelegate;

    /// <summary>
    /// Caret index used for inserts and deletes; Update syncs it with the field, and key presses
    /// move it forward or back.
    /// </summary>
    private int caretposition = 0;
    public static VirtualKeybourdScript virtualKeyboardscriptobj;

    /// <summary>
    /// Zero stops Update from opening either keyboard, although it still hides them.
    /// </summary>
    private int m_keyVisible;


    void Awake()
    {
       
    }

    void Start()
    {
        //Getting key status
        m_keyVisible = FileReader.m_fileReader.mkeyVal;


        //Storing VirtualKeybourdScript()
        virtualKeyboardscriptobj = this;

        Keybourd.SetActive(false);
        keyboardNumber.SetActive(false);
        current = EventSystem.current;
        current.SetSelectedGameObject(transform.root.gameObject);

    }

    //Function to handle backSpace,Enter and other Normal Keys
    public void PrintLettAndNUmb(Button letter)
    {
        //To handle the Enter option
        if (letter.name == "Enter")
        {
            // Selection moves to the root object before submitting, taking focus off the field.
            current.SetSelectedGameObject(transform.root.gameObject);
            // Submitting needs non-empty text and a target object; onEndEdit is invoked with an
            // empty string rather than the field's text.
            if (currentInputfield.text.Length > 0 && currentGameObject)
            {
                currentGameObject.SendMessage(onSubmitDelegate);
                TripleMainScript.boolSubmitVal = true;
                currentInputfield.onEndEdit.Invoke("");
            }

        }
        else
        {
            if (letter.name == "Backspace")
            {
                // Deletes the character left of the caret. Example: "123" with caret 2 becomes
                // "13" with caret 1; nothing happens at caret 0.
                if (currentInputfield.text.Length > 0 && caretposition > 0)
                {
                    currentInputfield.GetComponentInChildren<InputField>().text = currentInputfield.GetComponentInChildren<InputField>().text.Remove(caretposition - 1, 1);
                    caretposition--;
                }
            }
            else
            {
                // Typing stops once the text length reaches characterLimit.
                if (currentInputfield && currentInputfield.text.Length < currentInputfield.characterLimit)
                {
                    // A fully transparent selection colour hides the highlight when the field is
                    // reselected below.
                    currentInputfield.selectionColor = new Color(0, 0, 0, 0);
                    string temp = currentInputfield.text;
                    if (temp.Length > 0)
                    {
                        // The button's name is inserted at the caret; for example, "ac" with caret
                        // 1 and key "b" gives "abc" and caret 2.
                        currentInputfield.text = temp.Insert(caretposition, letter.name);
                    }
                    else
                    {
                        currentInputfield.text = letter.name;
                    }

                    caretposition++;
                    // Reselecting the field returns focus from the key button, and
                    // selectionAnchorPosition places the caret after the new character.
                    current.SetSelectedGameObject(currentInputfield.gameObject);
                    currentInputfield.selectionAnchorPosition = caretposition;
                }
            }

            
        }
    }

    //For Activation/Deactivation of Virtual key board according to keyboard type
    void Update()
    {
        if (current.currentSelectedGameObject != null && current.currentSelectedGameObject.activeInHierarchy)
        {
            // Selecting the keyboard's own keys, tagged "Keyboard", changes nothing, so pressing
            // keys keeps the keyboard open.
            if (current.currentSelectedGameObject.tag != "Keyboard")
            {
                if (current.currentSelectedGameObject.GetComponent<InputField>() == null)
                {
                    Keybourd.SetActive(false);
                    // Objects tagged "Num Keyboard" hide only the letter keyboard, so the number
                    // pad stays open while its keys are pressed.
                    if (current.currentSelectedGameObject.tag != "Num Keyboard")
                    {
                        keyboardNumber.SetActive(false);
                    }
                }
                else if (current.currentSelectedGameObject.GetComponent<InputField>().contentType == InputField.ContentType.Alphanumeric
                        || current.currentSelectedGameObject.GetComponent<InputField>().contentType == InputField.ContentType.Password)
                {
                    currentInputfield = current.currentSelectedGameObject.GetComponent<InputField>();

                    // A field caret of 0 counts as unset, so the stored caretposition is pushed
                    // back into the field instead; this keeps the caret when focus returns after a
                    // key press.
                    if (currentInputfield.caretPosition != 0)
                    {
                        caretposition = currentInputfield.caretPosition;

                    }
                    currentInputfield.caretPosition = caretposition;

                    if (!Keybourd.activeInHierarchy && m_keyVisible != 0)
                    {
                        // When the letter keyboard first opens, the caret moves to the end of the
                        // existing text.
                        currentInputfield.caretPosition = caretposition = currentInputfield.text.Length;
                        Keybourd.SetActive(true);
                    }

                }
                else if (!Globals.isMobile && m_keyVisible != 0)
                {
                    currentInputfield = current.currentSelectedGameObject.GetComponent<InputField>();

                    if (currentInputfield.caretPosition != 0)
                    {
                        caretposition = currentInputfield.caretPosition;
                    }

                    currentInputfield.caretPosition = caretposition;

                    keyboardNumber.SetActive(true);
                }
            }
        }
        else
        {

            // Having nothing selected, or an inactive selected object, hides both keyboards.
            Keybourd.SetActive(false);
            keyboardNumber.SetActive(false);
        }
    }

}
