/// <summary>
/// Packet-level constants imported by UpDownGameHolder (using static).
/// </summary>
public static class Packets
{
    /// <summary>
    /// Globals.UserType values: 0 is the admin user whose limits come from the level rows (as
    /// SDoubleGameHolder tests UserType == 0).
    /// </summary>
    public enum UserTypes
    {
        Admin = 0
    }
}
