/*
 * Top-level game states; None is zero, and loading states such as LocationLoading sit beside the
 * states whose names they share.
 */
namespace Evtedor
{
    public enum GameState
    {
        None,
        Location,
        Fight,
        MapPreview,
        GlobalMap,
        OurMine,
        PreviewLoading,
        LocationLoading,
        OurMineLoading,
        OurCarrier,
        PeaceCarrierPreview,
        ClanWarCarrierPreview,
        ClanWarPlayerBasePreview,
        ClanGlobalMap,
        NpcChainGlobalMap
    }
}
