namespace Velvero
{
    /// <summary>
    /// The horizontal list; nothing is drawn here, so it keeps its items as DynamicScrollView does.
    /// </summary>
    public class DynamicHScrollView : DynamicScrollView
    {
    }
}
