/*
 * Preview of a hero place map item. When the item is selected and its hero has a ranged skill
 * effect, it shows a damage-zone circle sized to the hero's effect radius. On selection it also
 * marks the map items the hero's effect reaches from the current position and passes the defensive
 * set-bonus icons to the menu. Deselecting removes the circle and clears the marked items. Once
 * the map object exists it loads the hero model under the "EffectPoint" child, and it builds
 * battle stats from the hero's own stats, the defender health modifier and perks.
 */
using System.Collections.Generic;
using Evtedor.Battle;
using Evtedor.Fx;
using Evtedor.Models;
using Evtedor.Models.ClanBase;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine;
using lanvetor.evtedor.client.queries;
using lanvetor.evtedor.defData;

namespace Evtedor.Views.Preview
{
	public class HeroPlacePreview : MapItemPreview<HeroPlaceModel>
	{
		private HeroLoader _loader;
		private bool _inited;
		private bool _hasRangeEffect;

        public override void SwitchState(bool clear = false)
		{
			base.SwitchState(clear);

			// Recomputed on every switch, so both branches act on the hero's current skill state.
			_hasRangeEffect = _model.Hero.HasRangedSkillEffect();

			if (IsThisSelected)
			{
				if (_hasRangeEffect) { CreateEffect(EffectType.DamageZone, OnRangeEffectCreated); }

				UpdateMovingEffects();
                UpdateBonusIcon();
			}
			else
			{
				if (_hasRangeEffect) { DestroyEffect(EffectType.DamageZone); }
				// Runs whether or not there is a range effect, undoing the marking done by
				// UpdateMovingEffects on selection.
				_dataCenter.MapView.ClearBoostedItems();
			}
		}
		private void OnRangeEffectCreated(GameObject effectObject)
		{
			var effect = effectObject.GetComponent<CircleRange>();
			// An inner range of 0 turns the ring into a full disc from the centre out to the
			// effect radius.
			effect.SetRange(0, _model.Hero.GetEffectRadius());
		}


		private void UpdateBonusIcon()
		{
			var list = new List<MapItemMenuLabels.EffectData>();

			var bonuses = _model.Hero.GetAbilitySetBonuses();
			foreach (var bonus in bonuses)
			{
				var abilitySetBonus = _dataCenter.Defs.heroAbilitySetBonuses[bonus.id];

				// Only bonuses that DefTools classes as defense are listed; the list is passed
				// even when it is empty.
				if (DefTools.IsDefense(abilitySetBonus))
				{
					list.Add(new MapItemMenuLabels.EffectData
					{
						Icon = abilitySetBonus.icon,
						Text = abilitySetBonus.name
					});
				}
			}

			_menuManager.SetEffectData(list);
		}


		private void UpdateMovingEffects()
		{
			// The casts truncate the position to whole cells, e.g. (3.7, 5.2) queries cell (3, 5).
			var affectedItems = _dataCenter.MapModel.HeroEffectManager.GetAffectedItems(_model.Hero, (int)_curPos.x,
				(int)_curPos.y);
			_dataCenter.MapView.SetBoostedItems(_model.HeroId, affectedItems);
		}

		protected override void OnMapObjectInited()
		{
			base.OnMapObjectInited();

			// Loads the hero once; the flag stays false until a map object exists, so a later init
			// with one still loads.
			if (!_inited && _mapObject != null)
			{
				_inited = true;

				if (_loader == null)
				{
					_loader = new HeroLoader(_dataCenter, transform.FindChild("EffectPoint"), false);
				}

				if (_model != null)
				{
					_loader.LoadHero(_model.Hero.Data.defId);
				}
			}
		}

		protected override MapItemViewBattleStats GetObjectStats()
		{
			// A missing expertise level is passed as skin id -1.
			int skinId = _model.Hero.Data.expertiseLevel == null
				? -1
				: _model.Hero.Data.expertiseLevel.Value;

			ReturnType_calculateHeroStats heroStats = _dataCenter.HeroesModel.CalculateHeroStats(_model.Hero.Data.defId, _model.Hero.Data.level, _model.Hero.Data.fusionCounter, skinId);

			// Extra health from the defender modifier alone, e.g. health 1000 with modifier 1.2
			// gives 200.
			var baseHealthBonus = (heroStats.health * (float)_dataCenter.Defs.commonVariables.defenderHeroHealthModifier) - heroStats.health;
			var perksHealth = heroStats.health * _model.GetDefendHealthPerk();
			var baseDamage = DefTools.CalculateDPS(_model.Hero.Def, heroStats.damage);
			var perksDamage = baseDamage * _model.GetDefendDamagePerk();


			// Both health values scale with the remaining health share, e.g. 1000 at 0.5 gives
			// 500; damage values are not scaled.
			float health = heroStats.health * _damageProxy.HealthPercent;
			float healthBonus = (float) (baseHealthBonus + perksHealth) * _damageProxy.HealthPercent;

			var stats = new Dictionary<MapItemMenuLabels.StatKey, float>()
						{
							{MapItemMenuLabels.StatKey.Health, health},
							{MapItemMenuLabels.StatKey.HealthBonus, healthBonus},
							{MapItemMenuLabels.StatKey.Damage, baseDamage},
							{MapItemMenuLabels.StatKey.DamageBonus, perksDamage},
						};

			return new MapItemViewBattleStats() {Stats = stats};
		}

		protected override string GetObjectLevelText()
		{
			if(_model != null)
				return _model.GetObjectLevelText();
			return base.GetObjectLevelText();
		}

	    public override void OnDestroy()
		{
			if( _loader != null)
				_loader.StopLoadingHero();
			_loader = null;
			base.OnDestroy();
		}
	}
}
