/*
 * Processes one line in two passes. FixLine drops or keeps tashkeel and swaps digits as the shared
 * flags say. Shape turns the characters into clusters: one shaped letter or other character each,
 * with any combined tashkeel appended. Reverse writes the clusters back to front, keeps runs of
 * ASCII letters and digits in reading order, and mirrors brackets. Shaping needs each letter's
 * neighbours in logical order, so it runs before reversal.
 */
using System.Collections.Generic;
using System.Text;

namespace StoreArabicSupport
{
    /// <summary>
    /// Turns one line of Arabic text into the form a left-to-right renderer shows right: each letter
    /// becomes its contextual presentation form (isolated, final, initial or medial, lam-alef as
    /// one ligature), then the line is reversed, runs of Latin letters and digits keeping their
    /// own order. The settings are shared by all calls: tashkeel shown or dropped, kept with its
    /// letter when reversed, digits as Hindu digits.
    /// </summary>
    internal static class ArabicFixerTool
    {
        /// <summary>
        /// Static and shared, so a change affects every later call from any caller.
        /// </summary>
        internal static bool showTashkeel = true;
        internal static bool combineTashkeel = true;
        internal static bool useHinduNumbers = false;

        private const char Lam = '\u0644';

        /// <summary>
        /// Arabic letter, its isolated presentation form, and how many forms it has (2: it joins
        /// only the letter before it, 4: both sides).
        /// </summary>
        private static readonly Dictionary<char, KeyValuePair<char, int>> Forms = new Dictionary<char, KeyValuePair<char, int>>();

        private static readonly Dictionary<char, char> LamAlef = new Dictionary<char, char>
        {
            { '\u0622', '\uFEF5' }, { '\u0623', '\uFEF7' }, { '\u0625', '\uFEF9' }, { '\u0627', '\uFEFB' }
        };

        static ArabicFixerTool()
        {
            // Letters and counts line up by position, one digit per letter.
            const string letters = "\u0621\u0622\u0623\u0624\u0625\u0626\u0627\u0628\u0629\u062A\u062B\u062C\u062D\u062E\u062F\u0630\u0631\u0632\u0633\u0634\u0635\u0636\u0637\u0638\u0639\u063A\u0641\u0642\u0643\u0644\u0645\u0646\u0647\u0648\u0649\u064A";
            const string counts = "122224242444442222444444444444444224";
            // Each letter's forms follow the previous letter's in one block, so the next isolated
            // form is this one plus this letter's count. A letter with count 2 thus takes two
            // slots and one with count 4 takes four.
            var form = '\uFE80';
            for (int i = 0; i < letters.Length; i++)
            {
                var count = counts[i] - '0';
                Forms[letters[i]] = new KeyValuePair<char, int>(form, count);
                form = (char)(form + count);
            }
        }

        private static bool IsTashkeel(char c)
        {
            return c >= '\u064B' && c <= '\u0652';
        }

        /// <summary>
        /// A letter joins the one before it when it has more than one form; one extra character
        /// outside Forms counts as joining on both sides.
        /// </summary>
        private static bool JoinsBefore(char c)
        {
            return c == '\u0640' || (Forms.ContainsKey(c) && Forms[c].Value > 1);
        }

        private static bool JoinsAfter(char c)
        {
            return c == '\u0640' || (Forms.ContainsKey(c) && Forms[c].Value == 4);
        }

        internal static string FixLine(string line)
        {
            var chars = new List<char>();
            foreach (var c in line)
            {
                if (IsTashkeel(c) && !showTashkeel)
                    continue;
                chars.Add(useHinduNumbers && c >= '0' && c <= '9' ? (char)('\u0660' + (c - '0')) : c);
            }
            return Reverse(Shape(chars));
        }

        private static List<string> Shape(List<char> chars)
        {
            var clusters = new List<string>();
            for (int i = 0; i < chars.Count; i++)
            {
                var c = chars[i];
                // With combining on, a tashkeel joins the cluster before it, so reversal keeps it
                // with its letter. At the start of the line it becomes a cluster of its own.
                if (IsTashkeel(c) && combineTashkeel && clusters.Count > 0)
                {
                    clusters[clusters.Count - 1] += c;
                    continue;
                }
                if (!Forms.ContainsKey(c))
                {
                    clusters.Add(c.ToString());
                    continue;
                }
                // Neighbours pass over tashkeel, so a mark between two letters does not break
                // their joining.
                var prev = Neighbour(chars, i, -1);
                var next = Neighbour(chars, i, 1);
                // The previous letter must join forward for this letter to take a joined form.
                var joinPrev = prev != '\0' && JoinsAfter(prev);
                char ligature;
                // A lam followed by an alef from LamAlef becomes one ligature. The ligature takes
                // +1 when the letter before joins it and never joins forward.
                if (c == Lam && next != '\0' && LamAlef.TryGetValue(next, out ligature))
                {
                    clusters.Add(((char)(ligature + (joinPrev ? 1 : 0))).ToString());
                    // Jumps to the alef so the loop's increment moves past it. Since Neighbour
                    // found that alef by passing over tashkeel, only tashkeel can lie between, and
                    // it is passed over too.
                    i = chars.IndexOf(next, i + 1);
                    continue;
                }
                var form = Forms[c];
                // For example, a four-form letter between two joining letters gets offset 3, the
                // medial form. A two-form letter after a joining one gets 1, the final form,
                // because it never joins forward. With no joining neighbour it stays isolated at
                // 0.
                var joinNext = form.Value == 4 && next != '\0' && JoinsBefore(next);
                // A one-form letter cannot join back, so joinPrev is cleared for it.
                joinPrev &= form.Value > 1;
                var offset = joinPrev && joinNext ? 3 : joinNext ? 2 : joinPrev ? 1 : 0;
                clusters.Add(((char)(form.Key + offset)).ToString());
            }
            return clusters;
        }

        /// <summary>
        /// The nearest letter before (step -1) or after (step 1), passing over tashkeel; none gives
        /// '\0'.
        /// </summary>
        private static char Neighbour(List<char> chars, int index, int step)
        {
            for (int i = index + step; i >= 0 && i < chars.Count; i += step)
            {
                if (!IsTashkeel(chars[i]))
                    return chars[i];
            }
            return '\0';
        }

        private static bool IsLeftToRight(string cluster)
        {
            var c = cluster[0];
            // Only ASCII letters and digits count as left to right; Arabic letters, presentation
            // forms and punctuation are reversed one cluster at a time.
            return c < 128 && char.IsLetterOrDigit(c);
        }

        private static string Reverse(List<string> clusters)
        {
            var result = new StringBuilder();
            for (int end = clusters.Count - 1; end >= 0; end--)
            {
                if (!IsLeftToRight(clusters[end]))
                {
                    result.Append(Mirror(clusters[end]));
                    continue;
                }
                var start = end;
                // Extends the run back over left-to-right clusters and over a '.' that has one on
                // each side, so e.g. 3.14 stays one run. The run is then copied forward in its
                // original order.
                while (start > 0 && (IsLeftToRight(clusters[start - 1]) || (clusters[start - 1] == "." && start > 1 && IsLeftToRight(clusters[start - 2]))))
                    start--;
                for (int i = start; i <= end; i++)
                    result.Append(clusters[i]);
                // Setting end to start lets the loop's decrement continue just before the run.
                end = start;
            }
            return result.ToString();
        }

        private static string Mirror(string cluster)
        {
            // Brackets are swapped because reversing the line turns their direction around.
            switch (cluster)
            {
                case "(": return ")";
                case ")": return "(";
                case "[": return "]";
                case "]": return "[";
                case "<": return ">";
                case ">": return "<";
                default: return cluster;
            }
        }
    }
}
