/*
 * Gathers change notifications from several perk sources into the single PerksSourceChanged event:
 * the clan's perk grade research, game state changes, the player's base skin bonuses and statues.
 * It also hands out perk providers taken from shared logic. Init must run before any notification
 * flows, and Dispose removes every handler it added. The skin and statue data may not exist yet.
 * In that case the manager listens for their appearance, then switches to listening for their
 * bonus changes.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Log;
using Evtedor.Models;
using evtedor.modules.perks;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;

namespace Evtedor.Perks
{
    public class PerkManager
    {
        /// <summary>
        /// Source of clan, player data and perk providers; every subscription in this class is made
        /// on objects reached through it.
        /// </summary>
        private ISharedLogic _logic;

        private ClanManager _clanManager;

        /// <summary>
        /// Clan whose research event is currently subscribed, kept so the handler can be removed
        /// after the clan changes.
        /// </summary>
        private ClanData _clanData;

        public event Action PerksSourceChanged;

        public PerkManager(ISharedLogic logic, ClanManager clanManager)
        {
            _logic = logic;
            _clanManager = clanManager;
        }

        public void Init()
        {
            _logic.ClanChanged += OnClanChanged;

            ResubscribeToResearch();

            GameStateManager.GameStateChanged += OnGameStateChanged;

            UpdateSubscriptionToSkin();
            UpdateSubscriptionToStatues();
        }

        private void UpdateSubscriptionToSkin()
        {
            // Always removes first, so calling this again never leaves two handlers. Once the skin
            // exists, baseSkinChanged stays unsubscribed.
            _logic.Data.self.baseSkinChanged -= BaseSkinChanged;

            if (_logic.Data.self.baseSkin == null)
            {
                _logic.Data.self.baseSkinChanged += BaseSkinChanged;
            }
            else
            {
                // Remove-then-add keeps exactly one bonus handler even across repeated calls.
                _logic.Data.self.baseSkin.activeSkinBonusChanged -= SkinBonusesChanged;
                _logic.Data.self.baseSkin.activeSkinBonusChanged += SkinBonusesChanged;
            }
        }

        private void UpdateSubscriptionToStatues()
        {
            // Same pattern as the skin: wait for statues to appear, then listen to their item
            // changes only.
            _logic.Data.self.statuesChanged -= StatuesChanged;

            if (_logic.Data.self.statues == null)
            {
                _logic.Data.self.statuesChanged += StatuesChanged;
            }
            else
            {
                _logic.Data.self.statues.ItemChanged -= StatuesBonusesChanged;
                _logic.Data.self.statues.ItemChanged += StatuesBonusesChanged;
            }
        }

        public IPerksProvider GetTargetPerkProvider()
        {
            // On the global map the player's own perks apply; in any other state shared logic
            // picks the target's provider.
            if (GameStateTools.IsGlobalMap(GameStateManager.GameState))
            {
                return GetSelfPerkProvider();
            }
            else
            {
                return _logic.GetTargetPerkProvider();
            }
        }

        public IPerksProvider GetSelfPerkProvider()
        {
            return _logic.GetSelfPerkProvider();
        }

        public IPerksProvider GetClanPerkProvider()
        {
            // Clan perks are computed from the perk trees that ClanManager currently reports.
            return _logic.GetClanPerkProvider(_clanManager.GetClanPerksTrees());
        }

        public IPerksProvider GetEmptyPerkProvider()
        {
            return EmptyPerkProvider.instance;
        }

        public void Dispose()
        {
            _logic.ClanChanged -= OnClanChanged;
            // Clan may never have been set, hence the null check before removing the research
            // handler.
            if (_clanData != null)
            {
                _clanData.perkGradeResearchChanged -= OnResearchChanged;
            }
            _logic.Data.self.baseSkinChanged -= BaseSkinChanged;
            _logic.Data.self.statuesChanged -= StatuesChanged;
           
            GameStateManager.GameStateChanged -= OnGameStateChanged;

            if (_logic.Data.self.baseSkin != null)
            {
                _logic.Data.self.baseSkin.activeSkinBonusChanged -= SkinBonusesChanged;
            }
            if (_logic.Data.self.statues != null)
            {
                _logic.Data.self.statues.ItemChanged -= StatuesBonusesChanged;
            }
        }

        private void StatuesBonusesChanged(string a, lanvetor.evtedor.gameData.Statue __)
        {
            if (PerksSourceChanged != null)
            {
                PerksSourceChanged();
            }
        }
        private void SkinBonusesChanged(string a)
        {
            if (PerksSourceChanged != null)
            {
                PerksSourceChanged();
            }
        }
        private void ResubscribeToResearch()
        {
            if (_clanData != null)
            {
                _clanData.perkGradeResearchChanged -= OnResearchChanged;
                _clanData = null;
            }
            // With no clan, nothing is subscribed until the next ClanChanged.
            if (_logic.Clan != null)
            {
                _clanData = _logic.Clan;
                _clanData.perkGradeResearchChanged += OnResearchChanged;
            }
        }

        private void OnResearchChanged(lanvetor.evtedor.clanData.PerkGradeResearch a)
        {
            if (PerksSourceChanged != null)
            {
                PerksSourceChanged();
            }
        }

        private void OnClanChanged(ClanData a)
        {
            ResubscribeToResearch();
			if (PerksSourceChanged != null)
			{
				PerksSourceChanged();
			}
        }

        /// <summary>
        /// Only rewires the subscriptions; PerksSourceChanged is raised later, when the skin's
        /// bonuses change.
        /// </summary>
        public void BaseSkinChanged(lanvetor.evtedor.gameData.BaseSkinData a)
        {
            UpdateSubscriptionToSkin();
        }

        public void StatuesChanged(object a)
        {
            UpdateSubscriptionToStatues();
        }

        private void OnGameStateChanged(GameState a)
        {
            if (PerksSourceChanged != null)
            {
                PerksSourceChanged();
            }

        }
    }

    /// <summary>
    /// Names and queries the sources a perk value can come from.
    /// </summary>
    public static class PerkSource
    {
        public enum Type
        {
            Skin,
            Clan,
            Statues
        }

        /// <summary>
        /// Returns the enum names in declaration order: "Skin", "Clan", "Statues".
        /// </summary>
        public static List<string> GetAllTypes()
        {
            List<string> r = new List<string>();
            var vals = Enum.GetValues(typeof(Type));
            foreach (var val in vals)
            {
                r.Add(val.ToString());
            }
            return r;
        }

        /// <summary>
        /// Asks query for each source name and keeps only positive values. The total is added onto
        /// the caller's sumValue, not reset. With Skin 0.1, Clan 0 and Statues 0.2, the list holds
        /// Skin and Statues and sumValue grows by 0.3.
        /// </summary>
        public static List<Pair<string, float>> GetPerks(ref float sumValue, Func<string, double> query)
        {
            List<Pair<string, float>> perks = new List<Pair<string, float>>();
            foreach (string source in GetAllTypes())
            {
                float value = (float)query(source);
                if (value <= 0)
                    continue;

                if (perks == null)
                    perks = new List<Pair<string, float>>();
                perks.Add(new Pair<string, float>(source, value));
                sumValue += value;
            }
            return perks;
        }

        public static List<Pair<string, float>> GetPerksWithParam(string param , ref float sumValue, Func<string, string, double> query)
        {
            List<Pair<string, float>> perks = new List<Pair<string, float>>();
            foreach (string source in GetAllTypes())
            {
                float value = (float)query(param, source);
                // Logs every source's value, zero or negative ones included, before the filter
                // below.
                Tracer.Log("PERK: " + source + " " + value, TagType.Sound);
                if (value <= 0)
                    continue;

                if (perks == null)
                    perks = new List<Pair<string, float>>();
                perks.Add(new Pair<string, float>(source, value));
                sumValue += value;
            }
            return perks;
        }
    }
}
