/*
 * Small string helpers: TakeFirst returns at most count leading characters, and
 * UpperCaseFirstLetter capitalizes only the first character.
 */
using System;

namespace Evtedor.Extension
{
    public static class StringExtension
    {
        public static string TakeFirst(this string thisString, int count)
        {
            // Math.Min keeps the length within the string, so "abc" with count 5 gives "abc".
            return thisString.Substring(0, Math.Min(count, thisString.Length));
        }

        public static string UpperCaseFirstLetter(this string s)
        {
            // Check for empty string.
            if (string.IsNullOrEmpty(s))
            {
                // Null input also ends here, so callers get an empty string rather than null.
                return string.Empty;
            }
            // Return char and concat substring.
            return char.ToUpper(s[0]) + s.Substring(1);
        }
    }
}
