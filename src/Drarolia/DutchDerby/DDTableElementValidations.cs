/*
 * Filters typing in a three-character input field according to inputType. Each typed character
 * first passes MyValidate through onValidateInput, where returning '\0' drops it. For every type
 * except UpperCaseChars, each text change then runs CheckForZero and CheckLimit. CheckForZero also
 * moves focus onward once the field is full, but not while DDTable has a family or odd/even mode
 * on.
 */
using TMPro;
using UnityEngine;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Drarolia.DutchDerby {
    public class DDTableElementValidations : MonoBehaviour
    {
        public InputTypes inputType;
        public MoveDirection moveDirection;
        /// <summary>
        /// 0 means no limit. Any other value is the ceiling CheckLimit clamps the parsed text to.
        /// </summary>
        public int upperLimit;
        Match match;
        public TMP_InputField inputfiled;

        public void Start()
        {
            inputfiled = GetComponent<TMP_InputField>();
            inputfiled.characterLimit = 3;
            inputfiled.onValidateInput += delegate (string input, int charIndex, char addedChar) { return MyValidate(input, charIndex, addedChar); };
            if (inputType != InputTypes.UpperCaseChars)
            {
                inputfiled.onValueChanged.AddListener((string s) => { CheckForZero(inputfiled.text); CheckLimit(); });
            }
        }

        /// <summary>
        /// Text that does not parse, such as a 'Z' entry, counts as 0 and is never clamped. With
        /// upperLimit 500, typing 999 rewrites the text to "500". That write raises onValueChanged
        /// again, and since 500 is not above the limit the clamp stops there.
        /// </summary>
        void CheckLimit()
        {
            int v;
            if (!int.TryParse(inputfiled.text, out v)) v = 0;
            if (upperLimit != 0)
                if (v > upperLimit)
                    inputfiled.text = upperLimit.ToString();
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
            }

            return charToValidate;
        }

        /// <summary>
        /// The regex runs on one character, so this amounts to a 0 to 9 test.
        /// </summary>
        char CheckForPositiveIntegers(int characterIndex, char charToValidate)
        {
            match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");
            if (!match.Success)
            {
                charToValidate = '\0';
            }

            return charToValidate;
        }

        /// <summary>
        /// Rejects non-digits and a '0' typed at position 0. If the field already holds text at
        /// that moment it is emptied, so "25" with the caret at the start becomes empty.
        /// </summary>
        char CheckForPositiveIntegersExceptPreceding0(string inputString, int characterIndex, char charToValidate)
        {
            match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");

            if (!match.Success)
            {
                return charToValidate = (char)0;
            }

            if (charToValidate == '0' && characterIndex == 0)
            {
                if(inputString != "")
                {
                    inputfiled.text = "";
                }    
                return charToValidate = (char)0;
            }

            return charToValidate;
        }


        /// <summary>
        /// Maps 'Z', 'z' and '0' to 'Z', then accepts a digit or 'Z' only if that character is not
        /// already in the text, so no symbol repeats. With "12", typing '1' is refused and '3'
        /// gives "123", and a second '0' is refused because 'Z' is present.
        /// </summary>
        char CheckForPositiveIntegersWithZCharacter(string inputString, int characterIndex, char charToValidate)
        {
            if (charToValidate == 'Z' || charToValidate == 'z' || charToValidate == '0') charToValidate = 'Z';
            match = Regex.Match(charToValidate.ToString(), @"([0-9]+)");
            if (!inputString.Contains(charToValidate.ToString()))
            {
                if (match.Success)
                {
                    return charToValidate;
                }
                else
                {
                    if(charToValidate == 'Z')
                    {
                        return charToValidate;
                    }    
                    
                    return charToValidate = (char)0;
                }
            }
            else
            {
                return charToValidate = (char)0;
            }
        }

        /// <summary>
        /// Accepts only letters and digits and upper-cases a to z, so 'q' becomes 'Q'.
        /// </summary>
        char CheckForUpperCaseCharacter(string inputString, int characterIndex, char charToValidate)
        {

            match = Regex.Match(charToValidate.ToString(), @"([0-9a-zA-Z]+)");
            if (match.Success)
            {
                match = Regex.Match(charToValidate.ToString(), @"([a-z]+)");

                if (match.Success)
                {
                    return charToValidate = char.ToUpper(charToValidate);
                }
                return charToValidate;
            }
            else
            {
                return charToValidate = (char)0;

            }
        }

        /// <summary>
        /// Returns at once in any DDTable mode. For PositiveIntegersWithoutPreceding0, all-zero
        /// text such as "00" is cleared and other text is normalised through int.Parse, so "012"
        /// becomes "12".
        /// </summary>
        void CheckForZero(string inputString)
        {
            if (DDTable.IsEven || DDTable.IsOdd || DDTable.Isfamily1 || DDTable.Isfamily2) return;

            Selectable current_s, sd;
            sd = null;

            if (inputType == InputTypes.PositiveIntegersWithoutPreceding0)
            {
                if (inputString != "")
                    if (int.Parse(inputString) == 0)
                        inputfiled.text = "";
                    else
                        inputfiled.text = int.Parse(inputString).ToString();
            }
            // Focus only moves from the field the user is typing in, and only once its length
            // reaches characterLimit (3).
            if (EventSystem.current.currentSelectedGameObject != this.gameObject) return;
            if (inputfiled.characterLimit <= inputfiled.text.Length)
            {
                if (moveDirection == MoveDirection.Right)
                {
                    var right = this.inputfiled.FindSelectableOnRight();
                    var ins = right != null ? right.GetComponent<TMP_InputField>() : null;
                    current_s = ins;
                    if (ins == null)
                    {
                        // With nothing to the right, go one field down and keep stepping left, so
                        // sd ends as the leftmost field reached, the start of the next row. The
                        // walk stops when a left neighbour has no TMP_InputField, or when
                        // FindSelectableOnLeft returns null and the chained GetComponent throws
                        // into the catch.
                        var below = inputfiled.FindSelectableOnDown();
                        current_s = below != null ? below.GetComponent<TMP_InputField>() : null;


                        while (current_s != null)
                        {
                            try
                            {
                                current_s = current_s.FindSelectableOnLeft().GetComponent<TMP_InputField>();
                                if (current_s != null) sd = current_s;
                            }
                            catch (System.Exception E)
                            {
                                print(E.Message);
                                current_s = null;
                                break;
                            }
                        }

                        if (sd != null)
                        {
                            EventSystem.current.SetSelectedGameObject(sd.gameObject);
                        }

                    }
                    else
                    {
                        EventSystem.current.SetSelectedGameObject(current_s.gameObject);
                    }
                }
                else if (moveDirection == MoveDirection.Down)
                {

                    // Down mode selects the field below if it has a TMP_InputField.
                    var down = this.inputfiled.FindSelectableOnDown();
                    var ins = down != null ? down.GetComponent<TMP_InputField>() : null;
                    current_s = ins;
                    if (ins != null)
                    {
                        EventSystem.current.SetSelectedGameObject(current_s.gameObject);

                    }
                }  
            }
        }
    }
}
