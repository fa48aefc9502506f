/*
 * Common contract that RewardElementView binds to: an icon id, a count and its visibility, a
 * guarantee flag, the row-or-box appearance type, and a bonus amount and tooltip that subclasses
 * may set.
 */
using Elravan.Locale;
using Evtedor.Services.ModelServices;

namespace Evtedor.GlobalMap
{
    public abstract class RewardAppearanceViewModel : ViewModelBase
    {
        protected RewardAppearanceViewModel(IViewModelFactory factory)
            : base(factory)
        {
        }

        public int Bonus { get; protected set; }
        public string BonusToolTip { get; protected set; }

        public abstract string Icon { get; }

        public abstract int Count { get; }

        public abstract bool IsGuaranteed { get; }

        public abstract RewardAppearanceType AppearanceTypeType { get; }

        public abstract bool CountAvailable { get; }
    }
}
