/// <summary>
/// Value type pairing a bet string with a quantity; assigning it copies both fields, so changing a
/// copy leaves the original unchanged.
/// </summary>
public struct TDMyCart
{
    public string myBet;
    public int myQuantity;
}
