/*
 * Damage source kinds passed to map initialization. None is zero and so the default.
 */
namespace Evtedor.Views.Common
{
    public enum DamageSource
    {
        None,
        ItemState,
        NpcChain,
        EnemyClanBase,
        InformersBase
    }
}
