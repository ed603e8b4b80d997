/*
 * Places one chip across a whole line of bet buttons when a header button is pressed. The button's
 * GameObject name is parsed as its column ID. GetStartIndex and GetRowLenth choose the offset and
 * the button count by play scheme on mobile, and the loops walk
 * MatkaMainScript.mainScript.betButtons in strides of columnLength. OnPointerDown checks the
 * interactable flag, delete mode, chip selection, balance and each button's upper limit before
 * adding the chip to every button in the line and to TotalBet. The line is then recorded on the
 * undo stack as one Horizontal entry.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MatkaHorizontalBet : MonoBehaviour, IPointerDownHandler
{
	private int buttonID;
	public const int columnLength = 10;
    public const int rowLength = 23;
    public const int SPRowLength = 12;
    public const int DPRowLength = 9;

    private Button button;

	private void Start ()
	{
		// The object name must be an integer or int.Parse throws; it is the column offset within
		// the line.
		buttonID = int.Parse (gameObject.name);
        button = this.GetComponent<Button> ();
	}

    public static int GetRowLenth(PlayScheme playScheme)
    {
        if (Globals.isMobile)
        {
            if (playScheme == PlayScheme.SP)
            {
                return SPRowLength;
            }
            else if (playScheme == PlayScheme.DP)
            {
                return DPRowLength;
            }
        }
        return rowLength;
    }
    /// <summary>
    /// On mobile, SP starts at index 10 and DP at 130, otherwise 0; e.g. mobile SP with buttonID 3
    /// visits 13, 23, … 123, which is 12 buttons.
    /// </summary>
    public static int GetStartIndex(PlayScheme playScheme)
    {
        if (Globals.isMobile)
        {
            if (playScheme == PlayScheme.SP)
            {
                return columnLength;
            }
            else if (playScheme == PlayScheme.DP)
            {
                return 130;
            }
        }
        return 0;
    }
    public void OnPointerDown (PointerEventData eventData)
	{
        // Betting is refused while the countdown has locked the table or auto-spin is looping.
        if (Globals.boolInteractable == false || AutoSpinControler.thisObj.loop == true) 
        {
            MessageBox.Show("No more bets please! ");
            return;
        }

        if (MatkaMainScript.DeleteBetFlag == false)
		{
			if (MatkaMainScript.ChipSelected > 0) {
                // May raise the chip to the minimum limit, so the balance check below uses the
                // adjusted value.
                int chipValue = CheckBetLimit();
                // The balance must cover the current total plus the chip on every button in the
                // line; e.g. a chip of 10 on a 23-button line needs TotalBet + 230.
                if (Globals.UserMoney >= MatkaMainScript.TotalBet + chipValue * (GetRowLenth(MatkaMainScript.playScheme)))
                {
                    for (int j = buttonID + GetStartIndex(MatkaMainScript.playScheme); j < buttonID + GetStartIndex(MatkaMainScript.playScheme) + (GetRowLenth(MatkaMainScript.playScheme) * columnLength); j += columnLength)
                    {
                        // The whole line is checked first, so no button changes unless every one
                        // stays within its maximum.
                        if (MatkaMainScript.mainScript.betButtons[j].Bet + chipValue > MatkaMainScript.mainScript.betButtons[j].MTK_MaxValue)
                        {
                            MessageBox.Show("Upper limit is : " + MatkaMainScript.mainScript.betButtons[j].MTK_MaxValue + " in " + MatkaMainScript.mainScript.betButtons[j].gameObject.tag);
                            return;
                        }
                    }
                    for (int i = buttonID + GetStartIndex(MatkaMainScript.playScheme); i < buttonID + GetStartIndex(MatkaMainScript.playScheme) + (GetRowLenth(MatkaMainScript.playScheme) * columnLength); i += columnLength)
					{
                        MatkaMainScript.mainScript.betButtons[i].Bet += chipValue;
                        MatkaMainScript.TotalBet += chipValue;
                    }
                    // Index stores the first button of the line; the scheme is kept only on
                    // mobile, where the start index depends on it.
                    MatkaMainScript.undoStack.Push(new MTKUndo
                    {
                        cartItem = new MTKCart
                        {
                            Button = null,
                            Qty = chipValue,
                            Index = buttonID + GetStartIndex(MatkaMainScript.playScheme)
                        },
                        operation = Operation.Horizontal,
                        scheme = Globals.isMobile? MatkaMainScript.playScheme : PlayScheme.Else
                    });

                    MatkaMainScript.mainScript.undoButton.interactable = true;
                } else {
                    MessageBox.Show("Low balance");
                }
			} else {
                MessageBox.Show("Please select chip!");
            }
		}
		else
		{
            MessageBox.Show("Can't delete all");
        }
	}

    /// <summary>
    /// Returns after checking only the first button of the line. It gives that button's minimum if
    /// the chip would leave it below the minimum, otherwise ChipSelected; e.g. Bet 0, chip 5 and
    /// minimum 10 give 10.
    /// </summary>
    int CheckBetLimit()
    {
        for (int j = buttonID + GetStartIndex(MatkaMainScript.playScheme); j < buttonID + GetStartIndex(MatkaMainScript.playScheme) + (GetRowLenth(MatkaMainScript.playScheme) * columnLength); j += columnLength)
        {
            if (MatkaMainScript.mainScript.betButtons[j].Bet + MatkaMainScript.ChipSelected < MatkaMainScript.mainScript.betButtons[j].MTK_MinValue)
            {
                MessageBox.Show("Lower Limit is " + MatkaMainScript.mainScript.betButtons[j].MTK_MinValue);
                return (int)MatkaMainScript.mainScript.betButtons[j].MTK_MinValue;
            }
            else
            {
                return MatkaMainScript.ChipSelected;
            }
        }
        return 0;
    }
}
