/// <summary>
/// Derby play schemes. MainScheme is 0: the sale packet tests the value against 0.
/// </summary>
public enum BettingScheme
{
    MainScheme,
    Position,
    _1st2ndPosition,
    _1st3rdPosition,
    _2nd3rdPosition,
    Sequence,
    Box,
    BoxCombinations
}
