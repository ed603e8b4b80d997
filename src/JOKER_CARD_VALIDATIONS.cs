/*
 * Restricts a TMP input field: for PositiveIntegersWithoutPreceding0 it drops non-digit keystrokes
 * and a leading zero, and for every type except UpperCaseChars it strips zeros after each change
 * and caps the value at upperLimit.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using System.Text.RegularExpressions;


public  class JOKER_CARD_VALIDATIONS : MonoBehaviour
{
    public InputTypes inputType;
    /// <summary>
    /// 0 means no cap; with upperLimit 50, typing 75 resets the text to "50".
    /// </summary>
    public int upperLimit;
    Match match;
    public TMP_InputField inputfiled;
            
    public void Start()
    {
        inputfiled = GetComponent<TMP_InputField>();
        // Runs per typed character; returning '\0' keeps the character out of the text.
        inputfiled.onValidateInput += delegate (string input, int charIndex, char addedChar) { return MyValidate(input, charIndex, addedChar); };
        if (inputType != InputTypes.UpperCaseChars)
        {
            // CheckForZero runs before CheckLimit, so "0" is emptied before the cap is tested.
            inputfiled.onValueChanged.AddListener(delegate { CheckForZero(inputfiled.text); CheckLimit(); });
        }

    }

    void CheckLimit()
    {
        int cur = inputfiled.text != ""? int.Parse(inputfiled.text) : 0;
        if (upperLimit != 0 && (cur > upperLimit))
        {
            inputfiled.text = upperLimit.ToString();
        }
    }

    char MyValidate(string inputString, int characterIndex, char charToValidate)
    {
        if (inputType == InputTypes.PositiveIntegersWithoutPreceding0)
        {
            charToValidate = CheckForPositiveIntegersExceptPreceding0(inputString, characterIndex, charToValidate);
        }
        return charToValidate;
    }

    char CheckForPositiveIntegersExceptPreceding0(string inputString, int characterIndex, char charToValidate)
    {
        match = Regex.Match(charToValidate.ToString(), "([0-9]+)");
        if (!match.Success)
        {
            char empty = '\0';
            charToValidate = empty;
            return empty;
        }
        else if (charToValidate == '0' && characterIndex == 0)
        {
            if (inputString != "")
            {
                inputfiled.text = "";
            }
            char empty = '\0';  //Set charToValidate to null
            charToValidate = empty;
            return empty;
        }
        return charToValidate;
    }


    void CheckForZero(string inputString)
    {
        if (inputType == InputTypes.PositiveIntegersWithoutPreceding0)
        {
            if (inputString != "")
            {
                // "0" becomes empty and "007" becomes "7"; the rewritten text is already in that
                // form, so the change it raises leaves it alone.
                if (int.Parse(inputString) == 0)
                {
                    inputfiled.text = "";
                }
                else
                {
                    inputfiled.text = int.Parse(inputString).ToString();
                }
            }
        }
    }
}
