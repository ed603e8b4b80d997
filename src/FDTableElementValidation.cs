/*
 * Filters typed characters in a TMP input field by inputType. After each change it strips leading
 * zeros, caps the value at upperLimit, and moves focus to a neighbouring field once the field is
 * full. Start hooks MyValidate into onValidateInput for every type, and hooks CheckForZero
 * followed by CheckLimit into onValueChanged for every type except UpperCaseChars. A validator
 * rejects a character by returning '\0'.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;
public class FDTableElementValidation : MonoBehaviour
{
    /// <summary>
    /// Chooses the validator in MyValidate; a type with no case there lets every character through.
    /// </summary>
    public InputTypes inputType;
    /// <summary>
    /// Only Right and Down move the focus on; other values leave it where it is.
    /// </summary>
    public MoveDirection moveDirection;
    /// <summary>
    /// A value of 0 turns the cap off.
    /// </summary>
    public int upperLimit;
    
    Match match;

    public TMPro.TMP_InputField inputfiled;

    public void Start()
    {
        inputfiled = GetComponent<TMPro.TMP_InputField>();
        inputfiled.onValidateInput += (string input, int charIndex, char addedChar) => { return MyValidate(input, charIndex, addedChar); };
        if (inputType != InputTypes.UpperCaseChars)
            inputfiled.onValueChanged.AddListener((string a) => { CheckForZero(inputfiled.text); CheckLimit(); });
    }
    /// <summary>
    /// Empty or non-numeric text counts as 0. With upperLimit 50, entering "75" rewrites the text
    /// to "50".
    /// </summary>
    void CheckLimit()
    {

        int temp;
        if (!int.TryParse(inputfiled.text, out temp))
            temp = 0;
        if (upperLimit != 0)
        {
            if (temp > upperLimit)
            {
                inputfiled.text = upperLimit.ToString();
            }
        }
    }

    char MyValidate(string inputString, int characterIndex, char charToValidate)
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
        }

        return charToValidate;
    }

    char CheckForPositiveIntegers(int characterIndex, char charToValidate)
    {

        match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");

        if (!match.Success)
            charToValidate = '\0';
        return charToValidate;
    }

    /// <summary>
    /// Accepts digits only. A '0' at index 0 is rejected, and if the field already holds text the
    /// whole field is cleared, so typing 0 in front of "5" empties it rather than giving "05".
    /// </summary>
    char CheckForPositiveIntegersExceptPreceding0(string inputString, int characterIndex, char charToValidate)
    {
        match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");
        if (!match.Success)
        {
            charToValidate = '\0';
            return '\0';
        }
        if (charToValidate == '0' && characterIndex == 0)
        {
            if (inputString != "")
            {
                inputfiled.text = "";
            }
            charToValidate = '\0';
            return '\0';
        }
        return charToValidate;
    }

    /// <summary>
    /// 'Z', 'z' and '0' all become 'Z', and any character already in the text is rejected, so each
    /// digit and Z can appear once. For example, typing 1, 0, 1 into an empty field gives "1", then
    /// "1Z", and the second 1 is dropped.
    /// </summary>
    char CheckForPositiveIntegersWithZCharacter(string inputString, int characterIndex, char charToValidate)
    {
        if (charToValidate == 'Z' || charToValidate == 'z' || charToValidate == '0')
            charToValidate = 'Z';
        match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");

        if (!inputString.Contains(charToValidate.ToString()))
        {
            if (match.Success)
            {
                return charToValidate;
            }
            else
            {
                if (charToValidate == 'Z')
                    return charToValidate;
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
    /// Letters and digits pass, lowercase letters are upper-cased ('a' becomes 'A'), and anything
    /// else is rejected.
    /// </summary>
    char CheckForUpperCaseCharacter(string inputString, int characterIndex, char charToValidate)
    {
        match = Regex.Match(charToValidate.ToString(), @"([0-9a-zA-Z]+)");
        if (match.Success)
        {
            match = Regex.Match(charToValidate.ToString(), @"([a-z]+)");
            if (match.Success)
            {
                return char.ToUpper(charToValidate);
            }
            else
                return charToValidate;
        }
        else
        {
            charToValidate = '\0';
            return '\0';
        }
    }

    /// <summary>
    /// Does nothing while GameManager4D has any of family1, family2, odd or even set. Otherwise it
    /// normalises the text and auto-advances the focus, but only for the field that currently has
    /// focus.
    /// </summary>
    void CheckForZero(string inputString)
    {
        if (GameManager4D.objgameManager4D.family2 || GameManager4D.objgameManager4D.family1 || GameManager4D.objgameManager4D.odd
           || GameManager4D.objgameManager4D.even)
            return;
        Selectable moveTo;
        Selectable moveTo1 = null;
        // Rewriting through int.Parse turns "0" or "000" into an empty field and "007" into "7".
        if (inputType == InputTypes.PositiveIntegersWithoutPreceding0 && inputString != "")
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
        print(inputfiled.text);
        if (EventSystem.current.currentSelectedGameObject != this.gameObject)
            return;
        // The field counts as full once its text length reaches characterLimit.
        if (inputfiled.characterLimit <= inputfiled.text.Length)
        {
            // Moves to the right neighbour. If there is none, it drops to the field below and
            // steps left as far as it can, selecting the furthest field reached, which is the
            // start of the next row when at least one step succeeds.
            if (moveDirection == MoveDirection.Right)
            {
                // GetComponent is called only when FindSelectableOnRight finds a neighbour, so an
                // edge field without a right neighbour gets null here.
                Selectable right = inputfiled.FindSelectableOnRight();
                moveTo = right != null ? right.GetComponent<TMPro.TMP_InputField>() : null;
                if (moveTo != null)
                {
                    EventSystem.current.SetSelectedGameObject(moveTo.gameObject);
                }
                else
                {
                    Selectable below = inputfiled.FindSelectableOnDown();
                    moveTo = below != null ? below.GetComponent<TMPro.TMP_InputField>() : null;
                    byte i = 0;
                    while (moveTo != null)
                    {
                        Selectable left = moveTo.FindSelectableOnLeft();
                        moveTo = left != null ? left.GetComponent<TMPro.TMP_InputField>() : null;
                        if (moveTo != null)
                        {
                            print(moveTo.gameObject.name);
                            moveTo1 = moveTo;
                        }
                        i++;
                    }
                    if (moveTo1 != null)
                        EventSystem.current.SetSelectedGameObject(moveTo1.gameObject);

                }
            }
            else if (moveDirection == MoveDirection.Down)
            {
                Selectable down = inputfiled.FindSelectableOnDown();
                moveTo = down != null ? down.GetComponent<TMPro.TMP_InputField>() : null;
                if (moveTo != null)
                {
                    EventSystem.current.SetSelectedGameObject(moveTo.gameObject);
                }
            }
        }
    }

}
