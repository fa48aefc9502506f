/*
 * Prepares right-to-left text for ArabicSupportFixer while keeping <color> and <size> elements and
 * runs of Latin letters, digits and listed punctuation intact. Fix first swaps each tagged element
 * for a numbered $tag placeholder. It then swaps each run for $nar, runs the inner fixer, and puts
 * the runs and then the elements back. Element contents go through this same Fix again via
 * TaggedSubstring.GetFixed, so nested tags are handled one level per call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Elravan.Locale;

namespace Evtedor.Locales
{
	public class RegExpArabicFixer : IRtlTextFixer {
        private const string _nonArabicPlaceholder = "$nar";
        private const string _tagPlaceholder = "$tag";
        private static readonly string[] _possibleTags = new[] { "color", "size" };
        private static readonly string _openTagsRegExp = string.Format("<({0}).*?>", string.Join("|", _possibleTags));

        private readonly IRtlTextFixer _fixer = new ArabicSupportFixer();

	    public string Fix(string input)
        {
            var index = 0;
            var openedTags = new Dictionary<string, TaggedSubstring>();
            
            TaggedSubstring nextTaggedSubstring;
            do
            {
                nextTaggedSubstring = FindTaggedSubstring(input);

                // Each element gets a new number. Replace swaps every identical copy at once, so
                // two equal <color=red>x</color> runs share $tag0; the loop ends when no opening
                // tag remains.
                var replacement = _tagPlaceholder + (index++);
                if (nextTaggedSubstring != null)
                {
                    input = input.Replace(nextTaggedSubstring.Substring, replacement);
                    openedTags.Add(replacement, nextTaggedSubstring);
                }                
            }
            while (nextTaggedSubstring != null);

            var nonArabicSubstrings = FindNonArabicSubstrings(input);
            //fast fix for string without tags/nonarabic substrings
            if (nonArabicSubstrings.Count == 0 && openedTags.Count == 0)
            {
                return _fixer.Fix(input);
            }

            var fixedString = new StringBuilder(input);

            var substringStack = new List<string>();
            foreach (Match substring in nonArabicSubstrings)
            {
                substringStack.Add(substring.Value);
            }

            // Replaced from the last match backwards, so the Index values of earlier matches still
            // point at the right characters.
            for (var i = nonArabicSubstrings.Count - 1; i >= 0; i--)
            {
                var match = nonArabicSubstrings[i];
                fixedString.Remove(match.Index, match.Length).Insert(match.Index, _nonArabicPlaceholder);
            }

            var result = _fixer.Fix(fixedString.ToString());
            
            // Runs are put back in reverse: with runs A then B, the leftmost $nar in the fixed
            // text gets B and the next gets A. Every $nar must survive the inner fixer, because a
            // missing one makes IndexOf return −1 and Remove throw.
            var index1 = substringStack.Count - 1;
            while (index1 >= 0)
            {
                var index2 = result.IndexOf(_nonArabicPlaceholder, StringComparison.Ordinal);
                result = result.Remove(index2, _nonArabicPlaceholder.Length).Insert(index2, substringStack[index1--]);
            }

            // Tag placeholders are restored only after the inner fixer has placed them, each
            // replaced by its element with contents fixed recursively.
            foreach (var tag in openedTags)
            {
                result = result.Replace(tag.Key, tag.Value.GetFixed());
            }

            return result;
        }

        private TaggedSubstring FindTaggedSubstring(string input)
        {
            var openTagsRegex = new Regex(_openTagsRegExp);
            var openTagMatch = openTagsRegex.Match(input);
            if (!openTagMatch.Success) return null;

            string tagName = null;
            for (var i = 0; i < _possibleTags.Length; i++)
            {
                // The tag name is the first entry of _possibleTags found in the matched opener,
                // and it decides which closing tag is searched for.
                if (!openTagMatch.Value.Contains(_possibleTags[i])) continue;
                tagName = _possibleTags[i];
                break;
            }

            var closeTagRegex = new Regex(string.Format("</{0}.*?>", tagName));
            // The closing tag is searched from the start of the whole string, not from after the
            // opener; an opener with no closer throws.
            var closingTagMatch = closeTagRegex.Match(input);
            if (!closingTagMatch.Success)
                throw new Exception("No matching closing tag found in\n" + input);

            var start = openTagMatch.Index + openTagMatch.Length;
            var taggedSubstring = new TaggedSubstring(this, openTagMatch.Value, closingTagMatch.Value, input.Substring(start, closingTagMatch.Index - start));
            return taggedSubstring;
        }

        private MatchCollection FindNonArabicSubstrings(string inputString)
        {
            // The leading lookbehind stops a match from starting inside a $tag placeholder,
            // so placeholders such as $tag0 stay in place.
            var regex = new Regex("(?<!\\$|\\$t|\\$ta|\\" + _tagPlaceholder + "\\d*)[a-zA-z0-9,.%(){}<>\\[\\]\\\\]+[a-zA-z0-9 .,-=+%#(){}<>\\[\\]\\\\]*[a-zA-z0-9\\n%(){}<>\\[\\]\\\\]");
            var matches = regex.Matches(inputString);
            return matches;
        }

        private class TaggedSubstring
        {
            private readonly RegExpArabicFixer _fixer;

            public TaggedSubstring(RegExpArabicFixer fixer, string openTag, string closeTag, string contents)
            {
                _fixer = fixer;
                OpenTag = openTag;
                CloseTag = closeTag;
                Contents = contents;
            }

            public string OpenTag { get; private set; }
            public string CloseTag { get; private set; }
            public string Contents { get; private set; }
            public string Substring
            {
                get { return OpenTag + Contents + CloseTag; }
            }

            public string GetFixed()
            {
                return OpenTag + _fixer.Fix(Contents) + CloseTag;
            }
        }
	}
}
