/*
 * Represents a hero placed on the map as a map item and ties it to the HeroModel standing there,
 * keeping a list of bonus texts for that hero's skills. The constructor resolves the hero from the
 * data center's hero collections, using different lookups on carrier maps. It then subscribes to
 * the hero's skill slot, rare skill and fusion changes, so the bonus texts are rebuilt on each of
 * them. The name, level and fusion count shown for the item come from the hero when one is set,
 * and perk values come from the base model's perk provider. Dispose detaches these handlers before
 * the base cleanup.
 */
using System.Collections.Generic;
using System.Linq;

using evtedor.modules.perks;

using Evtedor.Perks;

using lanvetor.evtedor.client.queries;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Extension;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;

namespace Evtedor.Models
{
    using Elravan.Common;
    using Locale = Elravan.Locale.Locale;

    public class HeroPlaceModel : MapItemModel<HeroPlaceDef, MapItemLevelDef>
    {
        public readonly int HeroId;
        public readonly int OwnerId;
        public readonly HeroModel Hero;

        List<string> _bonusTexts;

        public HeroPlaceModel(
            HeroPlace item,
            HeroPlaceDef def,
            ISharedLogic sharedLogic,
            ITickScheduler tickScheduler,
            ObstaclesController obstaclesController,
            IDataCenter dataCenter) :
            base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
            HeroId = item.heroId;

            // On carrier maps, a place with an owner id finds the clan hero by that owner, parsed
            // as int. A place without one first tries the current location by hero id, then the
            // clan hero whose mapItemId equals this item. On other maps only the current location
            // is searched.
            if (GameStateTools.IsCarrier(GameStateManager.GameState))
            {
                if (item.ownerId != null)
                {
                    OwnerId = int.Parse(item.ownerId);
                    _dataCenter.HeroesModel.ClanHeroes.TryGetValue(OwnerId, out Hero);
                }
                else
                {
                    _dataCenter.HeroesModel.CurrentLocationHeroes.TryGetValue(HeroId, out Hero);
                    if (Hero == null && _dataCenter.HeroesModel.ClanHeroes != null)
                        Hero = _dataCenter.HeroesModel.ClanHeroes.FirstOrDefault(h => h.Value.Data.mapItemId == item.itemId && h.Value.Data.mapItemId != null).Value;
                }
            }
            else
            {
                _dataCenter.HeroesModel.CurrentLocationHeroes.TryGetValue(HeroId, out Hero);
            }
            // Hero is dereferenced here, so one of the lookups above must have found it.
            Hero.RareSkillChanged += UpdateBoostStats;
            Hero.SkillSlotsChanged += UpdateBoostStats;
            Hero.Data.fusionCounterChanged += OnFusionCounterChanged;
            UpdateBoostStats();
        }

        void UpdateBoostStats()
        {
            DefData defs = _dataCenter.Defs;
            GameData data = _dataCenter.Data;
            // Null when the map has no cell or its cell is not a mine cell.
            GlobalMapCellMineDef mapCell = data.map.cellId != null ? defs.globalMap.cells[data.map.cellId] as GlobalMapCellMineDef : null;
            bool isCarrierMap = GameStateTools.IsCarrier(GameStateManager.GameState);

            // The previous list is cleared before a new one is built, so a list returned earlier
            // by GetObjectBonusTexts empties as well.
            _bonusTexts?.Clear();
            _bonusTexts = new List<string>();
            List<KeyValuePair<int, string>> skills = Hero.GetAllSkillsList();
            for (int i = 0; i < skills.Count; i++)
            {
                var skill = skills.ElementAt(i);
                HeroSkillDef heroSkillDef = _dataCenter.Defs.heroSkills[skill.Value];

                // Attack skills never produce a text, and clan skills only produce one on carrier
                // maps.
                if (heroSkillDef.IsAttack() || (heroSkillDef.IsClan() && !isCarrierMap))
                {
                    continue;
                }

                if (isCarrierMap)
                {
                    // A ranged building boost with no target def id counts as a global boost.
                    bool isGlobalBoost = heroSkillDef.effects.Any(effect => effect.rangeBuildingBoost != null && string.IsNullOrEmpty(effect.rangeBuildingBoost.defId));
                    if (heroSkillDef.IsClan() || isGlobalBoost)
                        _bonusTexts.Add(Hero.GetSkillDescription(skill.Value, true, skill.Key));
                }
                else
                {
                    // On other maps, a skill with a ranged building boost is listed once and the
                    // effect loop below is skipped.
                    bool additionalEffectBoost = heroSkillDef.effects.Any(effect => DefTools.IsRangedBuildingBoost(effect, true));
                    if (additionalEffectBoost)
                    {
                        _bonusTexts.Add(Hero.GetSkillDescription(skill.Value, true, skill.Key));
                        continue;
                    }

                    foreach (var effect in heroSkillDef.effects)
                    {
                        if (effect.resGenIncrease != null)
                        {
                            // A resource generation effect counts on the player's primary map, or
                            // on a mine cell whose rates include that resource; the first matching
                            // effect adds the text and ends the loop.
                            if (data.self.primaryMap == data.map.id || (mapCell != null && mapCell.rate.ContainsKey(effect.resGenIncrease.resourceId)))
                            {
                                _bonusTexts.Add(Hero.GetSkillDescription(skill.Value, true, skill.Key));
                                break;
                            }
                        }
                    }
                }
            }


            OnBoostStatsChanged();
        }

        void OnFusionCounterChanged(int value)
        {
            UpdateBoostStats();
        }

        public override void Dispose()
        {
            if (Hero != null && Hero.Data != null)
            {
                Hero.Data.fusionCounterChanged -= OnFusionCounterChanged;
            }
            if (Hero != null)
            {
                Hero.RareSkillChanged -= UpdateBoostStats;
                Hero.SkillSlotsChanged -= UpdateBoostStats;
            }
            base.Dispose();
        }

        /// <summary>
        /// Both checks are answered by the map item location for this item id.
        /// </summary>
        public override bool IsMovable { get { return _mapItemLocation.IsHeroMovable(ItemId); } }
        public bool IsRemovable { get { return _mapItemLocation.IsHeroRemovable(ItemId); } }

        public HeroSkillDef HeroSkillDef { get { return _dataCenter.Defs.heroSkills[Hero.Def.skillId]; } }

        public void MoveToStorage()
        {
            _mapItemLocation.MoveHeroToStorage(ItemId, HeroId);
        }

        public override string GetObjectNameText()
        {
            if (Hero != null)
            {
                return Locale.TryGet(Hero.Def.name);
            }
            return base.GetObjectNameText();
        }

        public override string GetObjectLevelText()
        {
            if (Hero != null)
            {
                // The stored level is shown plus one, so a stored level of 0 reads as 1.
                return Locale.TryGet("lvl_formatted", Hero.Data.level + 1);
            }
            return base.GetObjectLevelText();
        }

        public override int? GetObjectFusionCount()
        {
            if (Hero != null)
            {
                return Hero.Data.fusionCounter;
            }
            return base.GetObjectFusionCount();
        }

        public override List<string> GetObjectBonusTexts()
        {
            // Returns the live list that UpdateBoostStats rebuilds, not a copy.
            return _bonusTexts;
        }

        public float GetDefendDamagePerk()
        {
            // Starts from zero and lets PerkSource add the provider's hero defend damage perk into
            // it.
            float value = 0;

            IPerksProvider perksProvider = GetPerkProvider();

            PerkSource.GetPerks(ref value, perksProvider.getHeroDefendDamagePerk);

            return value;
        }

        public float GetDefendHealthPerk()
        {
            // Same accumulation as GetDefendDamagePerk, using the defend health perk.
            float value = 0;

            IPerksProvider perksProvider = GetPerkProvider();

            PerkSource.GetPerks(ref value, perksProvider.getHeroDefendHealthPerk);

            return value;
        }
    }
}
