using System;
using System.Globalization;
using System.Text;

namespace Evtedor.Utils
{
    /// <summary>
    /// Number texts of the GUI: thousands split by spaces, large amounts clipped to K and M,
    /// fractions with at most two digits, Roman numerals for levels and ranks.
    /// </summary>
    public static class Formatter
    {
        private static readonly int[] RomanValues = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
        private static readonly string[] RomanDigits = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };

        /// <summary>
        /// 1234567 gives "1 234 567".
        /// </summary>
        public static string SplitNumber(this long value)
        {
            var nfi = new NumberFormatInfo { NumberGroupSeparator = " ", NumberGroupSizes = new[] { 3 } };
            return value.ToString("#,0", nfi);
        }

        public static string SplitNumber(this int value)
        {
            return SplitNumber((long)value);
        }

        /// <summary>
        /// Amounts from ten thousand on are shown in thousands (K), from ten million on in millions
        /// (M), with the separator before the letter: 25300 gives "25K", with " " "25 K".
        /// </summary>
        public static string ClipThousands(this long value, string separator = "")
        {
            if (Math.Abs(value) >= 10000000)
                return SplitNumber(value / 1000000) + separator + "M";
            if (Math.Abs(value) >= 10000)
                return SplitNumber(value / 1000) + separator + "K";
            return SplitNumber(value);
        }

        public static string ClipThousands(this int value, string separator = "")
        {
            return ClipThousands((long)value, separator);
        }

        /// <summary>
        /// At most two fraction digits, none when whole: 1.5 gives "1.5", 2 gives "2".
        /// </summary>
        public static string FloatToString(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whole from ten on, else one fraction digit at most: 12.7 gives "13", 1.25 gives "1.3".
        /// </summary>
        public static string SmartRound(float value)
        {
            return Math.Abs(value) >= 10
                ? Math.Round(value).ToString(CultureInfo.InvariantCulture)
                : value.ToString("0.#", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A fraction written without its leading zero, or with a comma, gets a zero and a point:
        /// "x.5" gives "x0.5", "1,5" gives "1.5".
        /// </summary>
        public static string FormatFractionalNumber(string text)
        {
            var result = new StringBuilder(text.Length + 1);
            for (int i = 0; i < text.Length; i++)
            {
                var c = text[i] == ',' ? '.' : text[i];
                if (c == '.' && (i == 0 || !char.IsDigit(text[i - 1])))
                    result.Append('0');
                result.Append(c);
            }
            return result.ToString();
        }

        /// <summary>
        /// The change from baseValue to value in percent, signed: 120 to 100 gives "+20%".
        /// </summary>
        public static string PercentTo(double value, double baseValue)
        {
            var percent = baseValue == 0 ? 0 : (int)Math.Round((value - baseValue) * 100 / baseValue);
            return (percent >= 0 ? "+" : "") + percent + "%";
        }

        public static string ToRoman(this int value)
        {
            var result = new StringBuilder();
            for (int i = 0; i < RomanValues.Length; i++)
            {
                for (; value >= RomanValues[i]; value -= RomanValues[i])
                    result.Append(RomanDigits[i]);
            }
            return result.ToString();
        }
    }
}
