/*
 * Filters what can be typed into the InputField on this GameObject according to inputType, then
 * tidies the value and can move focus onward once the field is full. Start attaches MyValidate to
 * onValidateInput, which runs once per typed character and returns either the character to insert,
 * possibly changed, or '\0' to reject it. For every type except UpperCaseChars, each value change
 * then runs CheckForZero and after it CheckLimit. The match field is shared scratch space that
 * only keeps the last regex result.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
public class AdvanceCanvasInputFeild : MonoBehaviour
{

    public InputTypes inputType;
    public MoveDirection moveDirection;
    public int upperLimit;

    Match match;
    public InputField inputfiled;
    public void Start()
    {
        inputfiled = GetComponent<InputField>();
        inputfiled.onValidateInput += delegate (string input, int charIndex, char addedChar) { return MyValidate(input, charIndex, addedChar); };
        if (inputType != InputTypes.UpperCaseChars)
        {
            inputfiled.onValueChanged.AddListener((a) =>
            {
                CheckForZero(inputfiled.text);
                CheckLimit();
            });
        }
    }
    private void CheckLimit()
    {
        // Empty or non-numeric text counts as 0, as does a value beyond int range.
        int value;
        if (!int.TryParse(inputfiled.text, out value)) value = 0;
        // An upperLimit of 0 means no cap. With upperLimit 500, text "750" is replaced by "500".
        if (upperLimit != 0 && value > upperLimit)
        {
            inputfiled.text = upperLimit.ToString();
        }
    }


    private char MyValidate(string inputString, int characterIndex, char charToValidate)
    {
        // An inputType with no case here lets every character through unchanged.
        switch (inputType)
        {

            case InputTypes.PositiveIntegers: charToValidate = CheckForPositiveIntegers(characterIndex, charToValidate); break;
            case InputTypes.PositiveIntegersWithoutPreceding0: charToValidate = CheckForPositiveIntegersExceptPreceding0(inputString, characterIndex, charToValidate); break;
            case InputTypes.PositiveIntegersWithZCharacter: charToValidate = CheckForPositiveIntegersWithZCharacter(inputString, characterIndex, charToValidate); break;
            case InputTypes.UpperCaseChars: charToValidate = CheckForUpperCaseCharacter(inputString, characterIndex, charToValidate); break;
        }


        return charToValidate; // '\0' == (char)0
    }

    private char CheckForPositiveIntegers(int characterIndex, char charToValidate)
    {
        // The regex sees only the single new character, so this accepts just the ASCII digits 0-9.
        match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");
        if (!match.Success)
        {
            charToValidate = '\0';
        }

        return charToValidate;
    }
    private char CheckForPositiveIntegersExceptPreceding0(string inputString, int characterIndex, char charToValidate)
    {
        match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");
        if (!match.Success)
        {
            return charToValidate = '\0';
        }
        else
        {
            // A zero typed at the very start is refused. If the field already had text, such as
            // "25" with the caret at the front, the whole field is also cleared.
            if (charToValidate == '0' && characterIndex == 0)
            {
                if (inputString != "") inputfiled.text = "";
                return charToValidate = '\0';
            }
        }



        return charToValidate;
    }

    private char CheckForPositiveIntegersWithZCharacter(string inputString, int characterIndex, char charToValidate)
    {
        switch (charToValidate)
        {
            case 'Z': { charToValidate = 'Z'; break; }
            case 'z': { charToValidate = 'Z'; break; }
        }


        // Both 'z' and '0' become 'Z', so zero is entered as Z.
        if (charToValidate == '0') { charToValidate = 'Z'; }

        match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");
        // A character already in the text is refused, so each digit and Z can appear at most once.
        // With "12", typing '1' is refused, 'z' gives "12Z", and a later '0' is refused because Z
        // is present.
        if (!inputString.Contains(charToValidate.ToString()))
        {
            if (!match.Success)
            {
                if (charToValidate == 'Z') { return charToValidate; }

                return charToValidate = '\0';
            }

            return charToValidate;
        }
        return charToValidate = '\0';
    }

    private char CheckForUpperCaseCharacter(string inputString, int characterIndex, char charToValidate)
    {
        // Only letters and digits pass. Lowercase letters are uppercased, so 'b' becomes 'B' and
        // '-' is refused.
        match = Regex.Match(charToValidate.ToString(), @"([0-9a-zA-Z]+)");

        if (match.Success)
        {
            match = Regex.Match(charToValidate.ToString(), @"([a-z]+)");
            if (match.Success)
            {
                return char.ToUpper(charToValidate);
            }
            else
            {
                return charToValidate;
            }
        }
        return charToValidate = '\0';
    }

    private void CheckForZero(string inputString)
    {
        Selectable nextSelection;
        Selectable formerSelecteble = null;
        // Drops leading zeros after each change: "007" becomes "7", and a value that parses to 0,
        // such as "00", empties the field.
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

        // The focus jump only happens for the field the user is typing in, not when this value
        // changes for another reason.
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject != this.gameObject) return;

        // Once the text reaches characterLimit, focus moves to a neighbouring TMP_InputField. The
        // neighbour must carry that component, or it is skipped.
        if (inputfiled.characterLimit <= inputfiled.text.Length)
        {
            if (moveDirection == MoveDirection.Right)
            {
                Selectable rightSelection = inputfiled.FindSelectableOnRight();
                nextSelection = rightSelection != null ? rightSelection.GetComponent<TMPro.TMP_InputField>() : null;
                if (nextSelection != null)
                {
                    UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(nextSelection.gameObject);
                }
                else
                {
                    // With no field to the right, this goes down one row and then walks left for
                    // as long as TMP_InputFields continue. It selects the last one reached, which
                    // is the start of the next row. For example, with A B C above D E F, filling C
                    // goes down to F, walks to E and D, and selects D.
                    Selectable downSelection = inputfiled.FindSelectableOnDown();
                    nextSelection = downSelection != null ? downSelection.GetComponent<TMPro.TMP_InputField>() : null;
                    for (byte i = 0; nextSelection != null; i++) // loop
                    {
                        Selectable leftSelection = nextSelection.FindSelectableOnLeft();
                        nextSelection = leftSelection != null ? leftSelection.GetComponent<TMPro.TMP_InputField>() : null;
                        if (nextSelection != null) print(nextSelection.gameObject.name);
                        if (nextSelection != null) formerSelecteble = nextSelection;
                    }
                    if (formerSelecteble != null) UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(formerSelecteble.gameObject);
                }
            }
            else if (moveDirection == MoveDirection.Down)
            {
                // The Down direction only tries the field directly below and does nothing if there
                // is none.
                Selectable downSelection = inputfiled.FindSelectableOnDown();
                nextSelection = downSelection != null ? downSelection.GetComponent<TMPro.TMP_InputField>() : null;
                if (nextSelection != null)
                {
                    UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(nextSelection.gameObject);
                }
            }
        }
    }
}
