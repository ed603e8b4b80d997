/*
 * Controls one of ten single-number buttons backed by DoubleMainSCript.FsingleNumber, indexed by
 * the number in the object's name. With Globals.isbetplace set, a left click stakes the chip
 * value, raised to the minimum when needed; otherwise a left click removes one chip. Every change
 * goes to the undo log under the object's tag. GUIUpdate then redraws the stake marker and hides
 * the win marker.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DoubleJPFsingleBetbuttonScript : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Ten slots, filled by each button's parsed name; a name outside 0–9 throws.
    /// </summary>
    public static DoubleJPFsingleBetbuttonScript[] m_DoubleJPFsingleBetbuttonScript = new DoubleJPFsingleBetbuttonScript[10];
    public int currentButton;
    public Transform ButtonImageTransform;
    public Transform m_win;
    private void Start()
    {
        currentButton = int.Parse(gameObject.name);
        ButtonImageTransform = transform.Find("BetInsterImage");
        m_win = transform.Find("WinImage");
        // GUIUpdate registers the button itself, so calling it before the assignment below still
        // works.
        GUIUpdate();
        m_DoubleJPFsingleBetbuttonScript[currentButton] = this;
    }

    public void GUIUpdate()
    {
        currentButton = int.Parse(gameObject.name);
        m_DoubleJPFsingleBetbuttonScript[currentButton] = this;
        // The marker is shown only for a non-zero stake; both labels are rewritten on each call.
        ButtonImageTransform.gameObject.SetActive(DoubleMainSCript.FsingleNumber[currentButton] == 0 ? false : true);
        ButtonImageTransform.Find("BetValue").GetComponent<UnityEngine.UI.Text>().text = DoubleMainSCript.FsingleNumber[currentButton].ToString();
        ButtonImageTransform.Find("BetNumber").GetComponent<UnityEngine.UI.Text>().text = gameObject.name;

        // The slot holds this object after the assignment above, so its WinImage is hidden on
        // every redraw.
        if (m_DoubleJPFsingleBetbuttonScript[int.Parse(gameObject.name)] != null)
        {
            if (m_DoubleJPFsingleBetbuttonScript[int.Parse(gameObject.name)].m_win != null)
            {
                if (m_DoubleJPFsingleBetbuttonScript[int.Parse(gameObject.name)].m_win.gameObject != null)
                {
                    m_DoubleJPFsingleBetbuttonScript[int.Parse(gameObject.name)].m_win.gameObject.SetActive(false);
                }
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!Globals.boolInteractable)
        {
            MessageBox.Show("No More Bets Allowed");
            return;
        }
        // An unset chip stops any left click, whether it would add or remove.
        if (DoubleMainSCript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Left)
        {
            Globals.Server_Error = "Please select a chip";
            MessageBox.Show(Globals.Server_Error);
            return;
        }

        if (eventData.button == PointerEventData.InputButton.Left && Globals.isbetplace)
        {

            int betinc = CheckBetLimit();
            // One cell only, so betinc alone must fit in the free points.
            if (DoubleMainSCript.Balance - Globals.TotalBet >= betinc)
            {
                // Tested with chipSelected: stake 90, chip 20 and maximum 100 give 110, which
                // refuses the click.
                if (DoubleMainSCript.FsingleNumber[currentButton] + DoubleMainSCript.chipSelected > Globals.m_doubleFSingleMaxLimit)
                {
                    Globals.Server_Error = "You Reached to " + Globals.m_doubleFSingleMaxLimit.ToString();
                    MessageBox.Show(Globals.Server_Error);
                }
                else
                {
                    // Adding to a cell that already has a stake uses no new slot.
                    if (DoubleMainSCript.FsingleNumber[currentButton] == 0)
                    {
                        if (Globals.doublebetCount == Globals.doublebetCountLimit)
                        {
                            Globals.Server_Error = "Bet Limit reached";
                            MessageBox.Show(Globals.Server_Error);
                            return;
                        }
                        Globals.doublebetCount++;
                    }
                    // The stake and total change before the click sound plays and the undo record
                    // is made.
                    DoubleMainSCript.FsingleNumber[currentButton] = DoubleMainSCript.FsingleNumber[currentButton] + betinc;
                    DoubleMainSCript.TotalBet = DoubleMainSCript.TotalBet + betinc;

                    DoubleChanceSound.objDoubleChanceSound.BetClick();
                    DoubleMainSCript.AddToDoubleUndo(new string[]{ gameObject.tag }, new int[]{
                    currentButton
                },
                new int[]
                        {
                    betinc
                        });
                }
            }
            else
            {
                Globals.Server_Error = "Low Points";
                MessageBox.Show(Globals.Server_Error);

            }
        }
        else if (eventData.button == PointerEventData.InputButton.Left && !Globals.isbetplace)
        {
            Debug.Log("BET MINUS");
            if (DoubleMainSCript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Right)
            {
                Globals.Server_Error = "Please select a chip";
                MessageBox.Show(Globals.Server_Error);
                return;
            }
            // What would remain after one chip: stake 30, chip 10 and minimum 20 leave 20, so the
            // removal goes ahead; stake 20 leaves 10 and shows the minimum.
            int minlmt = DoubleMainSCript.FsingleNumber[currentButton] - DoubleMainSCript.chipSelected;
            if (minlmt >= Globals.m_doubleFSingleMinLimit)
            {
                MinusBet();
            }
            else if (minlmt <= Globals.m_doubleFSingleMaxLimit)
            {
                Globals.Server_Error = "Minimum Play Point is " + Globals.m_doubleFSingleMinLimit.ToString();
                MessageBox.Show(Globals.Server_Error);
                return;
            }
        }
        GUIUpdate();
    }
    /// <summary>
    /// Records -chipSelected for undo, then subtracts; the guard keeps the stake at 0 or more.
    /// doublebetCount is not changed by removal.
    /// </summary>
    private void MinusBet()
    {
        if (DoubleMainSCript.FsingleNumber[currentButton] >= DoubleMainSCript.chipSelected)
        {
            DoubleMainSCript.AddToDoubleUndo(new string[]{ gameObject.tag
        },
            new int[]
            {
            currentButton
        },
            new int[]{
            -DoubleMainSCript.chipSelected
        });
            DoubleMainSCript.FsingleNumber[currentButton] = DoubleMainSCript.FsingleNumber[currentButton] - DoubleMainSCript.chipSelected;
            DoubleMainSCript.TotalBet -= DoubleMainSCript.chipSelected;
        }
    }
    /// <summary>
    /// Returns the minimum, with a message, when stake plus chip is below it; otherwise returns the
    /// chip value.
    /// </summary>
    private int CheckBetLimit()
    {
        if (DoubleMainSCript.FsingleNumber[currentButton] + DoubleMainSCript.chipSelected < Globals.m_doubleFSingleMinLimit)
        {
            MessageBox.Show("Lower Limit is " + Globals.m_doubleFSingleMinLimit.ToString());
            return Globals.m_doubleFSingleMinLimit;
        }
        return DoubleMainSCript.chipSelected;
    }
}
