/*
 * Converts a DateTime to text and back, writing each field as an unpadded number followed by a
 * one-letter tag: y, M, d, h, m and s. StringToDate reads the text DateToString writes, and
 * StrengthSystem uses the pair to store a timestamp as a string. Milliseconds are not written, so
 * a round trip drops sub-second time.
 */
using System;

public class MyDateTime {

    /// <summary>
    /// Upper-case M marks the month and lower-case m the minute, so a time of 14:07:09 ends in
    /// "14h7m9s".
    /// </summary>
    public static string DateToString(DateTime date)
    {
        string temp = date.Year
            + "y" + date.Month
            + "M" + date.Day
            + "d" + date.Hour
            + "h" + date.Minute
            + "m" + date.Second
            + "s";
        return temp;
    }

    /// <summary>
    /// Scans left to right, and each tag letter parses the text since the previous tag into its
    /// field, so tags may come in any order. Other characters are not separators and stay in the
    /// next field's text for int.Parse.
    /// </summary>
    public static DateTime StringToDate(string dateString)
    {
        int startIndex = 0;
        int year = 0;
        int month = 0;
        int day = 0;
        int hour = 0;
        int minute = 0;
        int second = 0;
        for (int i = 0; i < dateString.Length; i++)
        {
            switch (dateString[i])
            {
                case 'y':
                    year = int.Parse(dateString.Substring(startIndex, i - startIndex));
                    startIndex = i + 1;
                    break;
                case 'M':
                    month = int.Parse(dateString.Substring(startIndex, i - startIndex));
                    startIndex = i + 1;
                    break;
                case 'd':
                    day = int.Parse(dateString.Substring(startIndex, i - startIndex));
                    startIndex = i + 1;
                    break;
                case 'h':
                    hour = int.Parse(dateString.Substring(startIndex, i - startIndex));
                    startIndex = i + 1;
                    break;
                case 'm':
                    minute = int.Parse(dateString.Substring(startIndex, i - startIndex));
                    startIndex = i + 1;
                    break;
                case 's':
                    second = int.Parse(dateString.Substring(startIndex, i - startIndex));
                    startIndex = i + 1;
                    break;
                default:
                    break;
            }
        }
        // A year, month or day left at 0 by a missing tag, or a value out of range such as month
        // 13, makes this constructor throw ArgumentOutOfRangeException.
        return new DateTime(year, month, day,hour,minute,second);
    }
}
