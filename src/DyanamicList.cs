/// <summary>
/// One row of the lottery result list: the draw time and its results.
/// </summary>
public struct DyanamicList
{
    public string Dr_time;
    public string Res;
}
