/// <summary>
/// Value type pairing a string Index with two integer bounds; by default Index is null and both
/// limits are zero.
/// </summary>
public struct SetLimit
{
    public string Index;
    public int LowerLimit;
    public int UpperLimit;
}
