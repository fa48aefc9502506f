/*
 * Decides which state icon, if any, and whether a shine to show, from three abstract flags that
 * subclasses supply.
 */
namespace Evtedor.Gui.Controllers.Clans {
	public abstract class EventStateIndicatorViewModel : ViewModelBase {
		private static class Icon {
			public const string Active = "active";
			public const string RewardAvailable = "reward_available";
		}

		protected EventStateIndicatorViewModel(IViewModelFactory factory) : base(factory) {
		}

		/// <summary>
		/// Priority order: invalid gives null, then a reward gives "reward_available", then an
		/// active event gives "active", and otherwise null, which hides the view.
		/// </summary>
		public string IconName {
			get {
				if (!IsValid) {
					return null;
				}
				if (IsRewardAvailable) {
					return Icon.RewardAvailable;
				}

				return IsEventActive ? Icon.Active : null;
			}
		}

		/// <summary>
		/// Ignores IsValid, so the shine can be on while IconName is null.
		/// </summary>
		public bool ShowShine {
			get {
				return IsEventActive || IsRewardAvailable;
			}
		}

		protected abstract bool IsValid { get; }

		protected abstract bool IsRewardAvailable { get; }

		protected abstract bool IsEventActive { get; }
	}
}
