/*
 * Places the selected chip on all ten cells of one column of Matka bet buttons with a single
 * press. The column index comes from the GameObject's name, and the column covers betButtons[ID*10
 * .. ID*10+9]. Before any bet changes, the press is refused when betting is closed, autospin is
 * running, delete mode is on, no chip is selected, the balance is short or any cell would pass its
 * maximum. A successful press pushes one Vertical undo entry and enables the undo button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MatkaVerticalBet : MonoBehaviour, IPointerDownHandler {

    /// <summary>
    /// Parsed from the GameObject's name in Start, so the name must be an integer.
    /// </summary>
    int buttonID;
    public const int columnLength = 10;
    private Button button;


    void Start () {
        buttonID = int.Parse(gameObject.name);
        button = GetComponent<Button>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Bets are refused while the global interactable flag is off or the autospin loop runs.
        if(!Globals.boolInteractable || AutoSpinControler.thisObj.loop)
        {
            MessageBox.Show("No more bets please! ");
        }
        else{
            // While the delete flag is set, a press only shows a message.
            if(!MatkaMainScript.DeleteBetFlag)
            {
                if(MatkaMainScript.ChipSelected > 0)
                {
                    int tempx = CheckBetLimit();
                    // The amount for all ten cells is checked against the balance, since the loop below
                    // adds it to all ten cells.
                    if(Globals.UserMoney >= MatkaMainScript.TotalBet + tempx * columnLength)
                    {
                        // For buttonID 3 this covers cells 30 to 39. The first pass only checks,
                        // so a cell over its maximum aborts before any cell changes.
                        for (int i = buttonID * columnLength; i < (buttonID*columnLength) + columnLength; i++)
                        {
                            if(MatkaMainScript.mainScript.betButtons[i].Bet + tempx > MatkaMainScript.mainScript.betButtons[i].MTK_MaxValue)
                            {
                                MessageBox.Show("Upper limit is : " + MatkaMainScript.mainScript.betButtons[i].MTK_MaxValue + "in " 
                                    + MatkaMainScript.mainScript.betButtons[i].gameObject.tag);
                                return;
                            }
                        }

                        for (int i = buttonID * columnLength; i < (buttonID * columnLength) + columnLength; i++)
                        {
                            MatkaMainScript.mainScript.betButtons[i].Bet += tempx;
                            MatkaMainScript.TotalBet += tempx;
                        }

                        // One entry records the whole column through its index and the amount per
                        // cell. Button is null because no single button applies.
                        MTKUndo undo = new MTKUndo();
                        MTKCart cart = new MTKCart();
                        cart.Button = null;
                        cart.Qty = tempx;
                        cart.Index = buttonID;
                        undo.cartItem = cart;
                        undo.operation = Operation.Vertical;
                        undo.scheme = PlayScheme.Else;
                        MatkaMainScript.undoStack.Push(undo);
                        MatkaMainScript.mainScript.undoButton.interactable = true;
                    }
                    else
                    {
                        MessageBox.Show("Low balance");
                    }
                    
                }
                else{
                    MessageBox.Show("Please select chip!");
                }
            }
            else{
                MessageBox.Show("Can't delete all");
            }
        }
    }
    /// <summary>
    /// Returns the amount to place on each cell. The while body returns on its first pass, so only
    /// the first cell of the column is compared with its minimum. Example: chip 5, existing bet 0
    /// and minimum 10 show a message and return 10, so the column needs 100 of balance. A chip of
    /// 20 returns 20 unchanged.
    /// </summary>
    int CheckBetLimit()
    {
        int i = buttonID * columnLength;
        while(i < (buttonID * columnLength) + columnLength)
        {
			if(MatkaMainScript.mainScript.betButtons[i].Bet + MatkaMainScript.ChipSelected < MatkaMainScript.mainScript.betButtons[i].MTK_MinValue)
			{
				MessageBox.Show("Lower Limit is " + MatkaMainScript.mainScript.betButtons[i].MTK_MinValue);
                return (int)MatkaMainScript.mainScript.betButtons[i].MTK_MinValue;
			}
            return MatkaMainScript.ChipSelected;
        }
        return 0;
    }
}
