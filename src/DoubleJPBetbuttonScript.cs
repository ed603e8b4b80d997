/*
 * Handles presses on one of the numbered bet buttons, whose object name parsed as an integer
 * indexes DoubleMainSCript.DoubleNumber. A left press adds a stake when Globals.isbetplace is true
 * and removes one chip when it is false. Each change checks the balance, the per-number maximum,
 * the minimum and how many distinct numbers hold bets, and is logged with AddToDoubleUndo. When
 * DoubleMainSCript.boolFamily is set, the press applies to a whole group of numbers built by
 * getArray or F2Array, chosen by which of the F1 and F2 buttons is interactable. Afterwards every
 * button's label is refreshed through GUIUpdate.
 */
using Drarolia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DoubleJPBetbuttonScript : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// ButtonImageTransform is the child that shows the stake and number; m_win is the win marker
    /// that each refresh hides.
    /// </summary>
    public Transform ButtonImageTransform, m_win;
    public int currentButton;
    string betval = "";
    public GameObject butttonParent;
    /// <summary>
    /// Holds the group of two-digit names filled by getArray or F2Array for family bets.
    /// </summary>
    private string[] Num;
    /// <summary>
    /// The amount the last plus press added, as returned by CheckBetLimit.
    /// </summary>
    public int tempbet;

    // Start is called before the first frame update
    void Start()
    {
        // The object name must parse as an integer, or this throws.
        currentButton = int.Parse(gameObject.name);
        ButtonImageTransform = transform.Find("BetInsterImage");
        m_win= transform.Find("WinImage");

        GUIUpdate();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // A false Globals.boolInteractable blocks every press with a message.
        if (!Globals.boolInteractable)
        {
            MessageBox.Show("No More Bets Allowed");
            return;
        }

        if (!DoubleMainSCript.boolFamily)
        {
            Debug.Log("Enter ======");
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                if (Globals.isbetplace == true)
                {
                    Debug.Log("BET PLUS");
                    // CheckBetLimit may raise the stake to the minimum; with a minimum of 10 and a
                    // 5 chip on an empty number, 10 is placed.
                    tempbet = CheckBetLimit();
                    // The balance minus the bets already placed must cover the new stake.
                    if (DoubleMainSCript.Balance - Globals.TotalBet >= tempbet)
                    {
                        // Adding the selected chip must not push the number past
                        // m_doubleDoubleMaxLimit.
                        if (DoubleMainSCript.DoubleNumber[currentButton] + DoubleMainSCript.chipSelected > Globals.m_doubleDoubleMaxLimit)
                        {
                            MessageBox.Show(Globals.Server_Error = "You Reached to " + Globals.m_doubleDoubleMaxLimit.ToString());
                        }
                        else
                        {
                            // A number going from no stake to some stake counts toward
                            // doublebetCountLimit; adding to an existing stake does not.
                            if (DoubleMainSCript.DoubleNumber[currentButton] == 0)
                            {
                                if (Globals.doublebetCount == Globals.doublebetCountLimit)
                                {
                                    MessageBox.Show(Globals.Server_Error = "Bet Limit reached");
                                    return;
                                }
                                Globals.doublebetCount++;
                            }
                            DoubleChanceSound.objDoubleChanceSound.BetClick();
                            DoubleMainSCript.DoubleNumber[currentButton] += tempbet;
                            DoubleMainSCript.TotalBet += tempbet;
                            // Each undo entry pairs this button's tag with its index and the
                            // signed amount.
                            DoubleMainSCript.AddToDoubleUndo(new string[] { tag }, new int[] { currentButton }, new int[] { tempbet });
                        }
                    }
                    else
                    {
                        MessageBox.Show(Globals.Server_Error = "Low Points");
                    }
                }
                else if (Globals.isbetplace == false)
                {
                    Debug.Log("BET MINUS");
                    if (DoubleMainSCript.chipSelected == 0)
                    {
                        if (eventData.button == PointerEventData.InputButton.Right)
                        {
                            Globals.Server_Error = "Please select a chip";
                            MessageBox.Show(Globals.Server_Error);
                            return;
                        }
                    }
                    // Removal is allowed only if the remaining stake stays at or above the
                    // minimum; with a stake of 15 and a minimum of 10, a 5 chip leaves 10 and is
                    // allowed, while a 10 chip leaves 5 and shows the minimum message.
                    int value = DoubleMainSCript.DoubleNumber[currentButton] - DoubleMainSCript.chipSelected;
                    if(value >= Globals.m_doubleDoubleMinLimit)
                    {
                        MinusBet();
                    }
                    else
                    {
                        if (value <= Globals.m_doubleDoubleMaxLimit)
                        {
                            Globals.Server_Error = "Minimum Play Point is " + Globals.m_doubleDoubleMinLimit.ToString();
                            MessageBox.Show(Globals.Server_Error);
                            return;
                        }

                    }

                }
            }
            // In single mode only this button is refreshed.
            GUIUpdate();
        }
        else
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                if (Globals.isbetplace == true)
                {
                    Debug.Log("not Enter ======");
                    Debug.Log("BET PLUS");
                    // If both F buttons are interactable, F2Array runs last, so its group is the
                    // one used.
                    if (DoubleMainSCript.objDoubleMainSCript.F1Button.GetComponent<Button>().interactable == true)
                    {
                        getArray();
                    }
                    if (DoubleMainSCript.objDoubleMainSCript.F2Button.GetComponent<Button>().interactable == true)
                    {
                        F2Array();
                    }
                    // Each number in the group is treated like a single press; a low-balance or
                    // maximum message is shown for each failing number and the loop goes on, but
                    // reaching the count limit stops the rest of the group.
                    for (int i = 0; i < Num.Length; i++)
                    {
                        currentButton = int.Parse(Num[i]);
                        // CheckBetLimit reads currentButton, which is why currentButton is pointed
                        // at each group number in turn.
                        tempbet = CheckBetLimit();
                        if (DoubleMainSCript.Balance - Globals.TotalBet >= tempbet)
                        {
                            if (DoubleMainSCript.DoubleNumber[currentButton] + DoubleMainSCript.chipSelected > Globals.m_doubleDoubleMaxLimit)
                            {
                                MessageBox.Show(Globals.Server_Error = "You Reached to " + Globals.m_doubleDoubleMaxLimit.ToString());
                            }
                            else
                            {
                                if (DoubleMainSCript.DoubleNumber[currentButton] == 0)
                                {
                                    if (Globals.doublebetCount == Globals.doublebetCountLimit)
                                    {
                                        MessageBox.Show(Globals.Server_Error = "Bet Limit reached");
                                        break;
                                    }
                                    Globals.doublebetCount++;
                                }
                                DoubleChanceSound.objDoubleChanceSound.BetClick();
                                DoubleMainSCript.DoubleNumber[currentButton] += tempbet;
                                DoubleMainSCript.TotalBet += tempbet;
                                DoubleMainSCript.AddToDoubleUndo(new string[] { tag }, new int[] { currentButton }, new int[] { tempbet });
                            }
                        }
                        else
                        {

                            MessageBox.Show(Globals.Server_Error = "Low Points");
                        }
                    }
                    // Restores currentButton to this button's own number after the loop.
                    currentButton = int.Parse(gameObject.name);
                }
                else if (Globals.isbetplace == false)
                {
                    if (DoubleMainSCript.objDoubleMainSCript.F1Button.GetComponent<Button>().interactable == true)
                    {
                        getArray();
                    }
                    if (DoubleMainSCript.objDoubleMainSCript.F2Button.GetComponent<Button>().interactable == true)
                    {
                        F2Array();
                    }
                    Debug.Log("BET MINUS");
                    for (int i = 0; i < Num.Length; i++)
                    {
                        currentButton = int.Parse(Num[i]);
                        if (DoubleMainSCript.chipSelected == 0)
                        {
                            if (eventData.button == PointerEventData.InputButton.Right)
                            {
                                Globals.Server_Error = "Please select a chip";
                                MessageBox.Show(Globals.Server_Error);
                                return;
                            }
                        }
                        // Uses the same remaining-stake rule as single mode, but the first number
                        // that would fall below the minimum ends the loop, leaving the numbers
                        // before it already reduced.
                        int value = DoubleMainSCript.DoubleNumber[currentButton] - DoubleMainSCript.chipSelected;
                        if (value >= Globals.m_doubleDoubleMinLimit)
                        {
                            MinusBet();
                        }
                        else
                        {
                            if (value <= Globals.m_doubleDoubleMaxLimit)
                            {
                                Globals.Server_Error = "Minimum Play Point is " + Globals.m_doubleDoubleMinLimit.ToString();
                                MessageBox.Show(Globals.Server_Error);
                                return;
                            }

                        }
                    }
                }
            }
            // Every button is refreshed because a family bet touches many numbers.
            for (int i = 0; i < DoubleMainSCript.DoubleBetbutton.Length; i++)
            {
                DoubleMainSCript.DoubleBetbutton[i].GetComponent<DoubleJPBetbuttonScript>().GUIUpdate();
            }

        }
    }
    // for Array F2
    void F2Array()
    {
        // Fixed set of 20: the ten doubles and the ten pairs whose digits differ by 5.
        Num = new string[] { "00", "11", "22", "33", "44", "55", "66", "77", "88", "99", "05", "16", "27", "38", "49", "50", "61", "72", "83", "94" };

    }
    /// <summary>
    /// Group version of CheckBetLimit: if any number in Num would still be under the minimum after
    /// one chip, the minimum is returned for all of them.
    /// </summary>
    private int CheckBetLimits()
    {
        bool flag = false;
        for (int i = 0; i < Num.Length; i++)
        {
            Debug.Log(DoubleMainSCript.DoubleNumber[int.Parse(Num[i])] + ".." + DoubleMainSCript.chipSelected + ".." + Globals.m_doubleDoubleMinLimit);
            if (DoubleMainSCript.DoubleNumber[int.Parse(Num[i])] + DoubleMainSCript.chipSelected < Globals.m_doubleDoubleMinLimit)
            {
                flag = true;
                break;
            }
            Debug.Log(flag);
        }
        if (flag == true)
        {
            MessageBox.Show("Lower Limit is " + Globals.m_doubleDoubleMinLimit);
            return Globals.m_doubleDoubleMinLimit;
        }
        else
        {
            return DoubleMainSCript.chipSelected;
        }
    }
    void getArray()
    {
        betval = DoubleMainSCript.DoubleNumber[currentButton].ToString();
        int[] a = new int[2];

        // Splits this button's number into tens and units, so 27 gives 2 and 7; equal digits,
        // digits 5 apart and all other pairs each build a different group.
        a[0] = int.Parse(gameObject.name) / 10;
        a[1] = int.Parse(gameObject.name) % 10;

        if (a[0] == a[1])
        {
            fourNumArray(a[0]);
        }
        else if (System.Math.Abs(a[0] - a[1]) == 5)
        {
            fourNumArray1(a[0], a[1]);
        }
        else
        {
            eightNumArray1(a[0], a[1]);
        }
    }
    /// <summary>
    /// Pairs each digit with its partner 5 away. For 13, both digits are 4 or less, giving partners
    /// 6 and 8, and the result is 18, 81, 63, 36, 68, 86, 13, 31.
    /// </summary>
    void eightNumArray1(int num1, int num3)
    {
        Num = new string[8];
        int num2, num4;
        if (num1 <= 4 && num3 <= 4)
        {
            num2 = num1 + 5;
            num4 = num3;
            num3 = num4 + 5;
        }
        else if (num1 > 4 && num3 > 4)
        {
            num2 = num1 - 5;
            num4 = num3;
            num3 = num4 - 5;
        }
        else if (num1 > num3)
        {
            num2 = num1 - 5;
            num4 = num3 + 5;
        }
        else
        {
            num2 = num1 + 5;
            num4 = num3 - 5;
        }
        Num[0] = num1.ToString() + num3.ToString();
        Num[1] = num3.ToString() + num1.ToString();

        Num[2] = num2.ToString() + num4.ToString();
        Num[3] = num4.ToString() + num2.ToString();

        Num[4] = num2.ToString() + num3.ToString();
        Num[5] = num3.ToString() + num2.ToString();

        Num[6] = num1.ToString() + num4.ToString();
        Num[7] = num4.ToString() + num1.ToString();
    }
    /// <summary>
    /// For digits 5 apart, e.g. 2 and 7, the result is 22, 77, 27, 72.
    /// </summary>
    void fourNumArray1(int num1, int num2)
    {
        betval = DoubleMainSCript.DoubleNumber[currentButton].ToString();
        Num = new string[4];
        Num[0] = num1.ToString() + num1.ToString();
        Num[1] = num2.ToString() + num2.ToString();

        Num[2] = num1.ToString() + num2.ToString();
        Num[3] = num2.ToString() + num1.ToString();
    }

    /// <summary>
    /// For a double, 33 gives 33, 38, 83, 88 and 77 gives 77, 72, 27, 22.
    /// </summary>
    void fourNumArray(int num)
    {
        betval = DoubleMainSCript.DoubleNumber[currentButton].ToString();
        Num = new string[4];
        Num[0] = num.ToString() + num.ToString();
        if (num < 5)
        {
            Num[1] = num.ToString() + (num + 5).ToString();
            Num[2] = (num + 5).ToString() + num.ToString();
            Num[3] = (num + 5).ToString() + (num + 5).ToString();
        }
        else
        {
            Num[1] = num.ToString() + (num - 5).ToString();
            Num[2] = (num - 5).ToString() + num.ToString();
            Num[3] = (num - 5).ToString() + (num - 5).ToString();
        }
    }




    /// <summary>
    /// Removes exactly one chip and logs a negative undo amount; a stake smaller than the chip is
    /// left unchanged.
    /// </summary>
    void MinusBet()
    {
        if (DoubleMainSCript.DoubleNumber[currentButton] >= DoubleMainSCript.chipSelected)
        {
            DoubleMainSCript.AddToDoubleUndo(new string[] { tag }, new int[] { currentButton }, new int[] { -DoubleMainSCript.chipSelected });
            DoubleMainSCript.DoubleNumber[currentButton] -= DoubleMainSCript.chipSelected;
            DoubleMainSCript.TotalBet -= DoubleMainSCript.chipSelected;
        }
     }
    /// <summary>
    /// Returns the minimum instead of the chip when the new total would fall below it; an empty
    /// number with a 5 chip and a minimum of 10 returns 10, so the stake starts at the minimum.
    /// </summary>
    private int CheckBetLimit()
    {
        if (DoubleMainSCript.DoubleNumber[currentButton] + DoubleMainSCript.chipSelected < Globals.m_doubleDoubleMinLimit)
        {
            MessageBox.Show("Lower Limit is " + Globals.m_doubleDoubleMinLimit);
            return Globals.m_doubleDoubleMinLimit;
        }
        else
        {
            return DoubleMainSCript.chipSelected;
        }
    }
    public void GUIUpdate()
    {
        
        currentButton = int.Parse(gameObject.name);
        // Each refresh registers this script in m_DoubleJPBetbuttonScript under its number, so
        // that table is filled once every button has run Start.
        DoubleMainSCript.m_DoubleJPBetbuttonScript[currentButton] = this;

        ButtonImageTransform.Find("BetValue").GetComponent<Text>().text = DoubleMainSCript.DoubleNumber[currentButton].ToString();
        // The stake badge is shown only for a non-zero stake.
        ButtonImageTransform.gameObject.SetActive(DoubleMainSCript.DoubleNumber[currentButton] == 0 ? false : true);

        ButtonImageTransform.Find("BetNumber").GetComponent<Text>().text = gameObject.name;

        // Hides the win marker on every refresh.
        if (DoubleMainSCript.m_DoubleJPBetbuttonScript[int.Parse(gameObject.name)] != null && DoubleMainSCript.m_DoubleJPBetbuttonScript[int.Parse(gameObject.name)].m_win!= null && DoubleMainSCript.m_DoubleJPBetbuttonScript[int.Parse(gameObject.name)].m_win.gameObject != null)
        {
            DoubleMainSCript.m_DoubleJPBetbuttonScript[int.Parse(gameObject.name)].m_win.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Refreshes another button, found by name under butttonParent, without going through that
    /// button's script; the shown amount comes from DoubleNumber.
    /// </summary>
    public void G(string num, string betval)
    {
        int currentButton = int.Parse(num);
        GameObject temp= butttonParent.transform.Find(num).gameObject;

        Transform ButtonImageTransform = temp.transform.Find("BetInsterImage");
        ButtonImageTransform.gameObject.SetActive(DoubleMainSCript.DoubleNumber[currentButton] == 0 ? false : true);

        temp.transform.Find("BetInsterImage").Find("BetValue").GetComponent<Text>().text = DoubleMainSCript.DoubleNumber[currentButton].ToString();

        temp.transform.Find("BetInsterImage").Find("BetNumber").GetComponent<Text>().text = num;

        if (DoubleMainSCript.m_DoubleJPBetbuttonScript[int.Parse(temp.name)] != null && DoubleMainSCript.m_DoubleJPBetbuttonScript[int.Parse(temp.name)].m_win != null && DoubleMainSCript.m_DoubleJPBetbuttonScript[int.Parse(temp.name)].m_win.gameObject != null)
        {
            DoubleMainSCript.m_DoubleJPBetbuttonScript[int.Parse(temp.name)].m_win.gameObject.SetActive(false);
        }
    }
}
