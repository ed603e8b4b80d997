/*
 * Returns the first twelve characters of Unity's device identifier; Substring throws if the
 * identifier is shorter.
 */
using UnityEngine;

public static class SystemInfo_Util
{

    public static string GetUniqeSystemNumber()
    {
        string hexVal = string.Empty;
        return SystemInfo.deviceUniqueIdentifier.Substring(0, 12);
	}
}
