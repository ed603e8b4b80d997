/// <summary>
/// Display helpers of the maker's other version; UpDownGameHolder imports it (using static) and
/// takes nothing from it.
/// </summary>
public static class MyDisplayManager
{
}
