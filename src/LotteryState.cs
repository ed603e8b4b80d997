/// <summary>
/// How many lottery series a bet goes to: none chosen, one, several or all.
/// </summary>
public enum LotteryState
{
    none,
    Indivitual,
    Multi,
    All
}
