/*
 * Handles clicks on one Matka bet spot. The left button adds the selected chip to this spot's Bet,
 * or removes the whole bet while MatkaMainScript.DeleteBetFlag is on, and the right button takes
 * one chip back off. Each change updates the shared totals on MatkaMainScript or Globals and
 * pushes an MTKUndo entry onto MatkaMainScript.undoStack. Start reads the spot's limits from
 * Globals by tag, and the Bet setter keeps the chip image in step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// This class implements equation of bet by clicking UI Button.
/// </summary>
/// 
public class MatkaBetButtonScript : MonoBehaviour, IPointerDownHandler
{
    // Game object of image showing bet.
    private GameObject betImage;
    // UI Button for managing interactable
    private Button button;
    /// <summary>
    /// Amount staked on this spot; set it through Bet so the chip image follows.
    /// </summary>
    private int bet;

    /// <summary>
    /// Per-spot limits filled by GetBetLimit; an unlisted tag keeps the values set on the
    /// component.
    /// </summary>
    public float MTK_MinValue, MTK_MaxValue;

    // Custom button click sound
    public AudioSource m_audoSource;

    /// <summary>
    /// Set in every instance's Start, so it refers to whichever bet button started last.
    /// </summary>
    public static MatkaBetButtonScript objmatkaBetButtonScript;

    void Start()
    {
        objmatkaBetButtonScript = this;
        button = GetComponent<Button>();
        GetBetLimit(gameObject.tag);
    }

    public int Bet
    {
        get
        {
            return bet;
        }
        set
        {
            bet = value;

            // A positive value shows the chip image, creating it from
            // MatkaMainScript.mainScript.betPrefab the first time; zero or less hides it. The
            // yellow tint is applied only to an existing image outside delete mode.
            if (bet > 0)
            {
                if (betImage != null)
                {
                    betImage.SetActive(true);
                    betImage.GetComponentInChildren<Text>().text = bet.ToString();
                    if (MatkaMainScript.DeleteBetFlag == false)
                        betImage.GetComponent<Image>().color = Color.yellow;
                }
                else
                {
                    betImage = GameObject.Instantiate(MatkaMainScript.mainScript.betPrefab);
                    betImage.transform.SetParent(transform, false);
                    betImage.GetComponentInChildren<Text>().text = bet.ToString();
                }
            }
            else if (betImage != null)
                betImage.SetActive(false);
        }
    }

    /// <summary>
    /// Method overrided to process button clicking event with mouse activity.
    /// </summary>
    /// <param name="eventData">Data of event.</param>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (!Globals.isMobile)
            m_audoSource.Play();

        if (eventData.button == PointerEventData.InputButton.Left)
        {
            // Betting is refused while Globals.boolInteractable is off or auto spin is looping,
            // and whenever this button is not interactable.
            if ((!Globals.boolInteractable && button.interactable)
                || AutoSpinControler.thisObj.loop)
            {
                MessageBox.Show("No more bets please! ");
                return;
            }
            else if (!button.interactable)
            {
                MessageBox.Show("No more bets please! ");
                return;
            }
            else if (!MatkaMainScript.DeleteBetFlag )
            {
                if (MatkaMainScript.ChipSelected > 0)
                {
                    // chipAdd may exceed the chip when the spot is below its minimum. The balance
                    // check counts the whole table total: UserMoney 100, TotalBet 95 and chipAdd
                    // 10 give 105, so "Low balance" is shown.
                    int chipAdd = CheckBetLimit();
                    if (Globals.UserMoney >= (MatkaMainScript.TotalBet + chipAdd))
                    {
                        // For example, MTK_MaxValue 500, Bet 480 and chipAdd 50 give 530, which is
                        // refused with nothing changed.
                        if (Bet + chipAdd > MTK_MaxValue)
                        {
                            MessageBox.Show("Upper limit is : " + MTK_MaxValue + " in " + gameObject.tag);
                            return;
                        }
                        MatkaMainScript.TotalBet += chipAdd;

                        // The entry records this button and the amount actually added, including
                        // any raise to the minimum.
                        MatkaMainScript.undoStack.Push(new MTKUndo()
                        {
                            cartItem = new MTKCart
                            {
                                Button = this.GetComponent<MatkaBetButtonScript>(),
                                Qty = chipAdd,
                            },
                            operation = Operation.Add,
                        });

                        Bet += chipAdd;


                        MatkaMainScript.mainScript.undoButton.interactable = true;
                    }
                    else
                    {
                        MessageBox.Show("Low balance");
                    }
                }
                else
                {
                    MessageBox.Show("Please select a Chip");
                }
            }
            else
            {
                if (Bet > 0 )
                {
                    // Delete mode removes the whole stake in one step, recorded as a single Remove
                    // entry.
                    MatkaMainScript.undoStack.Push(new MTKUndo()
                    {
                        cartItem = new MTKCart
                        {
                            Button = this.GetComponent<MatkaBetButtonScript>(),
                            Qty = Bet,
                        },
                        operation = Operation.Remove,
                    });
                    
                    MatkaMainScript.TotalBet -= Bet;
                    Bet = 0;

                    // Once Globals.TotalBet is zero, the last-bet button is shown and is enabled
                    // only if previousBet has entries; double-up is hidden.
                    if (Globals.TotalBet == 0.0f)
                    {
                        MatkaMainScript.mainScript.lastBetButton.gameObject.SetActive(true);
                        MatkaMainScript.mainScript.lastBetButton.interactable
                         = MatkaMainScript.previousBet.Count == 0 ? false : true;
                        MatkaMainScript.mainScript.doubleUpButton.gameObject.SetActive(false);
                    }
                }
                else
                {
                    MessageBox.Show("Nothing to delete");
                }
            }
        }
        else if (eventData.button == PointerEventData.InputButton.Right)
        {
            if ((!Globals.boolInteractable && this.button.interactable) || AutoSpinControler.thisObj.loop)
            {
                MessageBox.Show("No more bets please! ");
                return;
            }
            else if (!this.button.interactable)
            {
                MessageBox.Show("No more bets please! ");
                return;
            }
            else if (!MatkaMainScript.DeleteBetFlag)
            {
                // A right click goes ahead only if the remaining stake stays at or above the
                // minimum. With minimum 10, Bet 15 and chip 5, 10 remains and the chip is removed;
                // Bet 12 would leave 7 and shows the lower-limit message.
                int chipAmount = this.Bet - MatkaMainScript.ChipSelected;
                if (chipAmount >= MTK_MinValue)
                {
                    this.MinusBet();
                }
                else if (chipAmount <= MTK_MinValue)
                {
                    MessageBox.Show("Lower Limit is " + MTK_MinValue);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Returns what one left click adds: the selected chip, or the full minimum when Bet plus the
    /// chip is still below it. For example, minimum 10, Bet 0 and chip 5 return 10.
    /// </summary>
    public int CheckBetLimit()
    {
        print(Bet.ToString() + "  " + gameObject.name);
        if ((Bet + MatkaMainScript.ChipSelected) < MTK_MinValue)
        {
            MessageBox.Show("Lower Limit is " + MTK_MinValue);
            return (int)MTK_MinValue;
        }
        return MatkaMainScript.ChipSelected;
    }
    /// <summary>
    /// This method implements equation of bet
    /// </summary>
    void MinusBet()
    {
        // Removes one selected chip from this spot and from Globals.TotalBet; a stake smaller than
        // the chip is left unchanged.
        if (bet >= MatkaMainScript.ChipSelected)
        {
            MatkaMainScript.undoStack.Push(new MTKUndo()
            {
                cartItem = new MTKCart
                {
                    Button = this.GetComponent<MatkaBetButtonScript>(),
                    Qty = MatkaMainScript.ChipSelected,
                },
                operation = Operation.Remove,
            });
            Globals.TotalBet -= MatkaMainScript.ChipSelected;

            Bet -= MatkaMainScript.ChipSelected;

            if (Globals.TotalBet == 0.0f)
            {
                MatkaMainScript.mainScript.lastBetButton.gameObject.SetActive(true);
                MatkaMainScript.mainScript.lastBetButton.interactable
                    = MatkaMainScript.previousBet.Count == 0 ? false : true;
                MatkaMainScript.mainScript.doubleUpButton.gameObject.SetActive(false);
            }
        }
    }

    void GetBetLimit(string tag)
    {
        // Tags are matched exactly, and each case copies its min and max pair from Globals.
        switch (tag)
        {
            case "Metro_Akda":
                MTK_MinValue = Globals.MTK_Akda_MinValue;
                MTK_MaxValue = Globals.MTK_Akda_MaxValue;
                break;
            case "Metro_SP":
                MTK_MinValue = Globals.MTK_SP_MinValue;
                MTK_MaxValue = Globals.MTK_SP_MaxValue;
                break;
            case "Metro_DP":
                MTK_MinValue = Globals.MTK_DP_MinValue;
                MTK_MaxValue = Globals.MTK_DP_MaxValue;
                break;
            case "Metro_Triple":
                MTK_MinValue = Globals.MTK_Triple_MinValue;
                MTK_MaxValue = Globals.MTK_Triple_MaxValue;
                break;
        }
    }
}
