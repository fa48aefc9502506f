/*
 * Prepares mixed Arabic and non-Arabic text for right-to-left display. It first replaces color,
 * size and b tag pairs, then Arabic runs, then the remaining non-Arabic runs with one placeholder
 * character each. It then reverses the placeholder string and expands each placeholder back into
 * its saved text. The three Find passes must run in this order, because each one rewrites input
 * through ref and the later patterns work on the earlier placeholders. Matches are pushed left to
 * right and the reversed string is read from its end, so each Pop returns the block whose
 * placeholder is being read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Elravan.Locale;
using StoreArabicSupport;


namespace Evtedor.Locales
{
    public class ArabicFixerPro : IRtlTextFixer
    {
        /// <summary>
        /// Group 1 is the tag name and group 2 the inner text; the backreference requires a closing
        /// tag with the same name.
        /// </summary>
        private static readonly string _tagTemplate = @"<(color|size|b).*?>(.*?)<\/\1>";
        /// <summary>
        /// An Arabic run starts and ends with an Arabic-block character or one of ( ) ? . - ! : and
        /// may hold whitespace only inside, so spaces at its edges stay with the neighbouring
        /// non-Arabic run.
        /// </summary>
        private static readonly string _arabicTemplate = @"[\u0600-\u06FF\(\)\?\.\-\!\:][\u0600-\u06FF\(\)\s\?\.\-\!\:]*[\u0600-\u06FF\(\)\?\.\-\!\:]|[\u0600-\u06FF\(\)\?\.\-\!\:]";
        private static readonly string _nonArabicTemplate;
        
        /// <summary>
        /// Static field initializers run before this body, so the placeholder characters are
        /// already set when the pattern is built.
        /// </summary>
        static ArabicFixerPro()
        {
            // Matches any run of characters that are neither the Arabic nor the tag placeholder,
            // so after the first two passes it picks up everything else.
            _nonArabicTemplate = string.Format(@"([^{0}|{1}]+)", _arabicReplacement, _tagReplacement);
        }

        private static char _tagReplacement = 'Ⓣ';
        private static char _arabicReplacement = 'Ⓐ';
        private static char _latinReplacement = 'Ⓛ';

        /// <summary>
        /// Example: "Hi سلام" becomes "Hi Ⓐ", then "ⓁⒶ", and reversed gives ArabicFixer.Fix("سلام",
        /// false) followed by "Hi ".
        /// </summary>
        public string Fix(string input)
        {
            Stack<Block> taggedBlocks = FindTaggedBlocks(ref input);
            Stack<Block> arabicBlocks = FindArabicBlocks(ref input);
            Stack<Block> latinBlocks = FindLatinBlocks(ref input);

            IEnumerable<char> arabicFixedString = input.ToCharArray().Reverse();

            StringBuilder sb = new StringBuilder();
            foreach (var symbol in arabicFixedString)
            {
                sb.Append(GetReplacement(taggedBlocks, arabicBlocks, latinBlocks, symbol));
            }

            return sb.ToString();
        }

        private string GetReplacement(Stack<Block> tags, Stack<Block> arabic, Stack<Block> latin, char symbol)
        {
            if (symbol == _tagReplacement)
            {
                return tags.Pop().FullText;
            }
            
            if (symbol == _arabicReplacement)
            {
                return arabic.Pop().FullText;
            }
            
            if (symbol == _latinReplacement)
            {
                return latin.Pop().FullText;
            }

            // Characters that are not placeholders are returned unchanged.
            return symbol.ToString();
        }

        private Stack<Block> FindTaggedBlocks(ref string input)
        {
            Stack<Block> tags = new Stack<Block>();
            
            var regex = new Regex(_tagTemplate);
            var matches = regex.Matches(input);
            foreach (Match match in matches)
            {
                // Fixes the tag's inner text recursively, so its contents are reordered while the
                // tag itself stays one unit.
                string fixedText = Fix(match.Groups[2].Value);
                // FullText is the whole tag with its inner text swapped for the fixed version.
                tags.Push(new Block(
                    match.ToString().Replace(match.Groups[2].Value, fixedText), 
                    fixedText, 
                    match.Index, 
                    match.Index + match.ToString().Length));
            }
            
            // Each tag pair collapses to one placeholder, which the Arabic and non-Arabic passes
            // then leave alone.
            input = regex.Replace(input, _tagReplacement.ToString());

            return tags;
        }

        private Stack<Block> FindArabicBlocks(ref string input)
        {
            Stack<Block> arabic = new Stack<Block>();
            
            var regex = new Regex(_arabicTemplate);
            var matches = regex.Matches(input);
            foreach (Match match in matches)
            {
                // Shapes the Arabic run through the non-RTL path, which keeps cased words as they
                // are and shapes the rest.
                string fixedText = ArabicFixer.Fix(match.ToString(), false);
                arabic.Push(new Block(
                    fixedText,
                    fixedText, 
                    match.Index, 
                    match.Index + match.ToString().Length));   
            }
            
            // From here on, each Arabic run counts as one character in the string.
            input = regex.Replace(input, _arabicReplacement.ToString());

            return arabic;
        }
        
        private Stack<Block> FindLatinBlocks(ref string input)
        {
            Stack<Block> latin = new Stack<Block>();
            
            var regex = new Regex(_nonArabicTemplate);
            var matches = regex.Matches(input);
            foreach (Match match in matches)
            {
                latin.Push(new Block(
                    match.ToString(),
                    match.ToString(),
                    match.Index, 
                    match.Index + match.ToString().Length));
            }
            
            // Leaves only placeholders in input, one for each block across the three stacks.
            input = regex.Replace(input, _latinReplacement.ToString());

            return latin;
        }
        
        private string Reverse(string s)
        {
            char[] charArray = s.ToCharArray();
            return new string(charArray.Reverse().ToArray());
        }

        /// <summary>
        /// Holds one extracted run; FullText is what replaces its placeholder, and the indexes are
        /// positions in the string as it stood during that pass, with CloseIndex one past the end.
        /// </summary>
        private class Block
        {
            public string FullText { get; private set; }
            public string TextToFix { get; private set; }
            public int StartIndex { get; private set; }
            public int CloseIndex { get; private set; }

            public Block(string fullText, string textToFix, int startIndex, int closeIndex)
            {
                FullText = fullText;
                TextToFix = textToFix;
                StartIndex = startIndex;
                CloseIndex = closeIndex;
            }
        }
    }
}
