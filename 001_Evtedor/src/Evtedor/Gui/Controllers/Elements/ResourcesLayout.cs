/*
 * Lays out one ProgressValue per resource through the SmartLayout base. Init stores the resources
 * and gives the base their count. Each created element at an index gets the resource at that
 * position in the sorted data, with its icon and amount set, and the prefab's rect gives the size
 * of each element.
 */
using System;
using Elravan.Resources;
using Evtedor.Models;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ResourcesLayout : SmartLayout
    {
        [SerializeField] private ProgressValue _elementPrefab;
        [SerializeField] private SpritesMap _spritesMap;
        private PlayerResources _resources;

        public void Init(PlayerResources resources)
        {
            _resources = resources;
            Init(_resources.Count());
        }

        protected override Vector2 GetSize()
        {
            return ((RectTransform)_elementPrefab.transform).rect.size;
        }

        protected override GameObject CreateElement(int index)
        {
            var element = _elementPrefab.gameObject.InstantiateInParent<ProgressValue>(_rectTransform);
            // The sorted data is fetched again for every element, so the order of elements follows
            // that sort, not the order the resources were stored in.
            var res = _resources.GetDataSorted()[index];
            element.SetIcon(_spritesMap.GetSprite(res.Key));
            element.SetValue(res.Value);
            return element.gameObject;
        }
    }
}
