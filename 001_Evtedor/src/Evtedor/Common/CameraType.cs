/*
 * Camera setups for each map view, plus a preview camera.
 */
namespace Evtedor.Common
{
    public enum CameraType
    {
        GlobalMap,
        LocalIsland,
        ClanGlobalMap,
        NpcChainGlobalMap,
        PreviewCamera
    }
}
