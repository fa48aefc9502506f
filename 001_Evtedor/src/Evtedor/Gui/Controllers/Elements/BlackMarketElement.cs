/*
 * Renders one black-market lot card. Init looks up the lot definition by id. Refresh then resolves
 * the lot's name, icon and description from consumable, hero or chest definitions, loads the icon
 * through a callback, and shows either the price block or the sold-out block. Prices come from
 * per-tier arrays indexed by how many times the player has bought this lot. Clicks are raised
 * through Clicked and HeroInfoClicked, the info tooltip is filled from the cached name and
 * description, and OnDestroy drops subscribers and disposes the icon resource.
 */
namespace Evtedor.Gui.Controllers.Elements
{
    using Gui;
    using Elravan.Log;
    using Elravan.Locale;
    using Elravan.Resources;
    using Evtedor.Extension;
    using Evtedor.Gui.Controllers.Elements.Tooltips;
    using Evtedor.SharedLogic;
    using Evtedor.Tutorial;
    using Evtedor.Utils;
    using Evtedor.Utils.GuiEffect;
    using lanvetor.evtedor.defData;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class BlackMarketElement : MonoBehaviour
    {
        [SerializeField]
        private Image _back;
        [SerializeField]
        private Image _backIcon;
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private Text _name;
        [SerializeField]
        private GameObject _availableBlock;
        [SerializeField]
        private GameObject _soldBlock;
        [SerializeField]
        private Text _availableValue;
        [SerializeField]
        private Text _forceCost;
        [SerializeField]
        private Text _loyalityCost;
        [SerializeField]
        private Text _bucksCost;
        [SerializeField]
        private ButtonHelpTooltip _infoButton;
        [SerializeField]
        private ColorsMap _colorsMap;

        /// <summary>
        /// Held so OnDestroy can dispose the loaded icon.
        /// </summary>
        private Elravan.Common.Resources.IResource<Sprite> _resource;
        private lanvetor.evtedor.defData.BlackMarketLotDef _lotDef;
        private string _nameValue;
        private string _desc;

        /// <summary>
        /// Number of times this lot has been bought, read from the player's
        /// blackMarketState.itemsSold. It is 0 when the map is null or has no entry for Id, and it
        /// is used to pick the price tier.
        /// </summary>
        private int CostIndex
        {
            get 
            {
                return _logic.Data.self.blackMarketState.itemsSold != null && _logic.Data.self.blackMarketState.itemsSold.ContainsKey(Id)
                     ? _logic.Data.self.blackMarketState.itemsSold[Id]
                     : 0;
            }
        }

        public string Id { get; private set; }

        private ISharedLogic _logic;

        public event Action<string, bool> Clicked;
        public event Action<string> HeroInfoClicked;

        public void Init(ISharedLogic logic, string lotId, int count)
        {
            Id = lotId;
            _logic = logic;
            _lotDef = logic.Defs.blackMarketLots[lotId];

            // Refresh reads _lotDef and _logic, so they are set first.
            Refresh(count);

            // Subscribed once here rather than in Refresh, so repeated Refresh calls don't add
            // more handlers for tooltip creation.
            _infoButton.OnTooltipCreated += OnInfoClicked;
        }

        public void Refresh(int count)
        {
            string icon;
            GetLotDesc(_lotDef.id, out _nameValue, out icon, out _desc);

            // The back icon is visible only for hero-part lots.
            _backIcon.color = _lotDef.id.heroPart == null? _colorsMap.GetColor("color_transparent") : _colorsMap.GetColor("color_white");
            _name.text = _nameValue.ToUpper();

            // The sprite is assigned inside the GetAsset callback, not at this call.
            _resource = ResourceStorage.Instance.Get<Sprite>(icon);
            if (_resource != null)
            {
                _resource.GetAsset(sprite => { _icon.sprite = sprite; });
            }

            SetQuantity(count);
        }
        
        private void SetQuantity(int count)
        {
            bool hasCount = count > 0;
            _availableBlock.SetActive(hasCount);
            _soldBlock.SetActive(!hasCount);
            if (hasCount)
            {
                _availableValue.text = count.ToString();
                // Clamps the tier to the last entry, so purchases past the array keep the final
                // price; e.g. a reputationCost of length 3 and 5 purchases give index 2.
                var index = CostIndex > _lotDef.reputationCost.Length - 1 ? _lotDef.reputationCost.Length - 1 : CostIndex;
                SetReputationPrice("force", _forceCost, _lotDef.reputationCost[index]);
                SetReputationPrice("loyality", _loyalityCost, _lotDef.reputationCost[index]);

                // resourcesCost is optional; when it is null, cost stays null and the bucks price
                // row is hidden.
                Dictionary<string, int> cost = null;
                if (_lotDef.resourcesCost != null)
                {
                    cost = _lotDef.resourcesCost[CostIndex > _lotDef.resourcesCost.Length - 1
                                                     ? _lotDef.resourcesCost.Length - 1
                                                     : CostIndex];
                }
                SetReputationPrice("bucks", _bucksCost, cost);
                // Available lots get normal colors and sold-out lots are desaturated.
                GuiEffect.Reset(_back.gameObject, this);
            }
            else
            {
                GuiEffect.Desaturate(_back.gameObject, this, true, null);
            }
        }
        
        /// <summary>
        /// Only one of consumable, heroPart or chest is read, checked in that order. Unknown ids
        /// are logged and leave an empty name and description and a null icon.
        /// </summary>
        private void GetLotDesc(BlackMarketLotDef_id id, out string name, out string icon, out string desc)
        {
            name = desc = string.Empty;
            icon = null;
            if (id.consumable != null)
            {
                if (_logic.Defs.heroBoostConsumables.ContainsKey(id.consumable))
                {
                    var reward = _logic.Defs.heroBoostConsumables[id.consumable];
                    name = Locale.TryGet(reward.name);
                    icon = reward.icon;
                    // Medal consumables pass their exp value into the localized description;
                    // others pass 0.
                    desc = Locale.TryGet(reward.desc, (reward.IsMedal() ? reward.exp.Value : 0));
                }
                else
                {
                    Tracer.LogError("Unknown consumable type: " + id.consumable, TagType.Gui);
                }
            }
            else if (id.heroPart != null)
            {
                 if (_logic.Defs.heroes.ContainsKey(id.heroPart))
                 {
                     var hero = _logic.Defs.heroes[id.heroPart];
                     var currentCount = 0;
                     if (_logic.Data.self.heroParts != null && _logic.Data.self.heroParts.ContainsKey(id.heroPart))
                     {
                         currentCount = _logic.Data.self.heroParts[id.heroPart];
                     }
                     // The hero-part name is built with the owned part count and hero.partCount,
                     // e.g. 3 and 10.
                     name = Locale.TryGet("blackmarket_hero_part", Locale.TryGet(hero.name), currentCount, hero.partCount);
                     icon = hero.smallIcon;

                     if (_infoButton != null)
                     {
                         // For hero parts, the info button's Button click raises HeroInfoClicked
                         // with the hero id. The ButtonHelpTooltip component itself is then
                         // destroyed, while its GameObject and Button stay.
                         var heroButton = _infoButton.gameObject.GetComponent<Button>();
                         heroButton.onClick.AddListener(() =>
                         {
                             if (HeroInfoClicked != null)
                             {
                                 HeroInfoClicked(id.heroPart);
                             }
                         });

                         //за ненадобностью
                         Destroy(_infoButton);
                     }
                 }
                 else
                 {
                     Tracer.LogError("Unknown hero type: " + id.heroPart, TagType.Gui);
                 }
            }
            else if (id.chest != null)
            {
                if (_logic.Defs.chests.ContainsKey(id.chest))
                {
                    var chest = _logic.Defs.chests[id.chest];
                    name = Locale.TryGet(chest.name);
                    icon = chest.icon;
                    desc = Locale.TryGet("blackmarket_chest_desc");
                }
                else
                {
                    Tracer.LogError("Unknown chest type: " + id.chest, TagType.Gui);
                }
            }
        }

        private void SetReputationPrice(string type, Text priceField, Dictionary<string, int> cost)
        {
            // A missing cost or type hides the whole price row, which is the field's parent. The
            // else branch only writes text and does not reactivate the row.
            if (cost == null || !cost.ContainsKey(type))
            {
                priceField.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                priceField.text = cost[type].ToString();
            }
        }
        
        private  void OnInfoClicked(HelpTooltip tooltip)
        {
            // Uses _nameValue and _desc cached by the last Refresh.
            tooltip.GetTooltipBehaviour<BlackMarketItemTooltip>().Init(_nameValue, _desc);
        }

        public void OnClicked()
        {
            if (Clicked != null)
            {
                // The second argument is true when the lot is sold out, i.e. the last count was 0
                // or less.
                Clicked(Id, _soldBlock.activeSelf);
            }
        }

        private void OnDestroy()
        {
            // Drops subscribers and releases the icon resource held since Refresh.
            HeroInfoClicked = null;
            Clicked = null;
            if (_resource != null)
            {
                _resource.Dispose();
                _resource = null;
            }
        }

    }
}
