/// <summary>
/// Matka's bet limits. MatkaMainScript only creates one per game start; the limits it checks are the
/// buttons' MTK_MinValue and MTK_MaxValue.
/// </summary>
public class BetLimit
{
}
