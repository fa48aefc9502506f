/*
 * Mirrors a UI Text's horizontal alignment for right-to-left layouts by looking up its current
 * TextAnchor in a fixed map that swaps left and right and keeps center anchors.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TA = UnityEngine.TextAnchor; // Required for `_ltrToRtlAnchorMap`

namespace Evtedor.Extension
{
    public static class UiExtentions
    {
        public static void FlipAlignment(this Text text)
        {
            // All nine TextAnchor values have an entry, so the lookup finds every alignment;
            // MiddleLeft becomes MiddleRight, and flipping twice restores the original.
            text.alignment = _ltrToRtlAnchorMap[text.alignment];
        }

        private static readonly Dictionary<TA, TA> _ltrToRtlAnchorMap = new Dictionary<TA, TA>
        {
            {TA.UpperLeft,    TA.UpperRight},
            {TA.UpperCenter,  TA.UpperCenter},
            {TA.UpperRight,   TA.UpperLeft},

            {TA.MiddleLeft,   TA.MiddleRight},
            {TA.MiddleCenter, TA.MiddleCenter},
            {TA.MiddleRight,  TA.MiddleLeft},

            {TA.LowerLeft,    TA.LowerRight},
            {TA.LowerCenter,  TA.LowerCenter},
            {TA.LowerRight,   TA.LowerLeft}
        };
    }
}
