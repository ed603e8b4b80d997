/*
 * Handles one of ten single-number buttons whose stake lives in DoubleMainSCript.SsingleNumber, at
 * the index parsed from the object's name. While Globals.isbetplace is set, a left click adds the
 * chip value, or the minimum when that is higher. Otherwise a left click takes one chip off. Each
 * change is logged for undo under the object's tag. GUIUpdate redraws the stake marker and hides
 * the win marker, once at Start and after every click that gets past the checks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DoubleJPSsingleBetbuttonScript : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Indexed by the parsed name, so a name outside 0–9 throws here.
    /// </summary>
    public static DoubleJPSsingleBetbuttonScript[] m_DoubleJPSsingleBetbuttonScript = new DoubleJPSsingleBetbuttonScript[10];
    public int currentButton;
    public Transform ButtonImageTransform;
    public Transform m_win;
    private void Start()
    {
        currentButton = int.Parse(gameObject.name);
        // The children BetInsterImage and WinImage are looked up by name; GUIUpdate uses the first
        // without a null test.
        ButtonImageTransform = transform.Find("BetInsterImage");
        m_win = transform.Find("WinImage");
        GUIUpdate();
        m_DoubleJPSsingleBetbuttonScript[currentButton] = this;
    }

    public void GUIUpdate()
    {
        currentButton = int.Parse(gameObject.name);
        m_DoubleJPSsingleBetbuttonScript[currentButton] = this;
        // The stake marker is visible only while the stake is non-zero.
        ButtonImageTransform.gameObject.SetActive(DoubleMainSCript.SsingleNumber[currentButton] == 0 ? false : true);
        ButtonImageTransform.Find("BetValue").GetComponent<UnityEngine.UI.Text>().text = DoubleMainSCript.SsingleNumber[currentButton].ToString();
        ButtonImageTransform.Find("BetNumber").GetComponent<UnityEngine.UI.Text>().text = gameObject.name;

        // The slot was just set to this object, so these tests reach its own WinImage, which every
        // redraw hides.
        if (m_DoubleJPSsingleBetbuttonScript[int.Parse(gameObject.name)] != null)
        {
            if (m_DoubleJPSsingleBetbuttonScript[int.Parse(gameObject.name)].m_win != null)
            {
                if (m_DoubleJPSsingleBetbuttonScript[int.Parse(gameObject.name)].m_win.gameObject != null)
                {
                    m_DoubleJPSsingleBetbuttonScript[int.Parse(gameObject.name)].m_win.gameObject.SetActive(false);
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
        // Both adding and removing need a chip, so an unset chip stops a left click here.
        if (DoubleMainSCript.chipSelected == 0 && eventData.button == PointerEventData.InputButton.Left)
        {
            Globals.Server_Error = "Please select a chip";
            MessageBox.Show(Globals.Server_Error);
            return;
        }

        if (eventData.button == PointerEventData.InputButton.Left && Globals.isbetplace)
        {

            // Example: stake 0, chip 5 and minimum 10 give betinc 10.
            int betinc = CheckBetLimit();
            // Only one cell is staked, so one betinc of free points is enough.
            if (DoubleMainSCript.Balance - Globals.TotalBet >= betinc)
            {
                // The maximum is tested with the chip value, not with betinc.
                if (DoubleMainSCript.SsingleNumber[currentButton] + DoubleMainSCript.chipSelected > Globals.m_doubleSSingleMaxLimit)
                {
                    Globals.Server_Error = "You Reached to " + Globals.m_doubleSSingleMaxLimit.ToString();
                    MessageBox.Show(Globals.Server_Error);
                }
                else
                {
                    // Only a first stake on an empty cell takes a bet slot; being exactly at the
                    // limit refuses it.
                    if (DoubleMainSCript.SsingleNumber[currentButton] == 0)
                    {
                        if (Globals.doublebetCount == Globals.doublebetCountLimit)
                        {
                            Globals.Server_Error = "Bet Limit reached";
                            MessageBox.Show(Globals.Server_Error);
                            return;
                        }
                        Globals.doublebetCount++;
                    }
                    DoubleChanceSound.objDoubleChanceSound.BetClick();
                    DoubleMainSCript.SsingleNumber[currentButton] = DoubleMainSCript.SsingleNumber[currentButton] + betinc;
                    DoubleMainSCript.TotalBet = DoubleMainSCript.TotalBet + betinc;
                    DoubleMainSCript.AddToDoubleUndo(new string[]
                    {
                    gameObject.tag
                },
               new int[]
                   {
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
            // Remainder after taking one chip off. Example: stake 15, chip 5, minimum 10 leaves 10
            // and is allowed; stake 10 leaves 5 and shows the minimum instead. A stake can reach 0
            // only when the minimum is 0 or less.
            int minlmt = DoubleMainSCript.SsingleNumber[currentButton] - DoubleMainSCript.chipSelected;
            if (minlmt >= Globals.m_doubleSSingleMinLimit)
            {
                MinusBet();
            }
            else if (minlmt <= Globals.m_doubleSSingleMaxLimit)
            {
                Globals.Server_Error = "Minimum Play Point is " + Globals.m_doubleSSingleMinLimit.ToString();
                MessageBox.Show(Globals.Server_Error);
                return;
            }
        }
        // The early returns above skip this redraw.
        GUIUpdate();
    }
    /// <summary>
    /// Logs the negative undo entry before changing the stake; the guard keeps the stake from going
    /// below 0. Removal never lowers doublebetCount.
    /// </summary>
    private void MinusBet()
    {
        if (DoubleMainSCript.SsingleNumber[currentButton] >= DoubleMainSCript.chipSelected)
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
            DoubleMainSCript.SsingleNumber[currentButton] = DoubleMainSCript.SsingleNumber[currentButton] - DoubleMainSCript.chipSelected;
            DoubleMainSCript.TotalBet -= DoubleMainSCript.chipSelected;
        }
    }
    /// <summary>
    /// Single-cell form of the limit rule: the minimum replaces the chip, with a message, when
    /// stake plus chip would fall short of it.
    /// </summary>
    private int CheckBetLimit()
    {
        if (DoubleMainSCript.SsingleNumber[currentButton] + DoubleMainSCript.chipSelected < Globals.m_doubleSSingleMinLimit)
        {
            MessageBox.Show("Lower Limit is " + Globals.m_doubleSSingleMinLimit.ToString());
            return Globals.m_doubleSSingleMinLimit;
        }
        return DoubleMainSCript.chipSelected;
    }
}
