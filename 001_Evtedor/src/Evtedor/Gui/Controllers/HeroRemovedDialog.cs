/*
 * Fills a dialog listing removed heroes. The description gets the count of all the given ids. One
 * item, made from the prefab under the container, is added for each id still found in the player's
 * hero data, and it shows the hero def's name, small icon and the hero's level.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Heroes.Info;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/Heroes/HeroRemovedDialog")]
    public class HeroRemovedDialog : GuiController
    {
        [SerializeField] private Text _description;

        [SerializeField] private RectTransform _heroesContainer;

        [SerializeField] private GameObject _heroItemPrefab;

        public void Init(IEnumerable<int> removedHeroes)
        {
            _description.text = Locale.TryGet("heroes_remove_redundunt_desc", removedHeroes.Count());
            foreach (var uid in removedHeroes)
            {
                // Ids missing from the player's heroes are skipped, so the list can show fewer
                // items than the count in the description.
                if (!_logic.Data.self.heroes.ContainsKey(uid))
                {
                    continue;
                }

                var hero = _logic.Data.self.heroes[uid];
                var heroItem = _heroItemPrefab.InstantiateInParent<RemovedHeroItem>(_heroesContainer);
                HeroDef heroDef = _logic.Defs.heroes[hero.defId];
                heroItem.Init(heroDef.name, heroDef.smallIcon, hero.level);
            }
        }
    }
}
