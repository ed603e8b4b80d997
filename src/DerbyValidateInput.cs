/*
 * Filters the characters typed into the attached InputField according to inputType and reacts to
 * each change of its text. Start hooks MyValidate into onValidateInput, where returning '\0' drops
 * the character, and hooks CheckForZero into onValueChanged. CheckForZero normalises fields that
 * refuse a leading zero, enables or clears the next field in a box-combination row, and moves
 * focus on once the field reaches its character limit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class DerbyValidateInput : MonoBehaviour {

	/// <summary>
	/// Any type without a case in MyValidate lets every character through unchanged.
	/// </summary>
	public DerbyInputTypes inputType;

    Match match;

    public void Start()
    {
        InputField inputField = GetComponent<InputField>();

        inputField.onValidateInput += delegate (string input, int charIndex, char addedChar) { return MyValidate(input, charIndex, addedChar); };

        GetComponent<InputField>().onValueChanged.AddListener(delegate { CheckForZero(GetComponent<InputField>().text); });
    }

    private char MyValidate(string inputString, int characterIndex, char charToValidate)
    {
        switch (inputType)
        {
            case DerbyInputTypes.PositiveIntegers:
                charToValidate = CheckForPositiveIntegers(characterIndex, charToValidate);
                break;

            case DerbyInputTypes.PositiveIntegersWithoutPreceding0:
                charToValidate = CheckForPositiveIntegersExceptPreceding0(characterIndex, charToValidate);
                break;

            case DerbyInputTypes.PositiveIntegersWithZCharacter:
                charToValidate = CheckForPositiveIntegersWithZCharacter(inputString, characterIndex, charToValidate);
                break;


            default:
                break;
        }
        return charToValidate;
    }

    private char CheckForPositiveIntegers(int characterIndex, char charToValidate)
    {
        // Only a single character is tested, so the pattern accepts exactly the digits 0–9.
        match = Regex.Match(charToValidate.ToString(), "([0-9]+)");
        if (!match.Success)
        {
            charToValidate = '\0';
        }

        return charToValidate;
    }

    private char CheckForPositiveIntegersExceptPreceding0(int characterIndex, char charToValidate)
    {
        match = Regex.Match(charToValidate.ToString(), "([0-9]+)");
        if (!match.Success)
        {
            charToValidate = '\0';
            return '\0';
        }
		else if(charToValidate=='0' && characterIndex==0){
            charToValidate = '\0';
            return '\0';
        }
        return charToValidate;
    }

    private char CheckForPositiveIntegersWithZCharacter(string inputString, int characterIndex, char charToValidate)
    {
        // Z, z and 0 all become Z, so zero is entered as Z.
        if (charToValidate == 'Z' || charToValidate == 'z' || charToValidate == '0')
        {
            charToValidate = 'Z';
        }

        match = Regex.Match(charToValidate.ToString(), "([0-9]+)");
        // A character already in the text is refused, so each digit or Z appears once: with "3Z",
        // typing 0 turns into Z and is dropped.
        if (!inputString.Contains(charToValidate.ToString()))
        {
            if (match.Success)
                return charToValidate;
            else if (charToValidate == 'Z')
                return charToValidate;
            else
            {
                charToValidate = '\0';
                return '\0';
            }
        }
        else
        {
            charToValidate = '\0';
            return '\0';
        }
    }

    private void CheckForZero(string inputString)
    {
        if (inputType == DerbyInputTypes.PositiveIntegersWithoutPreceding0)
        {
            if (inputString != "")
{
				// Re-parsing strips leading zeros from pasted text, so "007" becomes "7", and text
				// worth zero is cleared; non-numeric or out-of-range text makes int.Parse throw.
				if ((int.Parse (inputString) == 0)) {
						GetComponent<InputField> ().text="";
				} else {
					GetComponent<InputField> ().text = int.Parse (inputString).ToString ();
				}

            }
        }

		Selectable rowinputfield;

		if (gameObject.tag == "BoxCombinationsInputField") {
			if ((rowinputfield = GetComponent<InputField>().FindSelectableOnRight ()) != null) {

					// With a limit of 2 or less, any text enables the right-hand field; a larger
					// limit needs this field to be full. Otherwise the right-hand field is emptied
					// and disabled.
					if (GetComponent<InputField>().characterLimit <= 2) {
							if (GetComponent<InputField>().text.Length > 0) {
								rowinputfield.GetComponent<InputField>().interactable = true;
							} else {
								rowinputfield.GetComponent<InputField>().text = "";
								rowinputfield.GetComponent<InputField>().interactable = false;
							}
					} else {
							if (GetComponent<InputField>().text.Length == GetComponent<InputField>().characterLimit) {
								rowinputfield.GetComponent<InputField>().interactable = true;
							} else {
								rowinputfield.GetComponent<InputField>().text = "";
								rowinputfield.GetComponent<InputField>().interactable = false;
							}
					}
			}
        } 

			// Once the text reaches characterLimit, focus moves right; a field whose parent is
			// named Vertical moves down instead when a field lies below. Both moves need a
			// right-hand neighbour to exist.
			if (GetComponent<InputField>().text.Length >= GetComponent<InputField>().characterLimit) {
				Selectable temp;
				if ((temp = GetComponent<InputField>().FindSelectableOnRight ()) != null) {
	                    
					if (transform.parent.name == "Vertical")
					{
						Selectable below;
						if ((below = GetComponent<InputField>().FindSelectableOnDown()) != null) {
							DerbyMainScript.eventSystem.SetSelectedGameObject (below.gameObject);
							return;
						}
					}
					DerbyMainScript.eventSystem.SetSelectedGameObject (temp.gameObject);
				}
			}
       
    }
}
