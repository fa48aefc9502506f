/*
 * Shows one prize on a lottery wheel slot. Reset hides all three slot views, optionally plays the
 * reset effect, then picks one reward kind from the ChestReward and fills the matching slot view
 * and the shared tooltip text. The checks run in a fixed priority order: hero, ability card, boost
 * consumable, resource, hero part, and finally star as the fallback. A reward with several fields
 * set therefore shows only the first one found. Init must run before Reset, because it caches the
 * tooltip component that every Show method writes to.
 */
using Elravan.SharedLogic;

using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.SharedLogic;
using Evtedor.Utils;

using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

using UnityEngine;

namespace Evtedor.Gui.Controllers.Lottery
{
    public class WheelSlotController : MonoBehaviour
    {
        [SerializeField]
        private WheelAbilitySlot _abilitySlot;
        [SerializeField]
        private WheelHeroSlot _heroSlot;
        [SerializeField]
        private WheelItemSlot _itemSlot;
        [SerializeField]
        private LotteryWheelResetEffect _resetEffect;

        /// <summary>
        /// Taken from the same GameObject in Init and null until then.
        /// </summary>
        private ButtonHelpTooltipFlexible _tooltip;

        public void Init()
        {
            // Hides every slot so a later Reset starts blank; the null check below means the
            // tooltip lookup runs only once.
            HideAll();

            if (_tooltip == null)
            {
                _tooltip = gameObject.GetComponent<ButtonHelpTooltipFlexible>();
            }
        }

        /// <summary>
        /// Each branch indexes a def table in logic.Defs by the reward's defId and expects the
        /// entry to exist. Passing false for showEffect skips only the animation; the slot contents
        /// still change.
        /// </summary>
        public void Reset(ChestReward reward, ISharedLogic logic, bool showEffect = true)
        {
            HideAll();

            if (showEffect)
            {
                _resetEffect.Show();
            }
            
            // The first non-null field wins. When none of hero, ability card, boost consumable,
            // resource or hero part is set, the slot shows a star.
            if (reward.hero != null)
            {
                ShowHero(reward, logic);
            }
            else if (reward.heroAbilityCard != null)
            {
                ShowHeroAbilityCard(reward, logic);
            }
            else if (reward.heroBoostConsumable != null)
            {
                ShowHeroBoostConsumable(reward, logic);
            }
            else if (reward.resource != null)
            {
                ShowResource(reward, logic);
            }
            else if (reward.heroPart != null)
            {
                ShowHeroPart(reward, logic);
            }
            else
            {
                ShowStar(reward, logic);
            }
        }

        private void ShowHero(ChestReward reward, ISharedLogic logic)
        {
            var def = logic.Defs.heroes[reward.hero.defId];

            // The reward's own boost takes precedence over the hero def's default boost. For
            // example, reward.hero.boost null and def.boost.fusionCounter 2 gives 2, while a null
            // counter on the chosen boost gives 0.
            int fusionCounter = 0;
            if (reward.hero.boost != null)
            {
                fusionCounter = reward.hero.boost.fusionCounter ?? 0;
            }
            else if (def.boost != null)
            {
                fusionCounter = def.boost.fusionCounter ?? 0;
            }

            // The tooltip is rebuilt from scratch: the name, a newline, then the skill description
            // at that fusion level.
            _tooltip.Text = Elravan.Locale.Locale.TryGet(def.name) + "\n";
            _tooltip.Text += def.skillId.GetSkillDescription(fusionCounter, logic: logic);
            _heroSlot.Show(def.smallIcon, string.Empty, fusionCounter);
        }

        private void ShowHeroAbilityCard(ChestReward reward, ISharedLogic logic)
        {
            HeroAbilityCardDef abilityDef = logic.Defs.heroAbilityCards[reward.heroAbilityCard.defId];
            // The card level is used directly as an index into the def's levels array.
            HeroAbilityCardLevelDef abilityLevelDef = abilityDef.levels[reward.heroAbilityCard.level];

            _tooltip.Text = Elravan.Locale.Locale.TryGet(abilityDef.name);
            // Each effect starts a new tooltip line, and all key/value description pairs of one
            // effect are appended to that same line.
            for (int i = 0; i < abilityLevelDef.effects.Length; i++)
            {
                _tooltip.Text += "\n";

                var effect = abilityLevelDef.effects[i];
                var effectDescriptions = HeroAbilities.HeroAbilitiesHelper.GetHeroAbilityEffectDescriptions(logic, effect);
                foreach (var description in effectDescriptions)
                {
                    _tooltip.Text += description.Key + " ";
                    _tooltip.Text += description.Value;
                }
            }

            // Stays empty for cards without a set; otherwise the set bonus icon name gets a
            // "_small" suffix.
            var setIcon = string.Empty;
            if (!string.IsNullOrEmpty(abilityDef.setId))
            {
                setIcon = logic.Defs.heroAbilitySetBonuses[abilityDef.setId].icon + "_small";
            }

            _abilitySlot.Show(reward.heroAbilityCard.level, abilityDef.abilityType, abilityDef.icon, setIcon);
        }

        private void ShowHeroBoostConsumable(ChestReward reward, ISharedLogic logic)
        {
            HeroBoostConsumableDef boostDef = logic.Defs.heroBoostConsumables[reward.heroBoostConsumable.defId];
            _tooltip.Text = Elravan.Locale.Locale.TryGet(boostDef.name) + "\n";
			// When the def carries an exp value, it is passed as a format argument to the
			// localized description.
			if (boostDef.exp != null)
            {
				_tooltip.Text += Elravan.Locale.Locale.TryGet(boostDef.desc, boostDef.exp);
            }
            else
            {
				_tooltip.Text += Elravan.Locale.Locale.TryGet(boostDef.desc);
            }
            // The count is shown as "x" followed by the formatted number.
            _itemSlot.Show(boostDef.icon, false, "x" + Formatter.SplitNumber(reward.heroBoostConsumable.count));
        }

        private void ShowResource(ChestReward reward, ISharedLogic logic)
        {
            // The resource type string serves both as the locale key and as the item icon name.
            _tooltip.Text = Elravan.Locale.Locale.TryGet(reward.resource.type);
            _itemSlot.Show(reward.resource.type, true, reward.resource.amount.ClipThousands(" "));
        }

        private void ShowHeroPart(ChestReward reward, ISharedLogic logic)
        {
            var def = logic.Defs.heroes[reward.heroPart.defId];
            // Hero parts use only the def's default boost, since the reward part carries none.
            var fusionCounter = def.boost != null ? def.boost.fusionCounter ?? 0 : 0;

            // Builds the hero_parts text, a space and the "_genitive" variant of the hero name
            // key, then a newline and the skill description.
            _tooltip.Text = Elravan.Locale.Locale.TryGet("hero_parts") + " " + Elravan.Locale.Locale.TryGet(def.name + "_genitive") + "\n";
            _tooltip.Text += def.skillId.GetSkillDescription(fusionCounter, logic: logic);

            // The part's max value is what appears as the count, cast to long for formatting.
            _heroSlot.Show(def.smallIcon, "x" + Formatter.SplitNumber((long)reward.heroPart.max));
        }

        private void ShowStar(ChestReward reward, ISharedLogic logic)
        {
            _tooltip.Text = Elravan.Locale.Locale.TryGet("wheel_lottery_star_desc");
            // Fallback for rewards with none of the checked fields set; shows a fixed icon and
            // description with no count.
            _itemSlot.Show("loyality", true, string.Empty);
        }

        /// <summary>
        /// Leaves _resetEffect alone and hides only the three content slots.
        /// </summary>
        private void HideAll()
        {
            _abilitySlot.Hide();
            _heroSlot.Hide();
            _itemSlot.Hide();
        }
    }
}
