/*
 * Re-indents a JSON string one character at a time. Outside quoted strings, opening brackets and
 * commas start a new line at the current depth, closing brackets dedent onto a new line before
 * being written, and colons gain a trailing space. Characters inside strings, including existing
 * whitespace, are copied unchanged.
 */
using System;
using System.Linq;
using System.Text;

internal class JsonHelper
{
    private const string INDENT_STRING = "    ";
    public static string FormatJson(string str)
    {
        int indent = 0;
        // Tracks whether the scan is inside a string literal, so brackets, commas and colons there
        // are copied verbatim.
        bool quoted = false;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < str.Length; i++)
        {
            char ch = str[i];
            switch (ch)
            {
                case '{':
                case '[':
                    sb.Append(ch);
                    if (!quoted)
                    {
                        sb.AppendLine();
                        // Depth is raised before indenting, so content after a top-level "{" gets
                        // one INDENT_STRING, which Range plus ForEach appends depth times.
                        Enumerable.Range(0, ++indent).ForEach(item => sb.Append(INDENT_STRING));
                    }
                    break;
                case '}':
                case ']':
                    if (!quoted)
                    {
                        sb.AppendLine();
                        // Depth is lowered and clamped at zero in one step, so an unmatched closer
                        // never yields a negative Range count.
                        Enumerable.Range(0, indent = Math.Max(0, indent - 1)).ForEach(item => sb.Append(INDENT_STRING));
                    }
                    sb.Append(ch);
                    break;
                case '"':
                    sb.Append(ch);
                    bool escaped = false;
                    int index = i;
                    // Counts the backslashes directly before the quote. An odd count means the
                    // quote is escaped: \" flips escaped once and leaves quoted alone, while \\"
                    // flips it twice and toggles quoted.
                    while (index > 0 && str[--index] == '\\')
                        escaped = !escaped;
                    if (!escaped)
                        quoted = !quoted;
                    break;
                case ',':
                    sb.Append(ch);
                    if (!quoted)
                    {
                        sb.AppendLine();
                        Enumerable.Range(0, indent).ForEach(item => sb.Append(INDENT_STRING));
                    }
                    break;
                case ':':
                    sb.Append(ch);
                    if (!quoted)
                        sb.Append(" ");
                    break;
                default:
                    sb.Append(ch);
                    break;
            }
        }
        return sb.ToString();
    }
}
