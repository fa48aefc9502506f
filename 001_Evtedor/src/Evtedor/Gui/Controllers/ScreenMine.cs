/*
 * Shows the mine whose global-map open cell points at the current map: its name, a one-based level
 * and one slot for each allowed hero, filled with the heroes stationed on that map. Init must be
 * called first. It finds the cell, fills the texts and slots and subscribes to hero map changes,
 * mine upgrades and level changes, which OnDispose removes. Clicking a slot opens hero selection
 * in Mine mode for this cell and map, passing that slot's hero id as the one to replace. Each new
 * or upgraded mine defense item raises its own localized alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor.Models;
using Evtedor.SharedLogic;
using lanvetor;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Tools;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.GlobalMap;
using Evtedor.Gui.Data.Heroes;
using MineUpgrades = lanvetor.evtedor.gameData.MineUpgrades;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/ScreenMine")]
    public class ScreenMine : GuiController
    {
        [SerializeField]
        private Button _mapButton;
        [SerializeField]
        private Text _mineLevelText;

        [SerializeField]
        Text _unitsHeader;
        [SerializeField]
        RectTransform _unitsContainer;
        [SerializeField]
        GameObject _unitItemPrefab;

        [SerializeField] 
        Text _nameText;
        
        [SerializeField]
        private SpritesMap _spritesMap;
        
        /// <summary>
        /// The current map id; _cellId holds the key of the open cell whose playerMapId matches it.
        /// </summary>
        private string _id;
        private string _cellId;
        private int _heroLimit;
        private List<MineHeroElement> _items = new List<MineHeroElement>();

        public void Init()
        {
            _id = _logic.Data.map.id;
            foreach (var c in _logic.Data.self.globalMap.openCells)
            {
                // The first matching cell wins, and the loop stops there.
                if (c.Value.playerMapId == _id)
                {
                    _cellId = c.Key;
                    break;
                }
            }
            // With no matching cell, Init returns before filling texts, building slots or
            // subscribing.
            if (_cellId == null)
                return;
            
            var cell = _dataCenter.GlobalMapModel.GetOpenCell(_cellId);
            // Read as a mine cell def to get the hero limit that sets the slot count.
            var cellDef = _logic.Defs.globalMap.cells[_cellId] as lanvetor.evtedor.defData.GlobalMapCellMineDef;
            _nameText.text = cell.Name;
            _heroLimit = cellDef.heroLimit;
            var mapLevel = _logic.Queries.GetMineLevel();
            OnMineLevelChanged(mapLevel);
            SetupUnits();

            _dataCenter.HeroesModel.HeroMapIdChanged += HeroesModelOnHeroMapIdChanged;
            _dataCenter.MapModel.MineUpgrade += OnMineUpgrade;
            _logic.Data.map.mineLevelChanged += OnMineLevelChanged;
        }

        private void OnMineLevelChanged(int? level)
        {
            // The shown level is one-based: null and 0 both show "1", and 2 shows "3".
            _mineLevelText.text = (level.HasValue ? level.Value + 1 : 1).ToString();
        }

        private void OnMineUpgrade(MineUpgrades upgrades)
        {
            foreach (var id in upgrades.newItems)
            {
                // Keys are map item ids stored as strings; Int32.Parse throws on a non-numeric
                // key.
                var itemId = Int32.Parse(id.Key);
                var name = Locale.TryGet(_dataCenter.MapModel.GetMapItem(itemId).MapItemDef.name);
                _guiManager.ShowAlert(Locale.TryGet("new_mine_defense_item", name));
            }

            foreach (var id in upgrades.upgradedItems)
            {
                var itemId = Int32.Parse(id.Key);
                var name = Locale.TryGet(_dataCenter.MapModel.GetMapItem(itemId).MapItemDef.name);
                // The value plus one is passed to the alert, one-based like the level text.
                _guiManager.ShowAlert(Locale.TryGet("upgraded_mine_defense_item", name, id.Value + 1));
            }
        }

        protected override void OnDispose()
        {
            // Removes the same three handlers Init added.
            _dataCenter.MapModel.MineUpgrade -= OnMineUpgrade;
            _dataCenter.HeroesModel.HeroMapIdChanged -= HeroesModelOnHeroMapIdChanged;
            _logic.Data.map.mineLevelChanged -= OnMineLevelChanged;
            base.OnDispose();
        }

        private void HeroesModelOnHeroMapIdChanged(HeroModel a)
        {
            SetupUnits();
        }

        private void SetupUnits()
        {
            // Slots are laid out left to right with a 3-unit gap. For three 100-wide slots x is 0,
            // 103 and 206, and the container ends 309 wide, the trailing gap included, and as tall
            // as the tallest slot.
            var space = 3;
            var posX = (float)0;
            var maxY = (float)0;
            
            // Old slots are destroyed and the list replaced, so each call rebuilds from scratch.
            foreach (var x in _items)
            {
                Destroy(x.gameObject);
            }
            _items = new List<MineHeroElement>();
            
            var items = new List<int>();
            // Collects the ids of heroes whose mapId equals this map.
            foreach (var h in _dataCenter.HeroesModel.Heroes)
            {
                if (h.Value.Data.mapId != null && h.Value.Data.mapId == _id)
                    items.Add(h.Key);
            }

            // The header shows the used count against the limit, e.g. "2" of "3".
            _unitsHeader.text = String.Format(Locale.TryGet("used_heroes"), items.Count, _heroLimit);
            
            
            // Exactly _heroLimit slots are created; the first items.Count get a hero, and heroes
            // beyond the limit get no slot.
            for (int i = 0; i < _heroLimit; i++)
            {
                var item = GameObject.Instantiate(_unitItemPrefab);
                item.transform.SetParent(_unitsContainer);
                item.transform.localPosition = new Vector3(posX, 0);
                item.transform.localScale = Vector3.one;
                item.transform.localRotation = Quaternion.identity;

                var rt = item.transform as RectTransform;
                posX += (rt.sizeDelta.x + space);
                maxY = Mathf.Max(maxY, rt.sizeDelta.y);
                var unitData = item.GetComponent<MineHeroElement>();
                unitData.ButtonClick += UnitOnButtonClick;
                _items.Add(unitData);

                if (i < items.Count)
                {
                    // The icon comes from the hero's def, reached through its defId in the
                    // player's hero data.
                    var model = _logic.Data.self.heroes[items[i]];
                    var def = _dataCenter.Defs.heroes[model.defId];
                    var texture = def.smallIcon;
                    unitData.Init(texture, items[i]);    
                }
            }
            _unitsContainer.sizeDelta = new Vector2(posX, maxY);
        }

        void UnitOnButtonClick(int? heroId)
        {
            // The clicked slot's hero id becomes the hero to replace, and adding a new hero is
            // turned off.
            var data = new HeroActionData{Type = HeroActionType.Mine};
            data.CellId = _cellId;
            data.MapId = _id;
            data.ReplacingHeroId = heroId;
            data.ShowAddHero = false;
            _guiManager.ShowScreen<ScreenHeroSelect>()
                .Init(data, false, true, null, false, _dataCenter.HeroesModel.LockedInChainHeroDisabler);
        }
        
        public void OnMapButtonClicked()
        {
            // Leaves this screen by switching the game state to the global map.
            Evtedor.GameStateManager.OpenGlobalMap();
        }
    }
}
