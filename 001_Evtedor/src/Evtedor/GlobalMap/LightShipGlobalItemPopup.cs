/*
 * Light ship popup with two entry points: one for a clan member, titled with the player's name and
 * with a button label that depends on the side, and one with a plain title. Both end in the
 * private Init, which stores the callbacks. For a member out of win points, it also shows a
 * cannot-attack text in place of the buttons, at a fixed size.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.GlobalMap 
{
    public class LightShipGlobalItemPopup : GlobalItemPopupBase
    {
        [SerializeField]
        private GameObject _buttonsContainer;

        [SerializeField]
        private Text _title;

        [SerializeField]
        private Text _cantAttackText;
        
        [SerializeField]
        private RectTransform _rect;

        [SerializeField]
        private Text _buttonText;

        private ClanInfoManager.ClanMemberInfo _member;

        public void Init(ClanInfoManager.ClanMemberInfo member, bool isEnemy, DefData defs, Dictionary<CanvasButtonType, UnityAction> entries)
        {
            _member = member;
            _title.text = _member.playerInfo.Name;
            Init(defs, entries);
            // Runs after the private Init, so the label is set even when the buttons are hidden.
            _buttonText.text = !isEnemy
                ? "view_clan".TryGet()
                : "preview_base".TryGet();
        }

        public void Init(string title, DefData defs, Dictionary<CanvasButtonType, UnityAction> entries)
        {
            _title.text = title;
            Init(defs, entries);
        }

        private void Init(DefData defs, Dictionary<CanvasButtonType, UnityAction> entries)
        {
            _callbacks = entries;
            // _member is never cleared, so a call to the title overload after a member call still
            // checks that member.
            if (_member != null) {
                var winsCount = _member.warMember.winsCount;
                // A null win count counts as able to attack. With three win points, three or more
                // wins block attacks, the same point at which ClanLightShip's info value becomes
                // 0.
                if (winsCount != null && winsCount >= defs.clanWar.winPoints.Length) {
                    _cantAttackText.gameObject.SetActive(true);
                    _buttonsContainer.SetActive(false);
                    _rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 320);
                    _rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 160);
                    return;
                }
            }
            _cantAttackText.gameObject.SetActive(false);
            _buttonsContainer.SetActive(true);
        }

        public void OnVisitClicked()
        {
            InvokeCallback(CanvasButtonType.PreviewBase);
        }
    }
}
