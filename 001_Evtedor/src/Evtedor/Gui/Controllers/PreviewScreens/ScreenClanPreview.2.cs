using System;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Configuration;
using Evtedor.Extension;
using Evtedor.Models;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
	[Resource ("Gui/Preview/ScreenPreview")]
	public class ScreenClanPreview : ScreenPreview<ScreenClanPreviewViewModel>
	{
	}
	
	public class ScreenClanPreviewViewModel : ScreenPreviewViewModel
	{
		/// <summary>
		/// Static so PreInit can set it before the view model exists; it is shared by every
		/// instance and Reinit reads it back. Null or empty means the carrier itself is previewed
		/// rather than a member.
		/// </summary>
		private static string _userId;
		private List<SquadModel> _squads = new List<SquadModel> ();

		public ScreenClanPreviewViewModel (IViewModelFactory factory) : base (factory)
		{

		}

        /// <summary>
        /// A carrier preview has no user id, so no owner name, level, rating or clan chest points
        /// are shown for it.
        /// </summary>
        private bool IsCarrier { get { return string.IsNullOrEmpty(_userId); } }

        private bool IsEnemyCarrier 
        { 
            get 
            { 
                // The carrier is the enemy's only when the previewed map id equals the war's enemy
                // clan id; without a clan or war this is false.
                return Logic.Clan != null && Logic.Clan.war != null && Logic.Clan.war.enemyClanId == _mapId; 
            } 
        }

		public bool AttackUnavailableWarning
		{
            get { return IsEnemyCarrier && !IsWarMember; }
		}

        public bool UnitsAndAttackVisible
        {
            get
            {

                // Non-members and players who have used every attack never see units or the attack
                // button.
                if (!IsWarMember || !CanAttackOrBuyMaterials)
                    return false;

                // The enemy carrier is attackable only in the second period and while its health
                // is above zero.
                if (IsEnemyCarrier && !IsEnemyCarrierDestroyed && Logic.Clan.war.IsSecondPeriod())
                    return true;

                if (string.IsNullOrEmpty(_userId))
                    return false;

                // A member preview shows the attack only for a player outside our clan and outside
                // our war roster. Reaching this line assumes Logic.Clan and its war are set, which
                // IsWarMember has already required.
                return !Logic.Clan.members.ContainsKey(_userId) && !Logic.Clan.war.members.ContainsKey(_userId);
            }
        }

        private bool IsEnemyCarrierDestroyed 
        {
            get
            {
                return Logic.Clan != null &&
                       Logic.Clan.war != null &&
                       Logic.Clan.war.enemyCarrierHealth <= 0;
            }
        }

        private bool IsWarMember
        {
            get { return Logic.Clan != null && Logic.Clan.war != null && Logic.Clan.war.IsWarMember(Logic.Data.self.userId); }
        }

	    private bool IsUnitsFull
	    {
		    get
		    {
				// War squads are keyed by attack index, so the used-attack count selects the squad
				// set for the next attack. For example, after two attacks the set is keyed 2.
				var attacksUsed = DataCenter.ClanManager.GetUsedAttacks(Logic.Data.self.userId);
			    var result = Logic.Data.self.clanWarSquads != null && Logic.Data.self.clanWarSquads.ContainsKey( attacksUsed );
				if (result)
				{
					// A single slot without a hero or units makes the set count as not full.
					if(Logic.Data.self.clanWarSquads[attacksUsed].Values.Any((squad)=>
						!squad.heroId.HasValue || squad.units == null  || squad.units.count <= 0))
						result = false;
				}
			    return result; 
		    }
	    }

        public bool AttackAvailable
        {
            get { return DataCenter.ClanManager.GetCurrentSquads() != null && DataCenter.ClanManager.GetRemainingAttacks(Logic.Data.self.userId) > 0; }
        }

        public bool ChoseUnitsInsteadAttack
        {
			get { return DataCenter.ClanManager.GetCurrentSquads() == null || DataCenter.ClanManager.GetRemainingAttacks(Logic.Data.self.userId) <= 0; }
        }

        public int EmptySquadSlots
        {
            // Free slots are counted against the base squad list and are shown as zero once
            // attacks run out. For example, 3 base squads and 1 filled unit give 2.
            get { return (_squads.Count < Logic.Data.self.squads.Count || !IsUnitsFull) && CanAttackOrBuyMaterials ? Logic.Data.self.squads.Count - Units.Count : 0; }
        }

        public bool NoAttacksLeft
        {
            get { return IsWarMember && !CanAttackOrBuyMaterials; }
        }

		public static void PreInit(string clanId, string userId, BackButtonType backType)
		{
			// These statics must be set before the screen opens, because Reinit rebuilds the view
			// from them.
			_mapId = clanId;
			_userId = userId;
			_backButtonType = backType;
			GameStateManager.LastScreenPreviewType = typeof(ScreenClanPreview);
		}

        public override void Reinit()
        {
            Init (_mapId, _userId, BackType);
        }

        public override void TryAttack()
        {
            // This stays blocked while there are no current squads or no remaining attacks.
            if (!ChoseUnitsInsteadAttack)
                GameStateManager.StartClanBattle(_userId, _mapId);
        }


        private void Init(string clanId, string userId, BackButtonType backType)
        {
			CanRefreshBindings = true;

            _mapId = clanId;
            _userId = userId;
            BackType = backType;

			string name = null;
			int? level = null;
			int? rating = null;
			BattleRewardAtStake stake = null;
			// For a member preview the owner data is the previewed player's.
			if (!IsCarrier)
			{
				name = Logic.Data.owner.player.name;
				level = Logic.Queries.GetLevel (Logic.Data.owner.player.exp ?? 0);
				rating = Logic.Data.owner.player.rating;
			}

            // Subscriptions made here are removed in OnDispose. Without that, the static event
            // would keep this view model alive.
            Logic.Data.self.clanWarSquadsChanged -= OnClanWarSquadsChanged;
            Logic.Data.self.clanWarSquadsChanged += OnClanWarSquadsChanged;

            if (Logic.Data.self.clanWarSquads != null)
            {
                Logic.Data.self.clanWarSquads.ItemChanged -= OnSquadChanged;
                Logic.Data.self.clanWarSquads.ItemChanged += OnSquadChanged;
            }

            Init (name, level, rating, stake);

            // Init does not raise these derived flags, so they are refreshed here after the state
            // is set.
            PropertyChanged(() => BackType);
            PropertyChanged(() => EmptySquadSlots);
            PropertyChanged(() => UnitsAndAttackVisible);
            PropertyChanged(() => AttackUnavailableWarning);
            PropertyChanged(() => NoAttacksLeft);
            PropertyChanged(() => AttackAvailable);
        }

        protected override IEnumerable<SquadModel> GetSquads() 
        {
			var attacksUsed = DataCenter.ClanManager.GetUsedAttacks(Logic.Data.self.userId);
            
			if (Logic.Data.self.clanWarSquads != null)
			{
				// The unsubscribe before each subscribe keeps handlers from stacking when
				// GetSquads is called again.
				Logic.Data.self.clanWarSquads.ItemChanged -= OnSquadChanged;
				Logic.Data.self.clanWarSquads.ItemChanged += OnSquadChanged;
				if (Logic.Data.self.clanWarSquads.ContainsKey(attacksUsed))
				{
					Logic.Data.self.clanWarSquads[attacksUsed].ItemChanged -= OnSqChanged;
					Logic.Data.self.clanWarSquads[attacksUsed].ItemChanged += OnSqChanged;
					// The old models are disposed before being replaced, so their unit callbacks
					// stop firing.
					DisposeSquadModels();
                    _squads = Logic.Data.self.clanWarSquads[attacksUsed].Select(s => new SquadModel(DataCenter.HeroesModel, s.Value, s.Key,(sq)=> UnitsChanged())).ToList();
		            
		            return _squads;
				}
			}
	        // With no squad set for the current attack index, an empty list is returned.
	        return new SquadModel[]{};
        }

        protected override int GetClanChestRewardFromDef()
        {
            return IsCarrier ? 0 : Logic.Defs.clanChest.pointsPerWin.clanWarPvp;
        }

        protected override bool UseDeadHeroes
        {
            get { return true; }
        }        

        public void StartClanBattle()
        {
            GameStateManager.StartClanBattle(_userId, _mapId);
        }

        private bool CanAttackOrBuyMaterials
        {
            get { return DataCenter.ClanManager.GetUsedAttacks(Logic.Data.self.userId) < Logic.Defs.clanWar.maxAttacksCount; }
        }

        protected override void OnDispose()
        {           
            DisposeSquadModels();

            Logic.Data.self.clanWarSquadsChanged -= OnClanWarSquadsChanged;

            if (Logic.Data.self.clanWarSquads != null) 
            {
                Logic.Data.self.clanWarSquads.ItemChanged -= OnSquadChanged;

                // This unsubscribes from every squad set, because the attack index may have
                // changed since the subscription was made.
                foreach (var squad in Logic.Data.self.clanWarSquads.Values)
                {
                    squad.ItemChanged -= OnSqChanged;
                }

                var attacksUsed = DataCenter.ClanManager.GetUsedAttacks(Logic.Data.self.userId);
                if (Logic.Data.self.clanWarSquads.ContainsKey(attacksUsed)) 
                {
                    Logic.Data.self.clanWarSquads[attacksUsed].ItemChanged -= OnSqChanged;
                }
            }
            
            base.OnDispose();
        }

        private void DisposeSquadModels()
        {
            foreach (var squad in _squads)
            {
                squad.Dispose();
            }
            _squads.Clear();
        }

		/// <summary>
		/// These properties all derive from squad contents, so any change in the squads raises all
		/// of them together.
		/// </summary>
		private void UnitsChanged()
		{
			PropertyChanged(() => Units);
            PropertyChanged(() => EmptySquadSlots);
            PropertyChanged(() => AttackAvailable);
            PropertyChanged(() => NoAttacksLeft);
		}

        private void OnSqChanged( int id, ClanWarSquad squad)
        {
            UnitsChanged();
        }

		private void OnSquadChanged(int id, Dictionary<int, ClanWarSquad> squads)
		{
			UnitsChanged();
		}

        private void OnClanWarSquadsChanged(DispatchingDictionary<int, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>, DispatchingDictionary<int, ClanWarSquad, ClanWarSquad>> dispatchingDictionary)
        {
            UnitsChanged();
        }
    }
}
