/*
 * Fills the new-items strip of the upgrade dialog. Init creates one tile per non-null entry,
 * choosing the prefab from the entry's PrefabType. Each tile's click fills a shared tooltip and
 * places it next to that tile. Clear destroys every tile, and UpgradeDialog calls it before a new
 * Init.
 */
using System;
using System.Collections.Generic;
using Evtedor.Extension;
using Evtedor.Gui.Controllers.Elements.Tooltips;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Upgrade
{
    public class UpgradeNewItemsElement : MonoBehaviour
    {
        [SerializeField] private Text _header;
        [SerializeField] private RectTransform _container;
        [SerializeField] private NewItemTooltip _tooltip;
        [SerializeField] private UpgradeNewElement _newItemPrefab;
        [SerializeField] private UpgradeNewTransientElement _newTransientItemPrefab;
        [SerializeField] private UpgradeNewAbilitiesLevel _newAbilitiesLevelItemPrefab;
        [SerializeField] private Vector3 _tooltipOffset;

        public void Init(List<NextLevelItemEntry> newItems, bool useStateView)
        {
            foreach (var item in newItems)
            {
                // Null entries are skipped without creating a tile.
                if (item == null)
                {
                    continue;
                }

                CreateNewItemElement(item, useStateView);
            }
        }

        public void Clear()
        {
            _container.RemoveAllChildren((go) => true);
        }

        /// <summary>
        /// Any type other than the two subclasses gets the plain tile prefab.
        /// </summary>
        private UpgradeNewElement GetPrefab(Type type)
        {
            if (type == typeof(UpgradeNewAbilitiesLevel))
            {
                return _newAbilitiesLevelItemPrefab;
            }
            if (type == typeof(UpgradeNewTransientElement))
            {
                return _newTransientItemPrefab;
            }
            return _newItemPrefab;
        }

        private void CreateNewItemElement(NextLevelItemEntry entry, bool useStateView)
        {
            var go = GetPrefab(entry.PrefabType).gameObject.InstantiateInParent(_container.transform);
            // Looks up the component by the entry's PrefabType. The cast needs that component to
            // derive from UpgradeNewElement.
            var element = (UpgradeNewElement) go.GetComponent(entry.PrefabType);
            element.Init(entry, useStateView);
            // The handler captures this entry and tile, and all tiles share one tooltip, so the
            // last clicked tile's text and position win.
            element.Click += () =>
            {
                _tooltip.Init(entry.Name, entry.Description);
                _tooltip.SetPosition(element.transform.position);
                // The offset is added in local space after the tooltip has been placed at the
                // tile's world position.
                _tooltip.transform.localPosition += _tooltipOffset;
            };
        }
    }
}
