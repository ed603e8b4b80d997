/*
 * Applies the same per-character filters, leading-zero cleanup, upper-limit cap and full-field
 * focus moves as ValidateInput, driven by the same InputTypes rules. Start fetches the
 * TMP_InputField on this GameObject and registers the hooks; for rules other than UpperCaseChars,
 * each change runs CheckForZero and then CheckLimit. The difference is that CheckForZero does
 * nothing while CustomizeGameHolder.customizeGameHolder.isprocess is true.
 */
using UnityEngine;
using TMPro;
using System;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Security.Cryptography;


public class ValidateInputPic3 : MonoBehaviour

{
    public InputTypes inputType;
    /// <summary>
    /// Right and Down are the only values that trigger a focus move.
    /// </summary>
    public MoveDirection moveDirection;
    /// <summary>
    /// A value of 0 means no cap.
    /// </summary>
    public int upperLimit;
    Match match;
    public TMP_InputField inputfiled;
    public void Start()
    {
        // Overwrites any Inspector value with the input field on this GameObject.
        inputfiled = GetComponent<TMP_InputField>();
        inputfiled.onValidateInput += delegate (string input, int charIndex, char addedChar) { return MyValidate(input, charIndex, addedChar); };

        if (inputType != InputTypes.UpperCaseChars)
        {
            inputfiled.onValueChanged.AddListener(a =>
            {
                CheckForZero(inputfiled.text);
                CheckLimit();
            });
        }
    }

    /// <summary>
    /// Text that fails to parse counts as 0 and is left alone. With upperLimit 20, "35" is replaced
    /// by "20", and the value-change hook that this raises finds 20 not above 20.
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

    /// <summary>
    /// Picks the checker for inputType; an unhandled value passes the character through.
    /// </summary>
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
    /// Only ASCII digits pass, because the pattern runs on a single character.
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
            // Rejects a leading zero; if text already exists it is cleared, so '0' typed before
            // "8" leaves the field empty.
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
    /// 'z', 'Z' and '0' map to 'Z', and each digit or Z may appear once: with "40" shown as "4Z",
    /// another '0' or '4' is dropped, while '7' is added.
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
    /// Keeps letters and ASCII digits, upper-casing lower-case letters; other characters are
    /// dropped.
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
        // While isprocess is set, leading-zero cleanup, logging and focus moves are all skipped,
        // but CheckLimit still runs afterwards.
        if (CustomizeGameHolder.customizeGameHolder.isprocess)
            return;

        // Normalises the text through int, turning "05" into "5" and all-zero text into "".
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

        // Moves focus only if this field is selected and its length has reached characterLimit,
        // which with a limit of 0 holds for any text.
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
