/*
 * Names the sound effects, music and jingles the audio code can play, as enum values that start
 * from None at zero.
 */
namespace Elravan.Audio
{
    public enum AudioLibrary
    {
        None = 0,
        /// <summary>
        /// Members after None take implicit values 1, 2, 3 and on, so inserting one renumbers every
        /// member after it.
        /// </summary>
        MapItemSelect,
        BattleSetTarget,
        BattleObjectDestroyed,
        OpenChest,
        OpenChestNoDrum,
        BattleSpawnUnit,
        BattleShooting,
        BattleEnergyReceived,
        BattleEnergyNeeded,
        CollectResources,
        BuildingComplete,
        BuildingCanceled,
        StartMoving,
        EndMoving,
        TabSwitched,
        Fireworks,
        Sound_open_map,
        Sound_open_window,
        Sound_click,
        Music_battle,
        Music_base,
        Jingle_start,
        Jingle_win,
        Jingle_loose,
        GetChest,
        GetChest_Drum
    }
}
