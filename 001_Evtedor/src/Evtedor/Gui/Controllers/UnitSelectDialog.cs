/*
 * Shows a grid of unit types for the player to pick from, in one of three modes: training-ground
 * recruiting, NPC-chain squads or clan-war squads. Each Init method stores a `_backAction` that
 * reopens the dialog the player came from. It then hands `InitItems` a per-item setup that wires
 * the item's TrainingStarted and InfoClicked events for that mode. `InitItems` builds one item per
 * sorted unit and can pad the grid with "coming soon" placeholders. Info clicks close this dialog
 * and give the info dialog a callback that rebuilds this dialog in the same mode.
 */
using Elravan.Gui;
using Evtedor.Extension;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/UnitSelectDialog/UnitSelectDialog")]
    public class UnitSelectDialog : GuiController
    {
        [SerializeField]
        private Text _title;

        [SerializeField]
        private GridLayoutGroup _grid;
        [SerializeField]
        private GameObject _itemPrefab;
        [SerializeField]
        private GameObject _comingSoonPrefab;

        /// <summary>
        /// Grid size that coming-soon placeholders fill up to.
        /// </summary>
        const int MaxUnitTypes = 8;
        private Action _backAction;

        public void InitRecruit(TrainingGroundModel trainingGround)
        {
            _backAction = () =>
            {
                _guiManager.ShowDialog<TrainingDialog>().Init(trainingGround.ItemId);
            };

            InitItems("training_ground_select_unit_title",
                (defId, unitItem, availableForEvent) =>
            {

                unitItem.InitSquad(_logic, _guiManager, _dataCenter, trainingGround, defId);
                unitItem.TrainingStarted += (unitDefId, enough) =>
                {
                    // While a training is running, picking a different unit asks for confirmation
                    // before recruiting. Picking the same unit just goes back without a new
                    // recruit call.
                    if (trainingGround.State.stateId == "training")
                    {
                        if (trainingGround.UnitDefId != unitDefId)
                        {
                            SimpleDialog dlg = _guiManager.ShowDialog<SimpleDialog>();
                            dlg.InitYesNoDialog("training_change_label", "training_change_question", "continue_button", "cancel_button");
                            dlg.OnYesCallback += () =>
                            {
                                trainingGround.RecruitUnits(unitDefId, !enough, false);
                                Back();
                            };
                        }
                        else
                        {
                            Back();
                        }
                    }
                    else
                    {
                        trainingGround.RecruitUnits(unitDefId, !enough, false);
                        Back();
                    }
                };
                unitItem.InfoClicked += unitDefId =>
                {
                    UnitDef ud = _dataCenter.Defs.units[unitDefId];
                    InfoDialogEntry entry = InfoDialogEntry.Create(ud, unitDefId, _dataCenter.ResearchModel.GetUnitLevel(unitDefId), trainingGround.ItemId, _logic, _dataCenter.PerkManager);

                    // The info dialog's return callback opens a fresh UnitSelectDialog for the
                    // same training ground, because this instance is closed right after.
                    _guiManager.ShowDialog<ResearchItemInfoDialog>().Init(entry, ()=>
                    {
                        _guiManager.ShowDialog<UnitSelectDialog>().InitRecruit(trainingGround);
                    }, true);
                    _guiManager.Close(this);
                };
            });
        }

        public void InitNpcChain(int squadId, Action onSelectCallback)
        {
            _backAction = () =>
            {
                _guiManager.TryGetOrCreate<NpcChainUnitsDialog>(Elravan.Gui.DisplayMode.DialogAddFront).Init(onSelectCallback);
            };

            InitItems("clan_war_units_choose_units_title",
            (defId, unitItem, availableForEvent) =>
            {

                unitItem.InitNpcChain(_logic, _guiManager, _dataCenter, defId, squadId, availableForEvent);
                unitItem.TrainingStarted += (unitDefId, enough) =>
                {
                    // Closes without running Back. The command's completion callback reopens
                    // NpcChainUnitsDialog instead.
                    Close();
                    _logic.Commands.SetNpcChainSquadUnits(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId, squadId, unitDefId, !enough, () =>
                    {
                        _guiManager.TryGetOrCreate<NpcChainUnitsDialog>(Elravan.Gui.DisplayMode.DialogAddFront).Init(onSelectCallback);
                    });
                };
                unitItem.InfoClicked += unitDefId =>
                {
                    UnitDef ud = _dataCenter.Defs.units[unitDefId];
                    InfoDialogEntry entry = InfoDialogEntry.Create(ud, unitDefId, _dataCenter.ResearchModel.GetUnitLevel(unitDefId), squadId, _logic, _dataCenter.PerkManager);

                    _guiManager.ShowDialog<ResearchItemInfoDialog>().Init(entry, () =>
                    {
                        _guiManager.ShowDialog<UnitSelectDialog>().InitNpcChain(squadId, onSelectCallback);
                    }, true);
                    _guiManager.Close(this);
                };
            }, availableUnits: _logic.Queries.NpcChain.GetAvailableUnits(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId), showCommingSoon: false);
        }

        public void InitClanWar(int squadId, int attackIndex)
        {
            _backAction = () =>
            {
                _guiManager.ShowDialog<ClanWarUnitsDialog>().Init(attackIndex);
            };

            InitItems("clan_war_units_choose_units_title",
                (defId, unitItem, availableForEvent) =>
                {

                    unitItem.InitClanWar(_logic, _guiManager, _dataCenter, squadId, attackIndex, defId);
                    unitItem.TrainingStarted += (unitDefId, enough) =>
                    {
                        // Back is passed as the command's completion callback, so the clan-war
                        // dialog reopens only once the command reports back.
                        _logic.Commands.SetClanWarUnits(attackIndex, squadId, defId, !enough, Back);
                    };
                    unitItem.InfoClicked += unitDefId =>
                    {
                        UnitDef ud = _dataCenter.Defs.units[unitDefId];
                        InfoDialogEntry entry = InfoDialogEntry.Create(ud, unitDefId, _dataCenter.ResearchModel.GetUnitLevel(unitDefId), squadId, _logic, _dataCenter.PerkManager);

                        _guiManager.ShowDialog<ResearchItemInfoDialog>().Init(entry, () =>
                        {
                            _guiManager.ShowDialog<UnitSelectDialog>().InitClanWar(squadId, attackIndex);
                        }, true);
                        _guiManager.Close(this);
                    };
                });
        }

        private void InitItems(string title, Action<string, UnitSelectItem, bool /*isAvailable*/> initItem, string[] availableUnits = null, bool showCommingSoon = true)
        {
            _title.text = title.L10N().ToUpperInvariant();
            foreach (string itemKey in _dataCenter.ResearchModel.GetSortedUnits())
            {
                UnitSelectItem item = _itemPrefab.InstantiateInParent<UnitSelectItem>(_grid.transform, false);
                // Entering the shop from any item closes this dialog.
                item.ShopEntered += Close;
                // With no availability list, every unit counts as available. Otherwise a unit is
                // available only if it is in the list.
                initItem(itemKey, item, availableUnits == null ? true : availableUnits.Contains(itemKey));

            }
            if (!showCommingSoon)
            {
                return;
            }
            // Adds placeholders for the gap between the defined unit count and 8. For example, 5
            // unit defs give 3 placeholders, and 8 or more give none. The count comes from the
            // defs, not from the sorted list shown above.
            for (int i = _logic.Defs.units.Count; i < MaxUnitTypes; ++i)
            {
                ComingSoonItem item = _comingSoonPrefab.InstantiateInParent<ComingSoonItem>(_grid.transform, false);
                item.Init();

            }
        }

        /// <summary>
        /// Reopens the previous dialog, if a mode set one, and then closes this one.
        /// </summary>
        public void Back()
        {
            if (_backAction != null)
            {
                _backAction();
            }
            Close();
        }
    }
}
