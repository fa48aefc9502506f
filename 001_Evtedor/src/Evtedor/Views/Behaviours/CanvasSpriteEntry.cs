/*
 * Serializable pairing of a canvas button type with a sprite, editable in the inspector.
 */
using System;

using UnityEngine;

namespace Evtedor.Views.Behaviours
{
    [Serializable]
    public class CanvasSpriteEntry
    {
        public CanvasButtonType Type;
        public Sprite Sprite;
    }
}
