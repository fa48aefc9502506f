/*
 * Builds a row of page dots and tracks which one is selected. Setting TotalPages clones the _back
 * button into the layout group once per page, and each clone's click sets CurrentPage to its own
 * index. CurrentPage raises Changed and swaps the selected sprite onto the matching dot.
 * TotalPages must be set before CurrentPage, because the setter walks the button array.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class PageIndicator : MonoBehaviour
    {
        [SerializeField]
        private HorizontalOrVerticalLayoutGroup _layout;
        [SerializeField]
        private Button _back;
        [SerializeField]
        private Sprite _selected;

        public event Action<int> Changed;

        private Button[] _buttons;
        /// <summary>
        /// -1 means no page is selected yet.
        /// </summary>
        private int _currentPage = -1;

        public int TotalPages
        {
            get { return _buttons != null ? _buttons.Length : 0; }

            set
            {
                // Only a change in count rebuilds. Setting the same count keeps the existing
                // buttons and the current selection.
                if (_buttons == null || _buttons.Length != value)
                {
                    Clear();
                    // Resetting to -1 means the next assignment, including 0, counts as a change
                    // and raises Changed.
                    _currentPage = -1;

                    _buttons = new Button[value];
                    GameObject prototype = _back.gameObject;
                    Transform parent = _layout.transform;

                    for (int i = 0; i < value; i++)
                    {
                        Button point = prototype.InstantiateInParent<Button>(parent, false);
                        Button.ButtonClickedEvent onClick = new Button.ButtonClickedEvent();
                        // Copies the loop variable so each listener keeps its own page index
                        // rather than sharing one variable.
                        int indx = i;
                        onClick.AddListener(() => CurrentPage = indx);
                        point.onClick = onClick;

                        _buttons[i] = point;
                    }
                }
            }
        }

        public int CurrentPage
        {
            get { return _currentPage; }

            set
            {
                // Assigning the current page again does nothing, so clicking the selected dot
                // raises no event.
                if (_currentPage != value)
                {
                    _currentPage = value;
                    if (Changed != null)
                    {
                        Changed(_currentPage);
                    }

                    for (int i = 0; i < _buttons.Length; i++)
                    {
                        // A null override restores each unselected dot's own sprite.
                        _buttons[i].image.overrideSprite = i == _currentPage ? _selected : null;
                    }
                }
            }
        }

        private void Clear()
        {
            if (_buttons != null)
            {
                foreach (Button page in _buttons)
                {
                    UnityEngine.Object.Destroy(page.gameObject);
                }
                _buttons = null;
            }
        }

        private void OnDestroy()
        {
            Changed = null;
        }
    }
}
