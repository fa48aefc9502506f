/*
 * Static entry points to ArabicFixerTool. The overloads set the tool's static options, then shape
 * text line by line. These options are static fields, so each call also changes them for later
 * calls. Only the four-argument overload sets combineTashkeel; the others leave it as it was.
 */
using System;

namespace StoreArabicSupport
{
    public class ArabicFixer
    {
        public static string Fix(string str)
        {
            return Fix(str, false, false);
        }

        /// <summary>
        /// With rtl false, the text is split on spaces. A word whose middle character is a cased
        /// letter is kept as is, while runs of other words are shaped together. Example: for "سلام
        /// Hello", "سلام " is shaped and "Hello" is appended unchanged.
        /// </summary>
        public static string Fix(string str, bool rtl)
        {
            if (rtl)
            {
                return Fix(str);
            }

            string[] sArr = str.Split(' ');
            string result = string.Empty;
            string correctString = string.Empty;
            for (int i = 0; i < sArr.Length; i++)
            {
                string word = sArr[i];
                string space = i == sArr.Length - 1 ? string.Empty : " ";
                // Empty pieces from repeated spaces are skipped, so their spaces are dropped.
                if (word.Length == 0)
                {
                    continue;
                }

                if (char.IsLower(word.ToLower()[word.Length / 2]))
                {
                    result += Fix(correctString) + word + space;
                    correctString = string.Empty;
                }
                else
                {
                    correctString += word + space;
                }
            }

            if (correctString != string.Empty)
            {
                result += Fix(correctString);
            }

            return result;
        }

        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            ArabicFixerTool.showTashkeel = showTashkeel;
            ArabicFixerTool.useHinduNumbers = useHinduNumbers;
            // Line breaks are normalised so that a single separator splits every line.
            if (str.Contains("\n"))
            {
                str = str.Replace("\n", Environment.NewLine);
            }
            // Each line is shaped on its own and joined with Environment.NewLine, so shaping never
            // crosses a line break.
            if (str.Contains(Environment.NewLine))
            {
                string[] separators = new string[] { Environment.NewLine };
                string[] lines = str.Split(separators, StringSplitOptions.None);
                if (lines.Length == 0)
                {
                    return ArabicFixerTool.FixLine(str);
                }
                if (lines.Length == 1)
                {
                    return ArabicFixerTool.FixLine(str);
                }
                string text = ArabicFixerTool.FixLine(lines[0]);
                int i = 1;
                if (lines.Length > 1)
                {
                    while (i < lines.Length)
                    {
                        text = text + Environment.NewLine + ArabicFixerTool.FixLine(lines[i]);
                        i++;
                    }
                }
                return text;
            }
            return ArabicFixerTool.FixLine(str);
        }

        /// <summary>
        /// Sets combineTashkeel, which the three-argument overload leaves untouched, then
        /// delegates.
        /// </summary>
        public static string Fix(string str, bool showTashkeel, bool combineTashkeel, bool useHinduNumbers)
        {
            ArabicFixerTool.combineTashkeel = combineTashkeel;
            return Fix(str, showTashkeel, useHinduNumbers);
        }
    }
}
