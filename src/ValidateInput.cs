/*
 * Filters each character typed into the TMP_InputField on this GameObject by the chosen InputTypes
 * rule, returning the character (possibly changed) or '\0' to drop it. For every rule except
 * UpperCaseChars, each value change also runs CheckForZero, then CheckLimit. CheckForZero strips
 * leading zeros and moves focus to a neighbouring input field once this one is full. CheckLimit
 * caps the number at upperLimit. Start must run first, since it fetches the field and registers
 * both hooks.
 */
using UnityEngine;
using TMPro;
using System;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Security.Cryptography;


/// <summary>
/// Selects which per-character rule MyValidate applies; UpperCaseChars also turns off the
/// value-change cleanup, capping and focus moves set up in Start.
/// </summary>
public enum InputTypes
{
    PositiveIntegers,
    PositiveIntegersWithoutPreceding0,
    PositiveIntegersWithZCharacter,
    UpperCaseChars

}

public class ValidateInput : MonoBehaviour

{
    public InputTypes inputType;
    /// <summary>
    /// Only Right and Down cause a focus move in CheckForZero; any other value leaves focus where
    /// it is.
    /// </summary>
    public MoveDirection moveDirection;
    /// <summary>
    /// Zero disables the cap in CheckLimit.
    /// </summary>
    public int upperLimit;
    Match match;
    public TMP_InputField inputfiled;
    public void Start()
    {
        // Replaces any Inspector value with the input field on this GameObject, so the component
        // must sit beside one.
        inputfiled = GetComponent<TMP_InputField>();
        inputfiled.onValidateInput += delegate (string input, int charIndex, char addedChar) { return MyValidate(input, charIndex, addedChar); };

        if (inputType != InputTypes.UpperCaseChars)
        {
            // Cleanup runs before the cap, so the cap sees text whose leading zeros are already
            // gone.
            inputfiled.onValueChanged.AddListener(a =>
            {
                CheckForZero(inputfiled.text);
                CheckLimit();
            });
        }
    }

    /// <summary>
    /// Empty or unparsable text becomes 0 and is never capped. Example: with upperLimit 50, text
    /// "73" becomes "50"; that assignment raises the value-change hook again, where 50 is not above
    /// 50, so it stops.
    /// </summary>
    void CheckLimit()
    {
        int val;
        int.TryParse(inputfiled.text, out val);

        if (upperLimit != 0)
        {
            if (val > upperLimit)
            {
                inputfiled.text = upperLimit.ToString();
            }
        }
    }

    private char MyValidate(string inputString, int characterIndex, char charToValidate)
    {
        switch (inputType)
        {
            case InputTypes.PositiveIntegers:
                charToValidate = CheckForPositiveIntegers(characterIndex, charToValidate);
                break;

            case InputTypes.PositiveIntegersWithoutPreceding0:
                charToValidate = CheckForPositiveIntegersExceptPreceding0(inputString, characterIndex, charToValidate);
                break;

            case InputTypes.PositiveIntegersWithZCharacter:
                charToValidate = CheckForPositiveIntegersWithZCharacter(inputString, characterIndex, charToValidate);
                break;

            case InputTypes.UpperCaseChars:
                charToValidate = CheckForUpperCaseCharacter(inputString, characterIndex, charToValidate);
                break;
            default:
                break;
        }
        return charToValidate;
    }

    /// <summary>
    /// Accepts only the ASCII digits 0 to 9, since the pattern is tested against a one-character
    /// string.
    /// </summary>
    char CheckForPositiveIntegers(int characterIndex, char charToValidate)
    {
        match = Regex.Match(charToValidate.ToString(), "([0-9]+)");
        if (!match.Success)
        {
            charToValidate = '\0';
        }
        return charToValidate;
    }

    char CheckForPositiveIntegersExceptPreceding0(string inputString, int characterIndex, char charToValidate)
    {
        match = Regex.Match(charToValidate.ToString(), "([0-9]+)");
        if (!match.Success)
        {
            charToValidate = '\0';
            return '\0';
        }
        else
        {
            // A zero typed at the very start is rejected, and if the field already holds text it
            // is also emptied, so typing '0' in front of "25" leaves "".
            if (charToValidate == '0' && characterIndex == 0)
            {
                if (inputString != "")
                {
                    inputfiled.text = "";
                }
                charToValidate = '\0';
                return '\0';
            }
            else
            {
                return charToValidate;
            }
        }
    }

    /// <summary>
    /// 'z', 'Z' and '0' all become 'Z', so zero is shown as Z. A digit or Z is accepted only if not
    /// already in the text: with "12", a typed '1' is dropped, 'z' gives "12Z", and a later '0' is
    /// dropped because Z is present.
    /// </summary>
    char CheckForPositiveIntegersWithZCharacter(string inputString, int characterIndex, char charToValidate)
    {
        if (charToValidate == 'Z' || charToValidate == 'z' || charToValidate == '0')
        {
            charToValidate = 'Z';
        }
        match = Regex.Match(charToValidate.ToString(), "([0-9]+)");
        if (!inputString.Contains(charToValidate.ToString()))
        {
            if (match.Success)
            {
                return charToValidate;
            }
            else if (charToValidate == 'Z')
            {
                return charToValidate;
            }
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

    /// <summary>
    /// Letters and ASCII digits pass, with lower case raised to upper, so 'q' enters as 'Q';
    /// anything else is dropped.
    /// </summary>
    char CheckForUpperCaseCharacter(string inputString, int characterIndex, char charToValidate)
    {
        match = Regex.Match(charToValidate.ToString(), "([0-9a-zA-Z]+)");
        if (match.Success)
        {
            match = Regex.Match(charToValidate.ToString(), "([a-z]+)");
            if (match.Success)
            {
                return char.ToUpper(charToValidate);
            }
            else
            {
                return charToValidate;
            }
        }
        else
        {
            charToValidate = '\0';
            return '\0';
        }
    }

    void CheckForZero(string inputString)
    {
        // Rewrites the text as its int value, so "007" becomes "7" and "0" or "000" becomes empty.
        // int.Parse needs the text to form an int; the digit-only filter for this rule keeps out
        // non-digits.
        if (inputType == InputTypes.PositiveIntegersWithoutPreceding0)
        {
            if (inputString != "")
            {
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

        print(inputfiled.text);

        // Focus moves only when this field is selected and its text length has reached
        // characterLimit; with a characterLimit of 0 the length test always holds.
        if (EventSystem.current.currentSelectedGameObject == gameObject)
        {
            Selectable curselectable = null;
            if (inputfiled.characterLimit <= inputfiled.text.Length)
            {
                if (moveDirection == MoveDirection.Right)
                {
                    Selectable right = inputfiled.FindSelectableOnRight();
                    TMP_InputField nextInputField = right != null ? right.GetComponent<TMP_InputField>() : null;
                    curselectable = nextInputField;
                    if (nextInputField != null)
                    {
                        EventSystem.current.SetSelectedGameObject(curselectable.gameObject);
                    }
                    else
                    {
                        Selectable down = inputfiled.FindSelectableOnDown();
                        curselectable = down != null ? down.GetComponent<TMP_InputField>() : null;


                        Selectable curselectableLeft = null;

                        while (curselectable != null)
                        {
                            Selectable left = curselectable.FindSelectableOnLeft();
                            curselectable = left != null ? left.GetComponent<TMP_InputField>() : null;
                            if (curselectable != null)
                            {
                                print(curselectable.gameObject.name);
                                curselectableLeft = curselectable;
                            }
                        }

                        if (curselectableLeft != null)
                        {
                            EventSystem.current.SetSelectedGameObject(curselectableLeft.gameObject);
                        }

                    }
                }
                else if (moveDirection == MoveDirection.Down)
                {
                    Selectable down = inputfiled.FindSelectableOnDown();
                    TMP_InputField nextInputField = down != null ? down.GetComponent<TMP_InputField>() : null;
                    curselectable = nextInputField;
                    if (nextInputField != null)
                    {
                        EventSystem.current.SetSelectedGameObject(curselectable.gameObject);
                    }
                }
            }
        }
    }

}
