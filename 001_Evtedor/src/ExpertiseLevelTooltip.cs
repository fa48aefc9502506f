/*
 * Fills a tooltip about a hero's next expertise rewards. UpdateContent looks up the hero and, if
 * levels remain above its current one, finds the first later level with a damage or health bonus
 * and the first with extra ability slots. It shows the stat gain up to the first of these and the
 * level numbers of both. At the top level it shows only a max-level message.
 */
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;
using lanvetor.evtedor.client.queries;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

public class ExpertiseLevelTooltip : MonoBehaviour
{
    [SerializeField] private Text _description1;
    [SerializeField] private GameObject _attackObject;
    [SerializeField] private Text _attackValue;
    [SerializeField] private GameObject _defenseObject;
    [SerializeField] private Text _defenseValue;
    [SerializeField] private Text _description2;
    [SerializeField] private GameObject _slotObject;
    [SerializeField] private Text _description3;

    public void UpdateContent(int heroId, ISharedLogic logic)
    {
        Hero hero = logic.Data.self.heroes[heroId];
        // A hero with no expertise level counts as -1, so the search starts at level index 0.
        int currentelvel = hero.expertiseLevel ?? -1;
        // Levels are zero-based: with 5 levels, index 4 is the last, and a hero at that index gets
        // the max-level message.
        if (currentelvel < logic.Defs.heroExpertiseLevels.Length - 1)
        {
            int damageBonusIndx = -1;
            int slotBonusIndx = -1;
            // The loop stops once both indices are found, so each holds the nearest later level
            // with that bonus. Example: current level 1, with stats at levels 2 and 4 and slots at
            // level 3, gives damage index 2 and slot index 3.
            for (int i = currentelvel + 1; i < logic.Defs.heroExpertiseLevels.Length; i++)
            {
                if (logic.Defs.heroExpertiseLevels[i].damageBonus.HasValue || logic.Defs.heroExpertiseLevels[i].healthBonus.HasValue)
                {
                    if (damageBonusIndx == -1)
                    {
                        damageBonusIndx = i;
                    }
                }

                if (logic.Defs.heroExpertiseLevels[i].additionalAbilitySlots.HasValue && slotBonusIndx == -1)
                {
                    slotBonusIndx = i;
                }

                if (damageBonusIndx != -1 && slotBonusIndx != -1)
                {
                    break;
                }
            }
            
            _description1.gameObject.SetActive(damageBonusIndx != -1);

            if (damageBonusIndx != -1)
            {
                // Stats are computed at the current level and at the bonus level for the same hero
                // level and fusion count, and their difference is the gain.
                ReturnType_calculateHeroStats curstats = logic.Queries.CalculateHeroStats(hero.defId, hero.level, hero.fusionCounter, currentelvel);
                ReturnType_calculateHeroStats nextstats = logic.Queries.CalculateHeroStats(hero.defId, hero.level, hero.fusionCounter, damageBonusIndx);
                
                bool showAttackField = (nextstats.damage - curstats.damage > 0);
                _attackObject.SetActive(showAttackField);
                HeroDef heroDef = logic.Defs.heroes[hero.defId];
                // The attack gain is shown as a DPS figure computed from the def and the damage
                // difference, while health is shown as the raw difference.
                int DamageDPS = DefTools.CalculateDPS(heroDef, nextstats.damage - curstats.damage);
                _attackValue.text = "+ " + Formatter.SplitNumber(DamageDPS);

                bool showHealthField = (nextstats.health - curstats.health > 0);
                _defenseObject.SetActive(showHealthField);
                _defenseValue.text = "+ " + Formatter.SplitNumber(nextstats.health - curstats.health);
                
                
                // Level numbers are shown as index + 1.
                _description1.text = Locale.TryGet("get_expertise_level_for", damageBonusIndx + 1);

                // If neither stat rises, the heading text is hidden too, so it never shows without
                // values.
                if (!showAttackField && !showHealthField)
                {
                    _description1.gameObject.SetActive(false);    
                }
            }
            else
            {
                _attackObject.SetActive(false);   
                _defenseObject.SetActive(false);   
            }

            // The slot icon and its level text appear together, only when some later level adds
            // ability slots.
            _slotObject.SetActive(slotBonusIndx != -1);
            _description2.gameObject.SetActive(slotBonusIndx != -1);

            if (slotBonusIndx != -1)
            {
                _description2.text = Locale.TryGet("get_expertise_level_for", slotBonusIndx + 1);
            }

            _description3.gameObject.SetActive(true);
            _description3.text = Locale.TryGet("get_expertise_level_description");
        }
        else
        {
            _description1.gameObject.SetActive(true);
            _description1.text = Locale.TryGet("max_expertise_level_reached");
            _attackObject.SetActive(false);
            _defenseObject.SetActive(false);
            _description2.gameObject.SetActive(false);
            _description3.gameObject.SetActive(false);
            _slotObject.SetActive(false);    
        }
    }
}
