/*
 * Reports a fixed stored health fraction as damage state: zero or below counts as destroyed,
 * strictly between 0 and 1 as damaged, and no ticking state is exposed.
 */
using Evtedor.Views;

namespace Assets.Scripts.Evtedor.Views
{
    public class SavedDamageProxy : IDamageStateProxy
    {
        private readonly float _healthPercent;

        public SavedDamageProxy(float healthPercent)
        {
            _healthPercent = healthPercent;
        }

        public bool IsDestroyed { get { return _healthPercent <= 0; } }
        public bool IsDamaged { get { return _healthPercent > 0 && _healthPercent < 1f; } }
        public float HealthPercent { get { return _healthPercent; } }
        public global::Evtedor.Models.ITickingStateInfo TickingState { get { return null; } }
    }
}
