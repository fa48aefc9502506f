/*
 * Fills a help tooltip with a set of buttons, each wired to one callback entry, optionally under a
 * title and separator; the title overload shows the title and then builds the buttons the same
 * way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class HelpTooltipButton : MonoBehaviour
    {
        [SerializeField] private Text _title;
        [SerializeField] private GameObject _separator;
        [SerializeField] private GameObject _buttonPrefab;

        private List<GameObject> _buttons = new List<GameObject>();

        public void Init(string title, List<Evtedor.Gui.Data.ButtonCallbackEntry> datas, bool withSeparator = false)
        {
            _title.text = title;
            _title.gameObject.SetActive(true);
            _separator.SetActive(withSeparator);
            Init(datas);
        }

        /// <summary>
        /// Buttons from an earlier call are destroyed first, so a repeated call replaces the set
        /// rather than adding to it.
        /// </summary>
        public void Init(List<Evtedor.Gui.Data.ButtonCallbackEntry> datas)
        {
            foreach (var item in _buttons)
            {
                Destroy(item);
            }
            _buttons.Clear();

            foreach (var item in datas)
            {
				var buttonObject = _buttonPrefab.InstantiateInParent(transform);
                _buttons.Add(buttonObject);
                // The first Button and Text found in each instance get the entry's Action as click
                // listener and its Text as label.
                var button = buttonObject.GetComponentInChildren<Button>();
                var text = buttonObject.GetComponentInChildren<Text>();
                button.onClick.AddListener(item.Action);
                text.text = item.Text;
            }
        }
    }
}
