/*
 * Outcome of a battle click: Success, or why it was refused.
 */
namespace Evtedor.Battle
{
    public enum BattleActionClickResult
    {
        Success,
        InvalidContour,
        InvalidDeploy,
        NotEnoughEnergy,
        Unknown
    }
}
