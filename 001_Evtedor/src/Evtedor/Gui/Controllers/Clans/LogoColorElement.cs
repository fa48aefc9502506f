/*
 * Displays one colour choice by tinting its image with the stored colour.
 */
using Evtedor.Utils;

namespace Evtedor.Gui.Controllers.Clans
{
    public class LogoColorElement : LogoPartElement<int>
    {
        public override void Init(int color)
        {
            base.Init(color);
            _image.color = Converter.HexToColor(color);
        }
    }
}
