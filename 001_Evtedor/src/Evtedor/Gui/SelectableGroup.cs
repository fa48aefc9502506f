/*
 * Makes a set of ISelectable items mutually exclusive. OnSelected marks one item or none, clears
 * the rest and raises Changed. Items can be chosen by reference, by index, or by stepping with
 * wraparound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;

namespace Evtedor.Gui
{
    public class SelectableGroup : IDisposable
    {
        public event Action<ISelectable> Changed;

        private List<ISelectable> _selectables = new List<ISelectable>();

        /// <summary>
        /// Recomputed on every read; SelectedIndex is -1 when nothing is selected.
        /// </summary>
        public ISelectable Selected => _selectables.FirstOrDefault(s => s.Selected);
        public int SelectedIndex => _selectables.FindIndex(s => s.Selected);
        
        /// <summary>
        /// For a non-null item only its flag is set here; the others are cleared only when that
        /// item raises its Select event. Passing null clears all items.
        /// </summary>
        public void Select(ISelectable selectable) {
            if (selectable != null) {
                selectable.Selected = true;
            }
            else {
                OnSelected(null);
            }
        }
        
        public void SelectNext() {
            SelectDelta(1);
        }

        public void SelectPrev() {
            SelectDelta(-1);
        }

        private void SelectDelta(int delta) {
            // Adding Count keeps the sum non-negative before the modulo. With 3 items and index 0
            // selected, previous gives (0+3-1)%3=2.
            Select((SelectedIndex + _selectables.Count + delta) % _selectables.Count);
        }

        public void Select(int selectIndex) {
            if (selectIndex >= 0 && selectIndex < _selectables.Count) {
                _selectables[selectIndex].Selected = true;
            }
            else {
                Tracer.LogWarning($"Selected index {selectIndex} is out of bounds [0; {_selectables.Count}]");
                OnSelected(null);
            }
        }

        public void Add(params ISelectable[] selectables) {
            foreach (var selectable in selectables) {
                // Items already in the group are skipped, so none is subscribed twice.
                if (!_selectables.Contains(selectable)) {
                    selectable.Select += OnSelected;
                    _selectables.Add(selectable);
                }
            }
        }

        private void OnSelected(ISelectable selectable) {
            foreach (var s in _selectables) {
                s.Selected = selectable == s;
            }

            Changed?.Invoke(selectable);
        }

        public void Dispose() {
            foreach (var selectable in _selectables) {
                selectable.Select -= OnSelected;
            }
            _selectables.Clear();
            _selectables = null;
            Changed = null;
        }
    }
}
