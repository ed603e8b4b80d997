/// <summary>
/// Pairs a cart item with a one-character operation code; the TDMyCart is held by value, so it is
/// copied in and out.
/// </summary>
public struct TDUndo
{
    public TDMyCart cartItem;
    public char operation;
}
