/*
 * Carrier popup for the clan map. Init shows the own clan's war multiplier and hides the buttons
 * when the enemy carrier's health is 0 or below. The button reads as viewing the clan when the
 * shown clan is the own one and as previewing its base otherwise; clicking it raises the
 * PreviewBase callback.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.GlobalMap
{
    public class HeavyShipGlobalItemPopup : GlobalItemPopupBase
    {
        [SerializeField]
        private Text _title;

        [SerializeField]
        private Text _description;

        [SerializeField]
        private Text _pointMult;

        [SerializeField]
        private GameObject _buttonsBlock;

        [SerializeField]
        private Text _buttonText;

        private ClanDataBase _clan;

        public void Init(ClanDataBase clan, ClanDataBase ownClan, Dictionary<CanvasButtonType, UnityAction> entries)
        {
            _clan = clan;
            _callbacks = entries;

            // A multiplier of 2 shows as "x 2".
            _pointMult.text = "x " + ownClan.war.multiplier;
            if (ownClan.war.enemyCarrierHealth <= 0)
                _buttonsBlock.SetActive(false);

            _buttonText.text = _clan.id == ownClan.id
                ? "view_clan".TryGet()
                : "preview_base".TryGet();
        }

        public void OnVisitClicked()
        {
            InvokeCallback(CanvasButtonType.PreviewBase);
        }
    }
}
