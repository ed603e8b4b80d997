/*
 * Validates a chip being added to or taken from one betting box and returns the box amount that
 * should result. The amount comes back in a GetBetBoxData value with an error text and flag when a
 * check fails. InsertBet checks the balance, then the lower limit on the new total, then the upper
 * limit. MinusBet checks the lower limit on what would remain. The single getBetBoxData field is
 * reset at the start of each call before being filled.
 */
using UnityEngine;

public class BET_CONTROLLER : MonoBehaviour
{
    private GetBetBoxData getBetBoxData;

    /// <summary>
    /// LowerLimit and UpperLimit bound one box's total; subclasses fill them.
    /// </summary>
    public int SelfIndex, LowerLimit, UpperLimit;

    public GetBetBoxData InsertBet(int _curentBoxBet, int _chipvalue)
    {
        ResetStruct();
        if (CheckBalenceLimit(_chipvalue))
        {
            if (CheckChipLimit(_chipvalue, _curentBoxBet))
            {
                if (CheckUpperLimit(_chipvalue, _curentBoxBet))
                {
                    // Example: box 20, chip 10, UpperLimit 100 gives 30.
                    getBetBoxData.Amount = _curentBoxBet + _chipvalue;

                }
                else
                {
                    // On any failed check, InsertBet returns the box's current amount, so a caller
                    // can write it back without losing the bet.
                    getBetBoxData.Amount = _curentBoxBet;
                    getBetBoxData.Error = "UPPER LIMIT REACH" + UpperLimit.ToString();
                    getBetBoxData.IsEroor = true;
                }

            }
            else
            {
                getBetBoxData.Amount = _curentBoxBet;
                getBetBoxData.Error = "LOWER LIMIT IS " + LowerLimit.ToString();
                getBetBoxData.IsEroor = true;
            }

        }
        else
        {
            getBetBoxData.Amount = _curentBoxBet;
            getBetBoxData.Error = "LOW BALENCE";
            getBetBoxData.IsEroor = true;
        }
        return getBetBoxData;
    }
    public GetBetBoxData MinusBet(int _curentBoxBet, int _chipvalue)
    {
        ResetStruct();

        if (CheckTotalbetLimit(_chipvalue))
        {
            if (CheckLowerLimit(_chipvalue, _curentBoxBet))
            {
                getBetBoxData.Amount = _curentBoxBet - _chipvalue;

            }
            else
            {
                // Unlike the other failures, a remove that would drop below LowerLimit returns 0.
                // For example, with LowerLimit 10, box 15 and chip 10, the 5 left is too low, so
                // the box empties.
                getBetBoxData.Amount = 0;
                getBetBoxData.Error = "LOWER LIMIT REACH ";
                getBetBoxData.IsEroor = true;
            }

        }
        else
        {
            getBetBoxData.Amount = _curentBoxBet;
            getBetBoxData.Error = "LOW BALENCE";
            getBetBoxData.IsEroor = true;
        }
        return getBetBoxData;
    }
    private void ResetStruct()
    {
        getBetBoxData.Error = "";
        getBetBoxData.IsEroor = false;
        getBetBoxData.Amount = 0;
    }

    /// <summary>
    /// Returns true for any input.
    /// </summary>
    public bool CheckTotalbetLimit(int chipamount)
    {
        return true;
    }

    public bool CheckBalenceLimit(int chipamount)
    {
        // The chip is priced at Globals.GameMrp per unit. Example: TotalBetPlay 90, chip 2,
        // GameMrp 5 and Balance 100 give 100 ≤ 100, which is accepted.
        if ((GameController.TotalBetPlay + (chipamount * Globals.GameMrp)) <= GameController.Balance)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool CheckUpperLimit( int chip_value, int currentBet)
    {
        // The limit itself is allowed: 90 plus 10 with UpperLimit 100 passes.
        if (currentBet + chip_value <= UpperLimit)
        {
            return true;

        }
        else
        {
            print(" chip " + chip_value.ToString() + "_curentBoxBet  " + currentBet.ToString());
            return false;
        }
    }
    public bool CheckChipLimit(int chip, int currentBet)
    {
        // Tests the total after adding: with LowerLimit 10, an empty box and a chip of 5, the
        // total is 5 and the chip is refused.
        if ((chip + currentBet) >= LowerLimit)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool CheckLowerLimit(int chip_value, int currentBet)
    {
        if ((currentBet - chip_value) >= LowerLimit)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

   
}
