// Plain stand-in for the native Windows keyboard-hook plugin that KeyboardDisabler switches on and off
// (KeyboardDisabler.cs declares the plugin's SetHook/Unhook). No keys are blocked here: it only records
// whether the hook would be set.
public static class KeyboardHook
{
    public static bool IsHooked { get; private set; }

    public static void SetHook()
    {
        IsHooked = true;
    }

    public static void Unhook()
    {
        IsHooked = false;
    }
}
