/*
 * Reports a fixed damage state: the item is never destroyed or damaged, stays at full health (1.0)
 * and has no ticking state.
 */
using Evtedor.Models;

namespace Assets.Scripts.Evtedor.Views
{
    public class NoDamageProxy : IDamageStateProxy
    {
        public bool IsDestroyed
        {
            get
            {
                return false;
            }
        }

        public bool IsDamaged
        {
            get
            {
                return false;
            }
        }

        public float HealthPercent
        {
            get
            {
                return 1.0f;
            }
        }

        public ITickingStateInfo TickingState
        {
            get
            {
                // Code that reads TickingState gets null here and has to handle it.
                return null;
            }
        }
    }
}
