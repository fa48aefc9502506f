/*
 * Clan carrier screen. Init finds the current user among the clan members and shows the chat,
 * heroes and market buttons according to that member's role and the clan war restriction. The
 * click handlers open chat, the clan market, carrier hero selection, clan info and tops, or return
 * home.
 */
using Evtedor.Clan;
using Evtedor.Gui.Controllers.Chat;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Data.Heroes;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Social;
using Evtedor.Models;
using System;
using Elravan.Gui;
using Elravan.Utils;
using lanvetor;
using lanvetor.evtedor.clanData;
using Evtedor.Common;
using Elravan.Payments;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/Clans/ScreenCarrier")]
    public class ScreenCarrier : GuiController
    {
        [SerializeField]
        private RectTransform _chatContainer;
        [SerializeField]
        private ChatPanel _chatPrefab;
        [SerializeField]
        private Button _chatButton, _marketButton, _heroesButton;

        private IMapEditableRestriction _restriction;
        private ClanDataBase _clan;

        ChatPanel _chat;

        public void Init(ClanDataBase clan)
        {
            _clan = clan;

            ClanMember member;
            // TryGetValue leaves member null when the user is not in the clan; the role is then
            // built from null and the chat button stays hidden.
            _clan.members.TryGetValue(_logic.Data.self.userId, out member);

            ClanMemberRole role = ClanMemberRole.Create(member);
            _restriction = new WarMapRestriction(role, _logic.Clan.war);

            _chatButton.gameObject.SetActive(member != null);
            // Heroes button visibility comes from the war map restriction, and market visibility
            // from the role alone.
            _heroesButton.gameObject.SetActive(_restriction.CanMoveCarrierHeroes(true));
            _marketButton.gameObject.SetActive(role.CanEditCarrierItems());
        }

        public void OpenChatPanel()
        {
            // Each call creates a new panel under _chatContainer; the chat button stays hidden
            // until that panel raises Closed.
            _chat = _chatPrefab.gameObject.InstantiateInParent<ChatPanel>(_chatContainer.transform, false);
            _chat.Init(_logic.Data.self.userId, _dataCenter.Chat, _logic);
            _chat.Closed += delegate { _chatButton.gameObject.SetActive(true); };
            _chat.OpenChat += delegate { _guiManager.ShowDialog<ChatWindow>().Init(); };

            _chatButton.gameObject.SetActive(false);
        }

        public void OnGotoMapClicked()
        {
            GameStateManager.ReturnHome();
        }

        public override bool OnAndroidBackButton()
        {
            // The back button goes home, the same as the map button, and returns true.
            OnGotoMapClicked();

            return true;
        }

        public void OnMarketClicked()
        {
            _guiManager.TryGetOrCreate<ScreenClanMarket>().Init(MarketType.ClanEconomy);
        }

        public void OnHeroesClicked()
        {
            // Hero selection opens in carrier mode for the clan's current map id.
            var actionData = new HeroActionData { Type = HeroActionType.Carrier, MapId = _logic.Clan.map.id };
            _guiManager.ShowScreen<Heroes.Select.ScreenHeroSelect>().Init(
                actionData,
                false, true, null, false, _dataCenter.HeroesModel.LockedInChainHeroDisabler
            );
        }

        public void OnClansClicked()
        {
            _guiManager.ShowDialog<ClanInfoDialog>().Init(_clan);
        }

        public void OnTopsClicked()
        {
            TopDialog.Show(_dataCenter, _guiManager);
        }

    }
}
