/// <summary>
/// Six operation kinds valued 0 to 5 in declared order, so a default Operation is Add.
/// </summary>
public enum Operation
{
    Add,
    All,
    LastBet,
    Remove,
    Vertical,
    Horizontal
}
