/*
 * Filters the characters typed into the attached InputField according to inputType, and clears the
 * field whenever its whole text parses to zero. onValidateInput is called for each added
 * character, and the field inserts the returned char; returning (char)0 rejects it.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class ValidateInputScript : MonoBehaviour
{

    public InputTypes1 inputType;
    /// <summary>
    /// Holds the last regex result, which is read only straight after being set.
    /// </summary>
    private Match match;

    public void Start()
    {
        InputField inputField = GetComponent<InputField>();
        inputField.onValidateInput += delegate (string input, int charIndex, char addedChar) 
        { 
            return MyValidate(input, charIndex, addedChar);
        };
        GetComponent<InputField>().onValueChanged.AddListener(
        delegate
        {
            CheckForZero(GetComponent<InputField>().text);
        });
    }

    private char MyValidate(string inputString, int characterIndex, char charToValidate)
    {
        // Input types with no case pass every character through unchanged.
        switch (inputType)
        {
            case InputTypes1.PositiveIntegers:
                charToValidate = CheckForPositiveIntegers(characterIndex, charToValidate);
                break;
            case InputTypes1.PositiveIntegersExceptPreceding0:
                charToValidate = CheckForPositiveIntegersExceptPreceding0(characterIndex, charToValidate);
                break;
            case InputTypes1.PositiveIntegersWithZCharacter:
                charToValidate = CheckForPositiveIntegersWithZCharacter(characterIndex, charToValidate);
                break;
        }

        return charToValidate;
    }

    //This function is to get only positive integers in the input field
    private char CheckForPositiveIntegers(int characterIndex, char charToValidate)
    {
        // Only one character is tested, so the pattern amounts to a digit check.
        match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");
        if (!match.Success)
            charToValidate = (char)0;
        return charToValidate;
    }

    //This function is to get only positive integers in the input field except preceding 0
    private char CheckForPositiveIntegersExceptPreceding0(int characterIndex, char charToValidate)
    {
        match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");
        if (!match.Success)
        {
            charToValidate = (char)0;
            return (char)0;
        }
        else if (charToValidate == '0' && characterIndex == 0)
        {
            charToValidate = (char)0;
            return (char)0;
        }

        return charToValidate;
    }

    //This function is to get only positive integers in the input field, with a leading 0 or z turned into Z
    private char CheckForPositiveIntegersWithZCharacter(int characterIndex, char charToValidate)
    {
        match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");
        if (!match.Success)
        {
            // Z or z at the first position is stored as uppercase 'Z', and any letter elsewhere is
            // rejected.
            if ((charToValidate == 'Z' || charToValidate == 'z') && characterIndex == 0)
            {
                charToValidate = (char)90;
                return (char)90;
            }
            else
            {
                charToValidate = (char)0;
                return (char)0;
            }
        }
        else if (charToValidate == '0' && characterIndex == 0)
        {
            charToValidate = (char)90;
            return (char)90;
        }
        return charToValidate;
    }

    //This function is to clear the input field when its value is zero
    private void CheckForZero(string inputString)
    {
        int value;
        // Example: "000" parses to 0 and is wiped, while "Z5" fails TryParse and stays. Clearing
        // fires onValueChanged again with "", which the empty check skips.
        if (inputString != "" && int.TryParse(inputString, out value) && value == 0)
        {
            gameObject.GetComponent<InputField>().text = "";
        }

    }

}
