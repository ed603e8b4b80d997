/*
 * Restricts what can be typed into one table field and moves focus on once the field is full.
 * Start hooks MyValidate into the field's per-character validation. MyValidate dispatches on
 * inputType and returns the character to insert, or the null character, which the field drops.
 * Every mode except UpperCaseChars also gets a value-change listener that clears zero values,
 * strips leading zeros and advances the cursor, then clamps to upperLimit. Zero handling and
 * cursor moves are skipped while either FB_Table family flag is on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using System.Text.RegularExpressions;
public class FB_TableElementValidation : MonoBehaviour
{
    /// <summary>
    /// Picks the validator MyValidate applies. A value outside the switch lets every character
    /// through unchanged.
    /// </summary>
    public InputTypes inputType;
    /// <summary>
    /// Where CheckForZero sends focus once the field fills: Right or Down. Any other value leaves
    /// focus in place.
    /// </summary>
    public MoveDirection moveDirection;
    /// <summary>
    /// 0 means no limit.
    /// </summary>
    public int upperLimit;
    
    private Match match;
    public TMP_InputField inputfiled;
    #region MethodsForValidating
    public void Start()
    {
        inputfiled = GetComponent<TMP_InputField>();
        inputfiled.onValidateInput += delegate (string input, int charIndex, char addedChar) { return MyValidate(input, charIndex, addedChar); };
        // UpperCaseChars fields get no value-change listener, so they are never zero-cleared,
        // advanced or clamped.
        if(inputType != InputTypes.UpperCaseChars)
        {
            inputfiled.onValueChanged.AddListener(delegate
            {
                // CheckForZero may rewrite the text before CheckLimit clamps the result. Any
                // change it makes raises onValueChanged again, nested inside this call.
                CheckForZero(inputfiled.text);
                CheckLimit();
            });
        }
        
    }

    /// <summary>
    /// Checking with the max value
    /// </summary>
    private void CheckLimit()
    {
        // int.TryParse gives 0 for text that is not a number or is longer than int can hold, such as ten nines.
        int.TryParse(inputfiled.text, out int _currentValue);
        // With a limit of 500, "750" becomes "500". A limit of 0 clamps nothing.
        if (upperLimit != 0 && _currentValue > upperLimit)
        {
            inputfiled.text = upperLimit.ToString();
        }
        
    }

    /// <summary>
    /// Validation of Inputs if wrong returns \0.
    /// </summary>
    /// <param name="inputString"></param>
    /// <param name="characterIndex"></param>
    /// <param name="charToValidate"></param>
    /// <returns></returns>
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

        }

        return charToValidate;
    }
    /// <summary>
    /// For PositiveIntegers only 0-9
    /// </summary>
    /// <param name="characterIndex"></param>
    /// <param name="charToValidate"></param>
    /// <returns></returns>
    private char CheckForPositiveIntegers(int characterIndex, char charToValidate)
    {
        // Only one character is tested, so only '0' to '9' pass.
        match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");
        if (!match.Success)
        {

            charToValidate = (char)0;
        }

        return charToValidate;
    }

    /// <summary>
    /// For PositiveIntegersWithoutPreceding0, 0 cannot exist at the first place.
    /// </summary>
    /// <param name="inputString"></param>
    /// <param name="characterIndex"></param>
    /// <param name="charToValidate"></param>
    /// <returns></returns>
    private char CheckForPositiveIntegersExceptPreceding0(string inputString, int characterIndex, char charToValidate)
    {
        match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");
        if (!match.Success)
        {

            charToValidate = (char)0;
            return (char)0;
        }

        // A '0' typed at the start is dropped. If the field already holds text, that text is
        // cleared too, so typing 0 before "25" leaves the field empty instead of "025".
        if (charToValidate == '0' && characterIndex == 0)
        {
            if (inputString != "")
            {
                inputfiled.text = "";
            }
            return (char)0;
        }

        return charToValidate;

    }
    /// <summary>
    /// Z--> only 1 time valid
    /// </summary>
    /// <param name="inputString"></param>
    /// <param name="characterIndex"></param>
    /// <param name="charToValidate"></param>
    /// <returns></returns>
    private char CheckForPositiveIntegersWithZCharacter(string inputString, int characterIndex, char charToValidate)
    {
        // 'z', 'Z' and '0' are all turned into 'Z', so a typed zero shows as Z.
        if(charToValidate == 'Z' || charToValidate == 'z' || charToValidate == '0')
            charToValidate = 'Z';
        match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");
        // A character already in the text is refused, and the caret position plays no part. With
        // "4Z" in the field, another 4 or 0 is rejected, while 7 is accepted.
        if (!inputString.Contains(charToValidate.ToString()))
        {

            if (match.Success)
            {
                return charToValidate;
            }
            else
            {
                // Z is the only character other than a digit that gets through.
                if (charToValidate == 'Z') return charToValidate;
                charToValidate = (char)0;
                return (char)0;
            }
        }
        else
        {
            charToValidate = (char)0;
            return (char)0;
        }
    }

    /// <summary>
    /// For Random Letters
    /// </summary>
    /// <param name="inputString"></param>
    /// <param name="characterIndex"></param>
    /// <param name="charToValidate"></param>
    /// <returns></returns>
    private char CheckForUpperCaseCharacter(string inputString, int characterIndex, char charToValidate)
    {
        // Letters and digits pass, and a lowercase letter comes back upper-cased, so 'a' is
        // inserted as 'A'.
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
        else
        {
            charToValidate = (char)0;
            return (char)0;
        }


    }

    /// <summary>
    /// Cursor Navigation
    /// </summary>
    /// <param name="inputString"></param>
    private void CheckForZero(string inputString)
    {
        
        // In family mode FB_Table mirrors the value across cells, so neither zero handling nor
        // focus movement takes place here.
        if (FB_Table.Isfamily2 || FB_Table.Isfamily1) return;
        Selectable temp = null;
        Selectable zeroObj = null;
        // The text is parsed again: "0" or "00" empties the field, and "007" becomes "7".
        if (inputType == InputTypes.PositiveIntegersWithoutPreceding0 && inputString != "")
        {
            if (int.Parse(inputString) == 0)            //if value is zero then set input feild textt blank
            {
                inputfiled.text = "";    
            }
            else
                inputfiled.text = int.Parse(inputString).ToString();
        }

        // Only the selected field moves focus, so text written from code into other fields does
        // not move the cursor.
        if (EventSystem.current.currentSelectedGameObject != gameObject)
        {
            return;
        }

        // Focus moves once the text reaches characterLimit. A characterLimit of 0 meets this test
        // for any text.
        if (inputfiled.characterLimit <= inputfiled.text.Length)
        {
            if (moveDirection == MoveDirection.Right)
            {
                temp = inputfiled.FindSelectableOnRight()?.GetComponent<TMP_InputField>();        //Get This Selectable InputField then  Get that element right side selectable is InputFiled or not
                if (temp != null)
                {
                    EventSystem.current.SetSelectedGameObject(temp.gameObject);
                    return;
                }
                else
                {
                    // At the end of a row, steps down one field and then walks left for as long as
                    // input fields continue, so focus lands on the first field of the next row. If
                    // the field below has no input field to its left, focus stays where it is.
                    temp = inputfiled.FindSelectableOnDown()?.GetComponent<TMP_InputField>();      //Get This Selectable InputField then  Get that element bottomside selectable is InputFiled or not
                    byte k = 0;
                    while (temp!=null)
                    {
                        temp = temp.FindSelectableOnLeft()?.GetComponent<TMP_InputField>();              //shiftting left side element till else part or empty space
                        if (temp != null)
                        {
                            print(temp.gameObject.name);
                            zeroObj = temp;
                        }
                        k++;
                    }
                    if (zeroObj != null)
                    {
                        EventSystem.current.SetSelectedGameObject(zeroObj.gameObject);
                        return;
                    }
                }
            }
            else if (moveDirection == MoveDirection.Down)
            {
                // On the bottom row there is no field below, so focus stays where it is.
                temp = inputfiled.FindSelectableOnDown()?.GetComponent<TMP_InputField>();
                if (temp != null)
                {
                    EventSystem.current.SetSelectedGameObject(temp.gameObject);
                }
            }
        }
        
    }
    #endregion
}
