/*
 * Clan member ship on the clan map. Init stores the member, runs the base setup and marks whether
 * the member is the local player. It then sets up the bubble with the player's level, and adds an
 * info bubble with the name, the order number and a value that depends on the side. Its preview
 * button returns home for the player's own ship; otherwise it records this position and opens the
 * member's map.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class ClanLightShip : ClanShip
    {
        private ClanInfoManager.ClanMemberInfo _memberInfo;
        private bool isSelf;
        /// <summary>
        /// Static, so it is shared by all light ships; only PreviewMember writes it.
        /// </summary>
        private static Vector3 _lastViewedItemPos;

        public void Init(PlayerModel playerModel, DefData defs, bool isEnemy, ClanInfoManager.ClanMemberInfo memberInfo)
        {
            _memberInfo = memberInfo;

            Init(defs, isEnemy);
            isSelf = _memberInfo.userId == playerModel.PlayerId;

            var bubble = _menuManager.GetBubble();
            bubble.InitLightShip(GetEventTriggerEntries(), IsEnemy, playerModel.GetLevelFromExp(memberInfo.playerInfo.Experience));

            int infoValue = 0;
            if (IsEnemy) {
                // For an enemy this is the win points for the member's win count, with null
                // counting as 0: with winPoints {3, 2, 1} and one win it is 2, and three or more
                // wins give 0. For the own side it is the attacks left, e.g. 3 max minus 1 used
                // gives 2.
                int index = memberInfo.warMember.winsCount ?? 0;
                if (index < defs.clanWar.winPoints.Length) {
                    infoValue = defs.clanWar.winPoints[index];
                }
            }
            else {
                infoValue = defs.clanWar.maxAttacksCount - memberInfo.warMember.attacksUsed;    
            }
            _menuManager.CreateInfoBubble(_memberInfo.playerInfo.Name, _memberInfo.warMember.orderId, infoValue, IsEnemy);
        }

        public static Vector3 GetLastViewedItemPos() {
            return _lastViewedItemPos;
        }

        protected override IPopupInitializer GetPopupInitializer(DefData defs)
        {
            return new LightShipPopupInitializer(defs, _memberInfo, IsEnemy);
        }

        protected override Dictionary<CanvasButtonType, UnityAction> GetMenuButtons()
        {
            return new Dictionary<CanvasButtonType, UnityAction>
            {
                { CanvasButtonType.PreviewBase, PreviewMember }
            };
        }

        private void PreviewMember()
        {
            if (isSelf) {
                GameStateManager.ReturnHome();
            }
            else {
                _lastViewedItemPos = transform.position;
                GameStateManager.MapClanPreview(_memberInfo.userId, _memberInfo.playerInfo.MapId);
            }
        }
    }
}
