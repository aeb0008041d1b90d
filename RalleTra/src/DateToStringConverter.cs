/*
 * Converts nullable DateTime values to and from the fixed 14-digit, day-first pattern
 * ddMMyyyyHHmmss, turning null or empty input into null.
 */
using System;
using System.Globalization;

namespace RalleTra
{
    public class DateToStringConverter
    {
        public static string DateTimeToString(DateTime? date)
        {
            if (date == null)
                return null;

            return date.Value.ToString("ddMMyyyyHHmmss");   
        }
        
        public static DateTime? StringToDateTime(string stringDateTime)
        {
            if (string.IsNullOrEmpty(stringDateTime))
                return null;
            
            // Any non-empty text not matching the pattern exactly makes ParseExact throw
            // FormatException instead of returning null.
            return DateTime.ParseExact(stringDateTime, "ddMMyyyyHHmmss", CultureInfo.InvariantCulture);
        }
    }
}
