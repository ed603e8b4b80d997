/// <summary>
/// What a bet box holds after a chip is added or taken away, or why it was refused.
/// </summary>
public struct GetBetBoxData
{
    public int Amount;
    public string Error;
    public bool IsEroor;
}
