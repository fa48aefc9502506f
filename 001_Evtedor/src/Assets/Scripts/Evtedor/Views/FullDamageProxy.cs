/*
 * Reports a map item's damage from its model's DamageState. It counts as destroyed at a
 * startPercent of 0 or below and as damaged strictly between 0 and 10000, and with no DamageState
 * it is neither, at full health.
 */
using Evtedor.Models;

namespace Assets.Scripts.Evtedor.Views
{
    public class FullDamageProxy : IDamageStateProxy
    {
        private readonly IMapItemModel _model;

        public FullDamageProxy(IMapItemModel model)
        {
            _model = model;
        }

        public bool IsDestroyed
        {
            get { return _model.DamageState != null && _model.DamageState.startPercent <= 0; }
        }

        public bool IsDamaged
        {
            get
            {
                return _model.DamageState != null && _model.DamageState.startPercent > 0 &&
                       _model.DamageState.startPercent < 10000;
            }
        }

        public float HealthPercent
        {
            // Health is startPercent divided by 10000, so 2500 gives 0.25; a missing DamageState
            // yields 1.
            get { return _model.DamageState != null ? (float) _model.DamageState.startPercent / 10000f : 1; }
        }

        public ITickingStateInfo TickingState
        {
            get { return _model.DamageStateInfo; }
        }
    }
}
