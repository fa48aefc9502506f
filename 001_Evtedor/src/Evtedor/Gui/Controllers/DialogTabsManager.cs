using System;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// Keeps one of a dialog's tabs selected: a click on a tab's button selects it, and Init
    /// selects a tab and runs its button's click, so the dialog shows that tab's content.
    /// </summary>
    public class DialogTabsManager : MonoBehaviour
    {
        [SerializeField]
        private DialogTab[] _tabs = new DialogTab[0];

        private bool _listening;

        public DialogTab[] Tabs
        {
            get { return _tabs; }
        }

        public int SelectedTab { get; private set; }

        public void Init(int selectedTab = 0)
        {
            if (!_listening)
            {
                _listening = true;
                foreach (var tab in _tabs)
                {
                    var tabObject = tab.gameObject;
                    tab.Button.onClick.AddListener(() => OnTabSelected(tabObject));
                }
            }
            if (_tabs.Length == 0)
                return;
            var tabToSelect = _tabs[Mathf.Clamp(selectedTab, 0, _tabs.Length - 1)];
            OnTabSelected(tabToSelect.gameObject);
            tabToSelect.Button.onClick.Invoke();
        }

        /// <summary>
        /// Shows the tab as the selected one, without running its content.
        /// </summary>
        public void OnTabSelected(GameObject tab)
        {
            var index = Array.FindIndex(_tabs, t => t.gameObject == tab);
            if (index < 0)
                return;
            SelectedTab = index;
            for (int i = 0; i < _tabs.Length; i++)
                _tabs[i].Selected = i == index;
        }
    }
}
