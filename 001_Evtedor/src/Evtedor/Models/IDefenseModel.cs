/*
 * Defense range bounds and DPS, with an optional stats boost defaulting to null.
 */
namespace Evtedor.Models
{
    public interface IDefenseModel
    {
        int MinRange { get; }
        int MaxRange { get; }
        float CalculateDPS(evtedor.battle.MapObjectStatsBoost skillModifiers = null);
    }
}
