/*
 * Handles one Keno number button: a left click toggles that number into or out of the shared
 * KenoMainScript.Bet list and recolours the button. Picks are capped at ten through
 * KenoMainScript.BetCount. Clicks are ignored while an auto-spin is running. For games whose
 * dr_type contains "F", picks are only accepted while more than five seconds of the countdown
 * remain. After each click that reaches PlacingBets while the Keno UI is interactable, the
 * selected-bets display is rebuilt.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Text;

public class BetButtonScript : MonoBehaviour, IPointerClickHandler
{
    private bool betFlag;
    string currentButton = "";
    void Start()
    {
        betFlag = false;
        // Trim strips any of the listed letters from both ends of the name, so "Button12" becomes
        // "12"; the name must end in digits, since int.Parse reads it on every pick.
        currentButton = gameObject.name.Trim(new char[] { 'B', 'u', 't', 'o', 'n' });
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if(AutoSpinControler.thisObj != null && AutoSpinControler.thisObj.spin!=0 ) return;
        if (Encoding.UTF8.GetString(Globals.GameList[Globals.CurrentGameNumber].dr_type).Contains("F"))
        {
            // More than five seconds must remain: 0:00:06 is accepted, 0:00:05 is refused, and any
            // time with a minute or hour left passes.
            if ((Globals.timeRemaining.Seconds > 5 && Globals.timeRemaining.Minutes == 0) || Globals.timeRemaining.Minutes > 0 || Globals.timeRemaining.Hours > 0)
            {
                PlacingBets(eventData);
            }
            else
            {
                MessageBox.Show("No more Bets Allowed!");
            }
        }
        else
            PlacingBets(eventData);
    }

    public void PlacingBets(PointerEventData eventData)
    {
        // Nothing happens, not even the UI refresh, while the Keno UI is locked.
        if (KenoMainScript.isKenoUIInteractable)
        {
            if (eventData.button == PointerEventData.InputButton.Left && GetComponent<Button>().interactable)
            {
                KenoMainScript.mainScript.betButtonAudio.Play();
                if (!BetFlag)
                {
                    // Ten picks are the cap; the eleventh shows a message and changes nothing.
                    if (KenoMainScript.BetCount < 10)
                    {
                        BetFlag = true;
                        // Stored indices are zero-based, so button "12" adds 11; deselecting
                        // removes the same value.
                        KenoMainScript.Bet.Add(int.Parse(currentButton) - 1);
                        this.ButtonColorUpdate();
                        KenoMainScript.BetCount++;
                        KenoMainScript.mainScript.clearButton.interactable = true;
                    }
                    else
                    {
                        MessageBox.Show("No more than 10 BETs!");
                    }
                }
                else
                {
                    BetFlag = false;
                    KenoMainScript.Bet.Remove(int.Parse(currentButton) - 1);
                    this.ButtonColorUpdate();
                    KenoMainScript.BetCount--;

                    // Clear is disabled only once the shared list is empty, not merely when this
                    // button is deselected.
                    if (KenoMainScript.Bet.Count == 0)
                    {
                        KenoMainScript.mainScript.clearButton.interactable = false;
                    }
                }
            }
            // Runs even when the click was not a left click or the button was not interactable.
            SelectedBetsScript.SelectedBetsUIUpadate();
        }
    }
    
    public bool BetFlag
    {
        set
        {
            betFlag = value;
        }
        get
        {
            return betFlag;
        }
    }

    public void ButtonColorUpdate()
    {
        if (BetFlag)
        {
            GetComponent<Image>().color = new Color(255 / 255f, 67 / 255f, 67 / 255f, 255 / 255f);
        }
        else
        {
            GetComponent<Image>().color = Color.white;
        }
    }

    /// <summary>
    /// Clears only this button's flag and colour; the shared Bet list and BetCount are left as they
    /// are.
    /// </summary>
    public void Reset()
    {
        BetFlag = false;
        ButtonColorUpdate();
    }

    /// <summary>
    /// The green winning colour lasts until the next ButtonColorUpdate or Reset repaints the
    /// button.
    /// </summary>
    public void changeToWinningColor()
    {
        GetComponent<Image>().color = new Color(67 / 255f, 255 / 255f, 84 / 255f, 255 / 255f);
    }
}
