/// <summary>
/// One derby cart entry. A struct, so a copy is filled field by field.
/// </summary>
public struct DerbyMyCart
{
    public int[] myBets;
    public int myQuantity;
    public string myplayOption;
}
