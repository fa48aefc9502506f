/*
 * Extension methods that classify a display mode, or a GUI stack entry by its mode, as dialog,
 * screen, component or persistent, and that adjust a RectTransform's anchors and pivot or zero its
 * anchored position. Both dialog modes, add-front and close-others, count as dialogs.
 */
using Evtedor.Gui;
using Elravan.Gui;
using UnityEngine;

namespace Evtedor.Gui
{
    public static class GuiExtensions
    {
        public static bool IsDialog(this DisplayMode mode)
        {
            return mode == DisplayMode.DialogAddFront || mode == DisplayMode.DialogCloseOthers;
        }

        public static bool IsScreen(this DisplayMode mode)
        {
            return mode == DisplayMode.Screen;
        }

        public static bool IsComponent(this DisplayMode mode)
        {
            return mode == DisplayMode.Component;
        }

        public static bool IsPersistent(this DisplayMode mode)
        {
            return mode == DisplayMode.Persistent;
        }

        /// <summary>
        /// Same tests as the DisplayMode overloads, read from the entry's mode, so stack queries
        /// can filter entries by kind.
        /// </summary>
        public static bool IsDialog(this GuiManager.DisplayVO vo)
        {
            return vo.DisplayMode == DisplayMode.DialogAddFront || vo.DisplayMode == DisplayMode.DialogCloseOthers;
        }

        public static bool IsScreen(this GuiManager.DisplayVO vo)
        {
            return vo.DisplayMode == DisplayMode.Screen;
        }

        public static bool IsComponent(this GuiManager.DisplayVO vo)
        {
            return vo.DisplayMode == DisplayMode.Component;
        }

        public static bool IsPersistent(this GuiManager.DisplayVO vo)
        {
            return vo.DisplayMode == DisplayMode.Persistent;
        }

        /// <summary>
        /// Keeps the horizontal anchors, moves both vertical anchors to state.PivotY and sets the
        /// pivot from PivotX and PivotY; e.g. anchors (0,0)-(1,1) with PivotX 0.5 and PivotY 1
        /// become (0,1)-(1,1) with pivot (0.5,1).
        /// </summary>
        public static void ApplyAnchorsState(this RectTransform rect, RectTransformAnchorsState state)
        {
            rect.anchorMin = new Vector2(rect.anchorMin.x, state.PivotY);
            rect.anchorMax = new Vector2(rect.anchorMax.x, state.PivotY);
            rect.pivot = new Vector2(state.PivotX, state.PivotY);
        }

        public static void ResetAnchoredPosition(this RectTransform rect)
        {
            rect.anchoredPosition = Vector2.zero;
        }
    }
}
