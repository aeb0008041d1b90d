/*
 * Turns free-form phone text into a list of distinct numbers by keeping only digits and commas,
 * then splitting on commas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RalleTra
{
    public class Dialer
    {
        private static readonly List<char> PhoneAllowedChars = new List<char>() {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', ','};
        /// <summary>
        /// Null input throws, since Length is read first.
        /// </summary>
        public static List<string> ParsePhoneList(string phonesString)
        {
            var stringBuilder = new StringBuilder(phonesString.Length);
            foreach (var c in phonesString)
            {
                if (PhoneAllowedChars.Contains(c))
                {
                    stringBuilder.Append(c);
                }
            }
            // Empty pieces are removed and later duplicates dropped, e.g. "+7 (900) 1,,9001" gives
            // "79001" and "9001".
            return stringBuilder.ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToList();
        }

    }
}
