/*
 * Serves as the board's view model. Every property is computed on read from
 * DataCenter.HeadhuntingModel and Logic.Clan, with nothing cached. OnContainerSet subscribes to
 * three model events: period, bases and active bases. All three route to OnEventPeriodChanged,
 * which announces Enemies first and then every label property through OnNextMile, so the bound
 * view re-reads them. OnDispose removes the same three handlers before the base disposal.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers.Clans.Headhunting
{
	public class ClanHeadhantingBoardViewModel : ViewModelBase
	{
		public ClanHeadhantingBoardViewModel(IViewModelFactory factory) : base(factory) {}

		public override void OnContainerSet()
		{
			DataCenter.HeadhuntingModel.EventPeriodChanged += OnEventPeriodChanged;
			DataCenter.HeadhuntingModel.BasesChanged += OnBasesChanged;
			DataCenter.HeadhuntingModel.ActiveBasesChanged += OnActiveBasesChanged;
		}

		/// <summary>
		/// The changed base array is ignored. Any base change triggers the same full refresh as a
		/// period change.
		/// </summary>
		private void OnBasesChanged(ClanHeadhuntingBaseData[] clanHeadhuntingBaseDatas)
		{
			OnEventPeriodChanged();
		}

		private void OnActiveBasesChanged(int[] bases)
		{
			OnEventPeriodChanged();
		}

		private void OnEventPeriodChanged()
		{
			// Announcing Enemies makes the bound view destroy and rebuild every enemy item.
			PropertyChanged(() => Enemies);
			OnNextMile();
		}

		private void OnNextMile()
		{
			PropertyChanged(()=> MileIsCompleted);
			PropertyChanged(()=> NoParticipateEventLabelVisible);
			PropertyChanged(()=> EnoughAttmpts);
			PropertyChanged(()=> AttemptsText);
			PropertyChanged(()=> NoBasesText);
			PropertyChanged(()=> NoBasesLabelVisible);
			PropertyChanged(()=> BuyableAttemptsLabelVisible);
			PropertyChanged(()=> BuyableAttemptsCountText);
		}

		public bool MileIsCompleted {
			get {
				var eventActive = DataCenter.HeadhuntingModel.IsActive(Logic.Clan);
				// True only when the event is active, no attacks remain, the user participates and
				// no attacks can be bought. For example, active with AttacksCount 0 and
				// CanByAttacks false gives true, but CanByAttacks true gives false, so the buy
				// label shows instead.
				return eventActive && !EnoughAttmpts && !NoParticipateInEvent && !BuyableAttemptsLabelVisible;
			}
		}

		public bool NoParticipateEventLabelVisible {
			get {
				var eventActive = DataCenter.HeadhuntingModel.IsActive(Logic.Clan);
				// Also true whenever the event is inactive, so the label can show the skip-state
				// text outside the event.
				return NoParticipateInEvent || !eventActive;
			}
		}

		public bool NoParticipateInEvent {
			get {
				var eventActive = DataCenter.HeadhuntingModel.IsActive(Logic.Clan);
				return eventActive && !DataCenter.HeadhuntingModel.IsUserParticipateInEvent();
			}
		}

		public bool EnoughAttmpts {
			get {
				var eventActive = DataCenter.HeadhuntingModel.IsActive(Logic.Clan);
				// Only a positive remaining attack count counts. Zero, or an inactive event,
				// yields false.
				return eventActive && 0 < DataCenter.HeadhuntingModel.AttacksCount();
			}
		}

		public bool BuyableAttemptsLabelVisible {
			get {
				return DataCenter.HeadhuntingModel.CanByAttacks() && !EnoughAttmpts;
			}
		}

		public int BuyableAttemptsCountText {
			get {
				return DataCenter.HeadhuntingModel.BuyableAttacksCount();
			}
		}

		public List<ClanHhNpcItemViewModel> Enemies
		{
			get {
				// An inactive event yields a fresh empty list, so the view clears all enemy items.
				if (!DataCenter.HeadhuntingModel.IsActive(Logic.Clan)) {
					return new List<ClanHhNpcItemViewModel>();
				}

				var clanHh = Logic.Clan.clanHeadhunting;
				// Indices at or beyond bases.Length are dropped. One child view model is created
				// per remaining index, in activeBases order.
				var viewModels = clanHh.activeBases.Where(baseIndex => baseIndex < clanHh.bases.Length)
					.Select(baseIndex => {
						var bathVm = CreateChildViewModel<ClanHhNpcItemViewModel>();
						bathVm.BaseIdex = baseIndex;
						return bathVm;
					}).ToList();
				return viewModels;
			}
		}

		[UsedImplicitly]
		public string AttemptsText {
			get {
				// Empty when the event is active but the user does not participate. Otherwise it
				// reads, for example, "<localized> 2/5" for 2 attacks left out of a configured 5.
				if (NoParticipateInEvent) {
					return string.Empty;
				}
				var totalAttacksCount = Logic.Defs.clanHeadhunting.attacksCount;
				var attacksCount = DataCenter.HeadhuntingModel.AttacksCount();
				return (Locale.TryGet("clan_hh_attempts_count")) + " " + attacksCount + "/" + totalAttacksCount;
			}
		}

		[UsedImplicitly]
		public bool NoBasesLabelVisible {
			get {
				// Shown when the event is inactive, when no members take part, or when the active
				// base list is empty.
				return !DataCenter.HeadhuntingModel.IsActive(Logic.Clan)
					|| DataCenter.HeadhuntingModel.IsMembersAbsent()
					|| !(0 < Logic.Clan.clanHeadhunting.activeBases.Length);
			}
		}

		[UsedImplicitly]
		public string NoBasesText {
			get {
				string key;
				// The key is chosen in the same precedence as NoBasesLabelVisible. The last key
				// therefore covers the remaining case where the event is active with members but
				// has no active bases.
				if (!DataCenter.HeadhuntingModel.IsActive(Logic.Clan)) {
					key = "clan_hh_event_not_active";
				} else if (DataCenter.HeadhuntingModel.IsMembersAbsent()) {
					key = "clan_hh_no_members_in_event";
				} else {
					key = "clan_hh_all_bases_defeated";
				}
				return Locale.TryGet(key);
			}
		}

		public string NoParticipateEventLabelText {
			get {
				var text = string.Empty;
				if (NoParticipateInEvent) {
					// Non-participants see the skip-state text if SkipHeadhuntingState is set, and
					// the not-participating text otherwise.
					text = DataCenter.HeadhuntingModel.SkipHeadhuntingState()
						? Locale.TryGet("clan_hh_user_in_skip_state")
						: Locale.TryGet("clan_hh_user_not_participate");
				} else if (!DataCenter.HeadhuntingModel.IsActive(Logic.Clan) && DataCenter.HeadhuntingModel.SkipHeadhuntingState()) {
					text = Locale.TryGet("clan_hh_user_in_skip_state");
				}
				return text;
			}
		}

		protected override void OnDispose()
		{
			DataCenter.HeadhuntingModel.EventPeriodChanged -= OnEventPeriodChanged;
			DataCenter.HeadhuntingModel.BasesChanged -= OnBasesChanged;
			DataCenter.HeadhuntingModel.ActiveBasesChanged -= OnActiveBasesChanged;
			base.OnDispose();
		}
	}
}
