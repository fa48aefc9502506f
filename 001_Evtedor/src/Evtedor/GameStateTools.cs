/*
 * Groups GameState values into the categories callers test, written as extension methods so a
 * state can be queried as state.IsFight(). Several groups overlap. The two loading states count as
 * loading and also as location or mine, and the carrier previews count as carrier, preview and
 * clan at once, so one state can pass more than one check.
 */
namespace Evtedor
{
    public static class GameStateTools
    {
        #region State checks

        /// <summary>
        /// True for both loading states; LocationLoading also passes IsLocation, and OurMineLoading
        /// also passes IsOurMine.
        /// </summary>
        public static bool IsLoading(this GameState state)
        {
            return state == GameState.OurMineLoading || state == GameState.LocationLoading;
        }

        public static bool IsLocation(this GameState state)
        {
            return state == GameState.Location || state == GameState.LocationLoading;
        }

        public static bool IsFight(this GameState state)
        {
            return state == GameState.Fight;
        }

        public static bool IsGlobalMap(this GameState state)
        {
            return state == GameState.GlobalMap;
        }

        public static bool IsClanGlobalMap(this GameState state)
        {
            return state == GameState.ClanGlobalMap;
        }

        public static bool IsNpcChainGlobalMap(this GameState state)
        {
            return state == GameState.NpcChainGlobalMap;
        }

        public static bool IsCarrier(this GameState state)
        {
            // ClanWarPlayerBasePreview is not counted as a carrier, although IsPreview and IsClan
            // accept it.
            return state == GameState.OurCarrier || state == GameState.PeaceCarrierPreview || state == GameState.ClanWarCarrierPreview;
        }

        public static bool IsOurCarrier(this GameState state)
        {
            return state == GameState.OurCarrier;
        }

        public static bool IsPreview(this GameState state)
        {
            return state == GameState.MapPreview || state == GameState.ClanWarPlayerBasePreview || state == GameState.ClanWarCarrierPreview || state == GameState.PeaceCarrierPreview;
        }

        public static bool IsOurMine(this GameState state)
        {
            return state == GameState.OurMine || state == GameState.OurMineLoading;
        }
        
        public static bool IsClan(this GameState state)
        {
            return state == GameState.OurCarrier || state == GameState.PeaceCarrierPreview || state == GameState.ClanWarPlayerBasePreview || state == GameState.ClanWarCarrierPreview;
        }

        /// <summary>
        /// Combines three checks, so LocationLoading and OurMineLoading also return true, while the
        /// carrier previews do not.
        /// </summary>
        public static bool IsOurLocation(this GameState state)
        {
            return IsLocation(state) || IsOurCarrier(state) || IsOurMine(state);
        }

        public static bool CanShowPendingMessages(this GameState gameState)
        {
            // Pending messages are held back during fights and during either loading state; every
            // other state, previews included, allows them.
            return !IsFight(gameState) && !IsLoading(gameState);
        }
        #endregion
    }
}
