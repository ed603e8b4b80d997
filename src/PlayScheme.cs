/// <summary>
/// Five play schemes valued 0 to 4 in declared order, so a default PlayScheme is Akda.
/// </summary>
public enum PlayScheme
{
    Akda,
    SP,
    DP,
    Triple,
    Else
}
