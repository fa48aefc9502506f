/*
 * UI Graphic that keeps its RGB color but sets alpha to 0 before base Awake, so it renders
 * invisibly while remaining a Graphic.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    public class EmptyGraphic : Graphic
    {
        public EmptyGraphic()
        {
        }

        protected override void Awake()
        {
            this.color = new Color(this.color.r, this.color.g, this.color.b, 0f);
            base.Awake();
        }
    }
}
