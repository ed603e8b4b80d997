/// <summary>
/// Value type pairing a bet's number array with its quantity.
/// </summary>
public struct MyCart
{
    public int[] myBets { get; set; }
    public int myQuantity { get; set; }

    public MyCart(int[] betsVal, int quantityVal) : this()
    {
        myBets = betsVal;
        myQuantity = quantityVal;
    }
}
