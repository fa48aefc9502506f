/*
 * Builds a single-choice list from strings. Init rebuilds the item objects, marks the chosen one,
 * hides the list and wires the button to toggle it. A click on an item is mapped back to an index
 * by its position in _items, so that list must keep the same order as the strings given to Init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    /// <summary>
    /// A button showing the chosen entry that opens a list of entries (above it when inverted);
    /// picking one closes the list and tells Select its index.
    /// </summary>
    public class DropdownList : MonoBehaviour
    {
        [SerializeField]
        private Button _button;
        [SerializeField]
        private Text _selectedText;
        [SerializeField]
        private RectTransform _list;
        [SerializeField]
        private DropdownListItem _itemPrefab;

        private readonly List<DropdownListItem> _items = new List<DropdownListItem>();

        public event Action<int> Select;

        public bool Enabled
        {
            set { _button.interactable = value; }
        }

        /// <summary>
        /// Can be called again: old items are destroyed, and Toggle is removed before it is added,
        /// so the button keeps a single Toggle handler.
        /// </summary>
        public void Init(List<string> items, int selectedIndex, bool invert)
        {
            _items.ForEach(item => Destroy(item.gameObject));
            _items.Clear();
            foreach (var text in items)
            {
                var item = _itemPrefab.InstantiateInParent<DropdownListItem>(_list);
                item.Init(text);
                item.Clicked += OnItemClicked;
                _items.Add(item);
            }
            // Flips the pivot's y, e.g. 0 becomes 1, so the list grows from the other edge. A
            // second Init with invert set flips it back.
            if (invert)
                _list.pivot = new Vector2(_list.pivot.x, 1f - _list.pivot.y);
            Show(selectedIndex);
            _list.gameObject.SetActive(false);
            _button.onClick.RemoveListener(Toggle);
            _button.onClick.AddListener(Toggle);
        }

        public void TryHideDropdownList()
        {
            if (_list != null)
                _list.gameObject.SetActive(false);
        }

        private void Toggle()
        {
            _list.gameObject.SetActive(!_list.gameObject.activeSelf);
        }

        private void Show(int selectedIndex)
        {
            for (int i = 0; i < _items.Count; i++)
                _items[i].Select(i == selectedIndex);
            // An index outside 0..Count-1, e.g. -1, marks no item and leaves the label empty. The
            // label copies the first Text found under the chosen item.
            _selectedText.text = selectedIndex >= 0 && selectedIndex < _items.Count ? _items[selectedIndex].GetComponentInChildren<Text>().text : string.Empty;
        }

        private void OnItemClicked(DropdownListItem item)
        {
            // The item's position in _items equals its string's index in the list given to Init,
            // and that index is what Select receives.
            var index = _items.IndexOf(item);
            Show(index);
            TryHideDropdownList();
            if (Select != null)
                Select(index);
        }
    }
}
