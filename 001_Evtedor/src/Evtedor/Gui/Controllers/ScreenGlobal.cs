/*
 * Shows the player's squads as preview elements next to the training menu. Init hands the menu its
 * dependencies, builds the squad row and starts a one-second polling coroutine. That coroutine
 * keeps rebuilding the row and showing the units menu while the screen is alive and the data has
 * no owner. OnDispose stops the coroutine.
 */
using System;
using System.Collections;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Models;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/ScreenGlobal")]
    public class ScreenGlobal : GuiController
    {
        [SerializeField] private TrainSquadsMenu _trainSquadsMenu;
        [SerializeField] private GameObject _squadItemPrefab;
        [SerializeField] private HorizontalLayoutGroup _squadsContainer;

        /// <summary>
        /// Polling interval in seconds for TryUpdateSquads.
        /// </summary>
        private const int _updateDelay = 1;

        public void Init()
        {
            _trainSquadsMenu.SetEnvironment(_dataCenter, _logic, _guiManager);
            UpdateSquads();
            _trainSquadsMenu.TrySetUnitsMenuVisible(true);
            StartCoroutine(TryUpdateSquads());
        }

        /// <summary>
        /// Re-arms itself after each pass by starting a new coroutine rather than looping. The
        /// Unity null check on this catches a destroyed component, so the chain stops once the
        /// object is gone, logic is missing or Data.owner is set.
        /// </summary>
        private IEnumerator TryUpdateSquads()
        {
            yield return new WaitForSeconds(_updateDelay);
            if (this != null && _logic != null && _logic.Data.owner == null ) {
                UpdateUnitsMenu();
                StartCoroutine(TryUpdateSquads());
            }
        }

        private void UpdateSquads()
        {
            // Destroy is deferred to the end of the frame, so childCount stays the same during the
            // loop and every old element is removed.
            for (Int32 i = 0; i < _squadsContainer.transform.childCount; i++)
            {
                Transform child = _squadsContainer.transform.GetChild(i);
                if (child != null && child.gameObject != null)
                    Destroy(child.gameObject);
            }
            foreach (SquadModel squadData in _dataCenter.SquadsModel.Squads.Values)
            {
                PreviewSquadElement element = _squadItemPrefab.InstantiateInParent<PreviewSquadElement>(_squadsContainer.transform);
                string heroIcon = null;
                // The hero's Dead flag is passed on as hpLow.
                Boolean hpLow = false;
                if (squadData.heroId != null)
                {
                    // The heroes dictionary indexer throws if heroId is missing. The null check on
                    // hero comes before hero.Def is read.
                    HeroModel hero = _dataCenter.HeroesModel.Heroes[squadData.heroId.Value];
                    if (hero != null) heroIcon = hero.Def.smallIcon;
                    if (hero != null) hpLow = hero.Dead;
                }
                string unitIcon = null;
                // The unit icon is looked up only when the def id exists in the unit defs;
                // otherwise the element gets a null icon.
                if (squadData.defId != null && _dataCenter.Defs.units.ContainsKey(squadData.defId))
                {
                    var unitDef = new UnitDefInfoProvider(squadData.defId,0,_logic);
                    unitIcon = unitDef.SmallIcon;
                }
                element.Init(heroIcon, unitIcon, squadData.count,hpLow, -1);
            }
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            StopAllCoroutines();
        }

        public void UpdateUnitsMenu()
        {
            UpdateSquads();
            _trainSquadsMenu.TrySetUnitsMenuVisible(true);
        }

        public void GotoHome()
        {
            GameStateManager.ReturnHome();
        }
    }
}
