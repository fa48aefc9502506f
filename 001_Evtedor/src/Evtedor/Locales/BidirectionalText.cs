/*
 * A UI Text that, under a right-to-left locale, waits for a graphic rebuild. It then lays out the
 * stored original text to find where the lines wrap and rebuilds it with the lines in reverse
 * order. Afterwards it repairs rich-text tags that the reordering left closed before they open.
 * The setter stores the raw text and registers for a rebuild. GraphicUpdateComplete then runs the
 * reorder at once, or one frame later through a coroutine while a rebuild is still in progress.
 * _needFix is cleared after a reorder so later rebuild callbacks do not reorder the already
 * reversed text.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Locales
{
    internal class BidirectionalText : Text
    {
        private bool _needFix;
        private string _originalText;

        /// <summary>
        /// Matches a closing tag, then text that contains a line break and no tag of the same name,
        /// then an opening tag of that name: the shape a tag spanning two lines takes after they
        /// swap.
        /// </summary>
        private const string BrokenTagPattern = @"<\/(color|size|b)>((?:(?!<\/?\1\b)[^\n])*\n(?:(?!<\/?\1\b)[\w\W])*)<\1(.*?)>";

        public override string text
        {
            get
            {
                return base.text;
            }

            set
            {
                // Null is stored as empty, so null and "" count as the same value.
                value = value ?? string.Empty;

                if (value == _originalText)
                {
                    return;
                }

                // On the first assignment the base text is cleared; under RTL it would otherwise
                // keep its old content until the deferred reorder.
                if (_originalText == null)
                {
                    base.text = string.Empty;
                }

                _originalText = value;
                // With no current locale the text is treated as left-to-right and shown directly.
                _needFix = Locale.Current != null && Locale.Current.RTL;

                if (_needFix)
                {
                    // The rebuild leads to GraphicUpdateComplete, where the reorder runs once
                    // layout is known.
                    CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this);
                }
                else
                {
                    base.text = _originalText;
                }
            }
        }

        public override void GraphicUpdateComplete()
        {
            base.GraphicUpdateComplete();

            if (this.IsDestroyed() || !_needFix)
            {
                return;
            }

            // Cancels any pending deferred reorder, so only the latest one runs.
            StopAllCoroutines();
            // While graphics are rebuilding, the change waits a frame; inactive objects cannot run
            // coroutines, so they reorder at once.
            if (gameObject.activeInHierarchy && CanvasUpdateRegistry.IsRebuildingGraphics())
            {
                StartCoroutine(RevertLinesOrderNextFrame());
            }
            else
            {
                RevertLinesOrder();
            }
        }

        private void RevertLinesOrder()
        {
            if (!TryRevertLinesOrder())
            {
                base.text = _originalText;
            }
        }

        /// <summary>
        /// Lays out the original text at the current rect size. With no lines it fails, so the
        /// caller shows the raw text. With one line it also returns false, since there is nothing
        /// to reorder. It then walks the lines from last to first, each slice running from that
        /// line's start to the previous slice's start. Example: "aaa bbb" wrapped at index 4 gives
        /// "bbb\naaa ".
        /// </summary>
        private bool TryRevertLinesOrder()
        {
            cachedTextGenerator.Invalidate();
            cachedTextGenerator.PopulateWithErrors(_originalText, GetGenerationSettings(rectTransform.rect.size), gameObject);

            if (cachedTextGenerator.lines.Count == 0)
            {
                return false;
            }

            if (cachedTextGenerator.lines.Count == 1)
            {
                _needFix = false;
                return false;
            }

            StringBuilder stringBuilder = new StringBuilder();
            int endIndex = _originalText.Length;

            for (int index = cachedTextGenerator.lines.Count - 1; index >= 0; index--)
            {
                int startIndex = cachedTextGenerator.lines[index].startCharIdx;

                // Trims line-break characters so explicit breaks are not doubled by the '\n' added
                // between lines.
                stringBuilder.Append(_originalText.Substring(startIndex, endIndex - startIndex).TrimEnd('\n', '\r'));
                if (index > 0)
                {
                    stringBuilder.Append('\n');
                }
                endIndex = startIndex;
            }

            _needFix = false;
            base.text = FixTags(stringBuilder.ToString());

            return true;
        }

        private string FixTags(string input)
        {
            var regex = new Regex(BrokenTagPattern);
            return regex.Replace(input, new MatchEvaluator(Evaluator));
        }

        /// <summary>
        /// Group 3 keeps the opening tag's parameters, such as "=#f00" from "&lt;color=#f00&gt;".
        /// The inner text is repaired recursively, then wrapped in a properly opened and closed
        /// tag.
        /// </summary>
        private string Evaluator(Match match)
        {
            string previousTagName = match.Groups[1].Value;
            string tagParameter = match.Groups.Count > 3 ? match.Groups[3].Value : string.Empty;
            string currentValue = FixTags(match.Groups[2].Value);

            return string.Format("<{0}{1}>{2}</{0}>", previousTagName, tagParameter, currentValue);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Stops a pending deferred reorder from running after destruction.
            StopAllCoroutines();
        }

        private IEnumerator RevertLinesOrderNextFrame()
        {
            // Waits one frame so the reorder happens outside the current rebuild.
            yield return null;

            RevertLinesOrder();
        }
    }
}
