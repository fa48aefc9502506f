/*
 * Mutable data holders for statistics events: per-skill amounts and levels used in a battle, and
 * counts and levels of sectors and bases for a session. Every member has a setter, so an instance
 * is filled in place before it is reported.
 */
using Evtedor.Tutorial;

namespace Evtedor.Statistic.Events
{
    public interface IBattleSkillData
    {
        int ArtilleryAmt { get; set; }
        int ArtilleryLevel { get; set; }
        int NapalmAmt { get; set; }
        int NapalmLevel { get; set; }
        int FreezeAmt { get; set; }
        int FreezeLevel { get; set; }
        int MedkitAmt { get; set; }
        int MedkitLevel { get; set; }
        /// <summary>
        /// Flare has two amounts, FlareAmtOne and FlareAmtAll, but a single level.
        /// </summary>
        int FlareAmtOne { get; set; }
        int FlareAmtAll { get; set; }
        int FlareLevel { get; set; }
        int SmokeAmt { get; set; }
        int SmokeLevel { get; set; }
        int EnrageAmt { get; set; }
        int EnrageLevel { get; set; }
        int ParatroopersAmt { get; set; }
        int ParatrooperLevel { get; set; }
    }

    public interface IBaseSessionDataProvider
    {
        int MemoryUsage { get; set; }
        int SectorAmt { get; set; }
        int ObjectOccupiedAmt { get; set; }
        int NpcBaseAmt { get; set; }
        int PvpBaseAmt { get; set; }
        /// <summary>
        /// The base levels are float, while the min and max levels below are int.
        /// </summary>
        float NpcBaseLevel { get; set; }
        float PvpBaseLevel { get; set; }
        int NpcMinLevel { get; set; }
        int PvpMinLevel { get; set; }
        int NpcMaxLevel { get; set; }
        int PvpMaxLevel { get; set; }
    }
}
