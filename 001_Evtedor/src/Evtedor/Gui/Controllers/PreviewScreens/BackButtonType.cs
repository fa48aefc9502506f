/*
 * Where a preview screen's back button leads; Home is zero.
 */
namespace Evtedor.Gui.Controllers.PreviewScreens
{
    public enum BackButtonType
    {
        Home,
        GlobalMap,
        Carrier,
        ClanWar,
        NpcChain
    }
}
