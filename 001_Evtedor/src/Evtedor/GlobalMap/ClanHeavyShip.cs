/*
 * Clan carrier item on the clan map. Init stores the clan data before the base setup, sets up the
 * bubble with the clan level and adds a progress bar that is empty once the own carrier is
 * destroyed. An enemy carrier opens the heavy ship popup, and the own carrier opens a light ship
 * popup titled with the localized "carrier" text. Its single menu button goes to that clan's
 * carrier.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class ClanHeavyShip : ClanShip
    {
        private ClanDataBase _clanData;

        private ClanDataBase _ownClan;

        public void Init(ClanManager clanManager, DefData defs, bool isEnemy, ClanDataBase clanData)
        {
            _clanData = clanData;

            _ownClan = clanManager.OwnClan;

            // This must follow the field assignments above, because base Init builds the popup
            // initializer from them.
            Init(defs, isEnemy);

            var bubble = _menuManager.GetBubble();
            bubble.InitHeavyShip(GetEventTriggerEntries(), _clanData, defs, IsEnemy, clanManager.GetLevel(_clanData.exp));

            float progress = 1f;
            if (_clanData.war.ownCarrierDestroyed) {
                progress = 0f;
            }
            else if (_clanData.map.items[1].damageState != null) {
                // Dividing by 10000 turns a startPercent of 7500 into 0.75, which the bar shows as
                // 75.
                progress = (float)_clanData.map.items[1].damageState.startPercent / 10000f;
            }
            _menuManager.AddProgressBar(progress);
        }

        protected override IPopupInitializer GetPopupInitializer(DefData defs)
        {
            return IsEnemy
                ? new HeavyShipPopupInitializer(_clanData, _ownClan)
                : new LightShipPopupInitializer(defs, "carrier".TryGet());
        }

        protected override Dictionary<CanvasButtonType, UnityAction> GetMenuButtons()
        {
            return new Dictionary<CanvasButtonType, UnityAction>
            {
                { CanvasButtonType.PreviewBase, GotoCarrier }
            };
        }

        private void GotoCarrier() {
            GameStateManager.GoToCarrier(_clanData);
        }
    }
}
