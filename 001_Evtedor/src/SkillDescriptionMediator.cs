/*
 * Fills a skill description view from a hero skill def. The text comes from HeroSkillsExtension;
 * sprites and colours are looked up by skill type, with "arrow" and "counter" suffixes. The
 * description image and the arrow are optional. Slot skills also colour the text and show a level
 * counter.
 */
using Evtedor.Gui.Controllers;
using Evtedor.Extension;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

public class SkillDescriptionMediator : MonoBehaviour
{
   [SerializeField] private Image _skillDescImage;
   [SerializeField] private Text _skillDescText;
   [SerializeField] private Image _downArrow;

   [SerializeField] private Image _counterBack;
   [SerializeField] private Text _counterValue;

   [SerializeField] private SpritesMap _sprites;
   [SerializeField] private ColorsMap _colorsMap;

   private ISharedLogic _logic;

   public void Init(ISharedLogic logic, string skillDefId, int param, bool slotSkill)
   {
       _logic = logic;
       var skillDef = _logic.Defs.heroSkills[skillDefId];

       _skillDescText.text = HeroSkillsExtension.GetSkillDescription(skillDefId, param, slotSkill, _logic);
       if (_skillDescImage != null)
       {
          _skillDescImage.sprite = _sprites.GetSprite(skillDef.type);
       }

       if(_downArrow != null)
           _downArrow.color = _colorsMap.GetColor(skillDef.type + "arrow");

       // The counter fields are used only here and are not null-checked, so they must be set for
       // slot skills.
       if (slotSkill)
       {
           _skillDescText.color = _colorsMap.GetColor(skillDef.type);
           _counterBack.sprite = _sprites.GetSprite(skillDef.type+"counter");
           // The parameter is treated as zero-based: param 2 shows level 3 against the max level.
           _counterValue.text = Elravan.Locale.Locale.TryGet("hero_skill_slot_format", param + 1, _logic.Queries.GeHeroSkillMaxLevel(skillDefId));
       }
   }
}
