namespace Drarolia.Diagnostics
{
    /// <summary>
    /// Target of UpDownGameHolder's alias `using Debug = Drarolia.Diagnostics.Debug`; that file logs
    /// through print, so nothing is taken from it.
    /// </summary>
    public static class Debug
    {
    }
}
