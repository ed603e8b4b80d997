/*
 * Reformats a time string, parsing it exactly with one format and writing it with another.
 */
using UnityEngine;
using System;

public static class DateTimeExtentions
{
    public static string ConvertFromToTime(this string timeHour, string inputFormat, string outputFormat)
    {
        return DateTime.ParseExact(timeHour, inputFormat, null).ToString(outputFormat, System.Globalization.CultureInfo.InvariantCulture);
    }
   
}
