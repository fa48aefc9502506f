/*
 * Builds a row of ability slots for one set-bonus rank tier, one slot per ability card, with a
 * separator cloned between neighbouring slots and a rank label underneath. A card counts as active
 * when its level reaches minRank and at least one copy is owned. Inactive cards are greyed out,
 * and their tooltip gets a button that closes all dialogs and opens the ability chest in the
 * market. Init only adds children and never removes any, so a second call on the same object
 * duplicates the row.
 */
namespace Evtedor.Gui.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Elravan.Common.Resources;
    using Elravan.Resources;
    using Evtedor.Gui.Controllers.Elements;
    using Evtedor.Utils;
    using Evtedor.Utils.GuiEffect;
    using Evtedor.Services.ViewServices;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;
    using Utils;
    using Debug = UnityEngine.Debug;
    using Locale = Elravan.Locale.Locale;
    using Evtedor.Gui.Controllers.Heroes.Info;
    using Evtedor.SharedLogic;
    using lanvetor.evtedor.defData;

    public class SetBonusAbilityGroup : MonoBehaviour
    {
        [SerializeField]
        AbilitiesSlot _abilityItemPrefab = null;
        [SerializeField]
        Text _ranksText = null;
        [SerializeField]
        GameObject _addSign = null;

        public void Init(ISharedLogic logic, IGuiManager guiManager, List<Evtedor.Gui.Data.Heroes.HeroAbilityCardData> abilities, int minRank, int maxRank)
        {
            // i counts the slots created so far. The separator check runs after the increment, so
            // a sign goes after every slot except the last. For example, three abilities give
            // slot, sign, slot, sign, slot.
            int i = 0;
            foreach (var abil in abilities)
            {
                // For example, with minRank 2, a card with Level 3 and Count 0 is still inactive
                // because no copy is owned.
                bool active = abil.Level >= minRank && abil.Count > 0;
                // These locals are captured by the tooltip callback below, which runs later, when
                // the tooltip is actually created.
                var abilId = abil.DefId;
                var abilLevel = abil.Level;

                var abilSlot = _abilityItemPrefab.gameObject.InstantiateInParent<AbilitiesSlot>(gameObject);
                abilSlot.Init(logic, abilId, abilLevel);
                ++i;

                GuiEffect.DesaturateEnable(!active, abilSlot.gameObject, this);

                if (_addSign != null && i < abilities.Count)
                {
                    _addSign.InstantiateInParent(gameObject);
                }

                // For active cards descText and btnAction stay null, so their tooltip shows no
                // description and no green button, and btnText goes unused.
                string btnText;
                string descText = null;
                UnityAction btnAction = null;

                if (active)
                {
                    btnText = Locale.TryGet("boost_tooltip");
                }
                else
                {
                    btnText = Locale.TryGet("goto_button");
                    descText = Evtedor.Locales.LocaleDictionary.WorkshopLocale.BonusGotoShopForAbilities.Value;
                    btnAction = () =>
                    {
                        guiManager.CloseAllDialogs();
                        HeroAbilities.HeroAbilitiesHelper.GotoAbilitiesChestInMarket(logic, guiManager);
                    };
                }

                var tooltip = abilSlot.GetComponent<ButtonHelpTooltip>();
                // A new handler is attached on each Init call, and it rebuilds the tooltip content
                // every time a tooltip is created.
                tooltip.OnTooltipCreated += (t) =>
                {
                    // Negative levels are clamped for the tooltip item, so a level of -1 is shown
                    // as level 0.
                    var lvl = abilLevel < 0 ? 0 : abilLevel;
                    var expTooltip = t.GetTooltipBehaviour<ExpertiseSlotTooltip>();
                    expTooltip.InitWorkshopTooltip(logic, new AbilitiesSlot.AbilitiesSlotItem(abilId, lvl), descText);

                    if (btnAction != null)
                    {
                        expTooltip.InitGreenButton(new Gui.Data.ButtonCallbackEntry(btnText, btnAction), true);
                    }
                };
            }
            // Ranks are zero-based, so 0 is displayed as I. Equal bounds show one numeral;
            // otherwise the locale range format gets both, so ranks 1 to 3 show II and IV.
            _ranksText.text = minRank == maxRank
                ? Formatter.ToRoman(minRank + 1)
                : Locale.TryGet(Evtedor.Locales.LocaleDictionary.WorkshopLocale.RankRangeFormat.Key, Formatter.ToRoman(minRank + 1), Formatter.ToRoman(maxRank + 1));
        }
    }
}
