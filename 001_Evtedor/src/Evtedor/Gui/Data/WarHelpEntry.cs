/*
 * Splits help text into plain hint segments and the subtitle tags found between them.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Evtedor.Gui.Data
{
    internal sealed class WarHelpEntry
    {
        /// <summary>
        /// Matches tags like &lt;h1&gt;Title&lt;/h1&gt;. The digits are optional and need not match
        /// between the opening and closing tag, and the title may hold only word characters and
        /// whitespace. So "a&lt;h1&gt;Title&lt;/h1&gt;b" gives hints "a" and "b" and one subtitle.
        /// </summary>
        private const string SubtitlePattern = @"<h[0-9]*>[\w\s]*</h[0-9]*>";
        public WarHelpEntry(string hints)
        {
            Hints = Regex.Split(hints, SubtitlePattern);
            Subtitles = Regex.Matches(hints, SubtitlePattern);
        }

        public string[] Hints { get; private set; }

        public Sprite Sprite { get; private set; }

        public MatchCollection Subtitles { get; private set; }
    }
}
