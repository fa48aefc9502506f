/*
 * Lists research items in a grid for the current tab: units followed by mines, or actions.
 * OnUnitsSelected and OnActionsSelected each build child view models and pass them to
 * InitializeContent. InitializeContent clears the grid, creates one element view per model with
 * its click handlers attached, and pads the grid with placeholder items up to eight slots.
 * Clicking info or upgrade opens the matching dialog with a callback that rebuilds a new
 * ResearchDialog on the same tab, then closes this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor.Extension;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Elements.Upgrade;
using Evtedor.Gui.Data;
using Evtedor.Models;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/UnitUpgradeDialog/ResearchDialog")]
    public class ResearchDialog : GuiController
    {
		private const int _maxItems = 8;

		[SerializeField]
		private GameObject _comingSoonPrefab;

		[SerializeField]
		private Text _title;

		[SerializeField]
		private GridLayoutGroup _grid;

		[SerializeField]
		private DialogTabsManager _tabsManager;

		private List<TabCallbackEntry> _tabCallbacks;

		/// <summary>
		/// Element views now in the grid. It is null before the first fill and after
		/// ClearUpgradeItems, which uses it to unsubscribe each view's handlers.
		/// </summary>
		private List<ResearchElementView> _upgradeItems;

		public void Init(int tabIndx = 0)
		{
			// Selects the starting tab. The info and upgrade round trips pass the previous tab
			// index back in here.
			_tabsManager.Init(tabIndx);
			_title.text = Locale.TryGet("research_dialog_title").ToUpperInvariant();
		}

		private void OnInfoClicked(InfoDialogEntry entry)
		{
			// True only when the def id names an action def. It is passed as showBonus to the info
			// dialog.
			bool canApply = _logic.Defs.actions.ContainsKey(entry.DefId);
			// Captured before this dialog closes so the back callback can restore the tab; for
			// example, tab 1 reopens through Init(1).
			int selectedTabIndex = _tabsManager.SelectedTab;
			ResearchItemInfoDialog itemInfo = _guiManager.ShowDialog<ResearchItemInfoDialog>();
			itemInfo.Init(entry, delegate
			{
				_guiManager.ShowDialog<ResearchDialog>().Init(selectedTabIndex);
			}, canApply);
			// This dialog is closed rather than hidden, so coming back always builds a fresh
			// instance through the callback.
			_guiManager.Close(this);
		}

		private void OnUpgradeClicked(InfoDialogEntry entry)
		{
			int selectedTabIndex = _tabsManager.SelectedTab;
			ResearchItemUpgradeDialog upgradeDialog = _guiManager.ShowDialog<ResearchItemUpgradeDialog>();
			upgradeDialog.Init(entry, delegate
			{
				_guiManager.ShowDialog<ResearchDialog>().Init(selectedTabIndex);
			});
			_guiManager.Close(this);
		}

		public void OnCloseClicked()
		{
			_guiManager.Close(this);
		}

		private void ClearUpgradeItems()
		{
			if (_upgradeItems != null)
			{
				foreach (ResearchElementView upgradeItem in _upgradeItems)
				{
					// Handlers are removed before the view is destroyed so the view holds no
					// references to this controller.
					upgradeItem.InfoClicked -= OnInfoClicked;
					upgradeItem.UpgradeClicked -= OnUpgradeClicked;
					UnityEngine.Object.Destroy(upgradeItem.gameObject);
				}
				_upgradeItems = null;
			}
			// This second pass destroys every remaining grid child, including the coming-soon
			// placeholders, which are not tracked in _upgradeItems.
			for (int i = _grid.transform.childCount - 1; i >= 0; i--)
			{
				UnityEngine.Object.Destroy(_grid.transform.GetChild(i).gameObject);
			}
			RectTransform rectTransform = _grid.RectTransform();
			// Resets the grid's vertical offset so a newly filled list starts at its first row.
			rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, 0f);
		}

		public void OnUnitsSelected()
		{
			// Units keep the order GetSortedUnits returns. Only the mines are sorted here, and
			// they are appended after the units.
			List<ResearchElementViewModel> unitContent = (from unit in _dataCenter.ResearchModel.GetSortedUnits()
				select CreateElementViewModel<UnitResearchElementViewModel>(unit)).ToList();
			List<ResearchElementViewModel> targetContent = (from mapItem in _dataCenter.Defs.mapItems
				where mapItem.Value is MineDef
				select CreateElementViewModel<MineResearchElementViewModel>(mapItem.Key)).ToList();
			SortContent(targetContent, (string defId) => _logic.Defs.mapItems[defId].restriction);
			unitContent.AddRange(targetContent);
			InitializeContent(unitContent);
		}

		private void SortContent(List<ResearchElementViewModel> content, Func<string, RestrictionsDef> restrictionAccessor)
		{
			// Items without a restriction sort first. When both items have a restriction, they are
			// ordered by headquarters level only if both carry a headquarters restriction;
			// otherwise they count as equal. For example, levels 3 and 1 place the second item
			// first.
			content.Sort(delegate(ResearchElementViewModel first, ResearchElementViewModel second)
			{
				RestrictionsDef firstRestriction = restrictionAccessor(first.DefId);
				RestrictionsDef secondRestriction = restrictionAccessor(second.DefId);
				if (firstRestriction == null && secondRestriction == null)
				{
					return 0;
				}
				if (firstRestriction == null)
				{
					return -1;
				}
				if (secondRestriction == null)
				{
					return 1;
				}
				if (!firstRestriction.HasHeadquartersRestriction(out var firstLevel) || !secondRestriction.HasHeadquartersRestriction(out var secondLevel))
				{
					return 0;
				}
				return firstLevel.CompareTo(secondLevel);
			});
		}

		private ResearchElementViewModel CreateElementViewModel<T>(string defId) where T : ResearchElementViewModel
		{
			// Created as a child of this controller's view model. DefId is set afterwards.
			T val = base.ViewModel.CreateChildViewModel<T>();
			val.DefId = defId;
			return val;
		}

		public void OnActionsSelected()
		{
			// Only actions that have a levels table are listed.
			List<ResearchElementViewModel> content = (from action in _dataCenter.Defs.actions
				where action.Value.levels != null
				select CreateElementViewModel<ActionResearchElementViewModel>(action.Key)).ToList();
			// Requires a CommandPostDef among the map items; First throws if none exists.
			CommandPostDef commandPost = (CommandPostDef)_logic.Defs.mapItems.Values.First((MapItemDef d) => d is CommandPostDef);
			SortContent(content, delegate(string defId)
			{
				// An action's restriction is the upgrade restriction of the command post level
				// before the one that grants it. For example, an ability granted at index 2 uses
				// levels[1].upgrade.restriction. An ability granted at index 0, or found at no
				// level, gets null and sorts first.
				for (int i = 0; i < commandPost.levels.Length; i++)
				{
					CommandPostLevelDef commandPostLevelDef = (CommandPostLevelDef)commandPost.levels[i];
					if (!(commandPostLevelDef.ability != defId))
					{
						return (i > 0) ? commandPost.levels[i - 1].upgrade.restriction : null;
					}
				}
				return null;
			});
			InitializeContent(content);
		}

		private void InitializeContent(IEnumerable<ResearchElementViewModel> content)
		{
			ClearUpgradeItems();
			_upgradeItems = new List<ResearchElementView>();
			foreach (ResearchElementViewModel elementViewModel in content)
			{
				ResearchElementView item = _guiManager.ShowComponent<ResearchElementView>(_grid.transform, elementViewModel);
				item.InfoClicked += OnInfoClicked;
				item.UpgradeClicked += OnUpgradeClicked;
				_upgradeItems.Add(item);
			}
			// Pads the grid to eight slots: 5 items add 3 placeholders, and 8 or more add none.
			for (int i = _upgradeItems.Count; i < 8; i++)
			{
				ComingSoonItem comingSoonItem = global::GameObjectExtensions.InstantiateInParent<ComingSoonItem>(_comingSoonPrefab, _grid.transform, false);
				comingSoonItem.Init();
			}
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			// Unsubscribes the element handlers and destroys every grid child when the dialog is
			// disposed.
			ClearUpgradeItems();
		}
	}
}
