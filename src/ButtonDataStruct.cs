/// <summary>
/// One entry of Globals.ButtonStack: the chip amounts of one bet action, which the UpDown total sums.
/// </summary>
public struct ButtonDataStruct
{
    public int[] BetAmount;
}
