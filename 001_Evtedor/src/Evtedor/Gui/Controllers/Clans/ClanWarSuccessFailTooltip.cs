/*
 * Fills a tooltip that lists a clan war member's won and lost battles, as defenses or attacks.
 * Init picks icons and a title for the chosen side, then adds one element per battle whose enemy
 * it can resolve. Players are shown with name and level; carriers with a damage percentage.
 * Elements go into a success or a fail container, and each container is activated when its first
 * element arrives.
 */
using Evtedor.Clan;
using Evtedor.Clans.Data;
using Evtedor.Social;
using UnityEngine;
using UnityEngine.UI;
using _Locale = Elravan.Locale.Locale;
using Debug = System.Diagnostics.Debug;
using Math = System.Math;
using Evtedor.Services.ViewServices;
using System;
using Elravan.Resources;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;

namespace Evtedor.Gui.Controllers.Clans
{
    public class ClanWarSuccessFailTooltip : MonoBehaviour
    {
        [SerializeField] private ClanWarSuccessFailTooltipElement _itemPrefab;
        [SerializeField] private SpritesMap _spritesMap;
        [SerializeField] private RectTransform _successContainer;
        [SerializeField] private RectTransform _failContainer;
        [SerializeField] private RectTransform _iconsContainer;
        [SerializeField] private Image _successIcon;
        [SerializeField] private Image _failIcon;
        [SerializeField] private Text _noElementsAvailable;
        [SerializeField] private Text _tooltipTitle;

        /// <summary>
        /// Nothing clears the containers, so each call adds elements to any made before.
        /// </summary>
        public void Init(WarMemberData data, bool isDefenses)
        {
            _successIcon.sprite = _spritesMap[isDefenses ? "successDefence" : "successAttack"];
            _failIcon.sprite = _spritesMap[isDefenses ? "failedDefence" : "failedAttack"];
            _tooltipTitle.text = _Locale.TryGet(isDefenses
                ? "clan_war_success_fail_defence_tooltip_title"
                : "clan_war_success_fail_attack_tooltip_title");

            // The empty notice is shown first, and it remains shown when there are no statistics
            // at all.
            _noElementsAvailable.gameObject.SetActive(true);
            
            if (data.PlayerBattlesStatistic == null)
            {
                return;
            }
            // The visibility of the empty notice follows the raw list count, including entries
            // that are later skipped.
            var battlesInfo = isDefenses
                ? data.PlayerBattlesStatistic.PlayerDefends
                : data.PlayerBattlesStatistic.PlayerAttacks;
            _noElementsAvailable.gameObject.SetActive(battlesInfo.Count <= 0);
            foreach (var item in battlesInfo)
            {
                // An entry is skipped when it has no enemy id, or when the enemy is neither a
                // known player nor a carrier with a recorded health value.
                if (item.EnemyId == null ||
                    (!data.PlayersData.ContainsKey(item.EnemyId) && (!item.IsCarrier || !data.CarriersHealth.ContainsKey(item.EnemyId))))
                {
                    continue;
                }
                // Non-carrier entries that pass the check above are always in PlayersData, so a
                // null here means a carrier.
                PlayerGameData playerData = !item.IsCarrier ? data.PlayersData[item.EnemyId] : null;

                if (playerData == null)
                {
                    // Carrier damage becomes a percentage of its health rounded up; a ratio of
                    // 0.213 gives 21.3, shown as 22.
                    CreateInfoElement(item.Success, _Locale.TryGet("carrier"),
                        (int) Math.Ceiling(item.CarrierDamage / data.CarriersHealth[item.EnemyId] * 100f), true);
                }
                else
                {
                    CreateInfoElement(item.Success, playerData.Name, playerData.Level);
                }

                if (item.Success && !_successContainer.gameObject.activeSelf)
                {
                    _successContainer.gameObject.SetActive(true);
                }
                else if (!item.Success && !_failContainer.gameObject.activeSelf)
                {
                    _failContainer.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// For carriers the playerLvl argument carries the damage percentage and is formatted with
        /// the carrier damage text instead of the level text.
        /// </summary>
        private void CreateInfoElement(bool isSuccess, string playerName, int playerLvl = -1, bool isCarrier = false)
        {
            var playerPowerString = !isCarrier
                ? _Locale.TryGet("lvl_formatted", playerLvl)
                : _Locale.TryGet("carrier_damage_percents", playerLvl);
            var element = _itemPrefab.gameObject.InstantiateInParent<ClanWarSuccessFailTooltipElement>(
                isSuccess ? _successContainer : _failContainer);
            element.Init(playerName, playerPowerString);
        }
    }
}
