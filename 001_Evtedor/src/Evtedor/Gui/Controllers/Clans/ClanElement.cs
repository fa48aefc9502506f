/*
 * Draws one clan row in a carousel: the name, the member count against the configured maximum, the
 * rating, the logo and a localised status. Clicks are passed on with the row's clan data.
 * InitEnvironment must run before Init, because Init reads the defs, player model and request id
 * that InitEnvironment stores.
 */
using System;
using Elravan.Locale;
using Evtedor.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    public class ClanElement : MonoBehaviour, ICarouselItem<ClanDataBase>, IDisposable
    {
        [SerializeField] private Text _nameText;
        [SerializeField] private Text _statusText;
        [SerializeField] private Text _membersLabel;
        [SerializeField] private Text _members;
        [SerializeField] private Text _ratingText;
        [SerializeField] private ClanLogoRenderer _logoRenderer;

        private DefData _defs;
        private Action<ClanDataBase> _clickCallback;
        private Models.PlayerModel _playerModel;
        /// <summary>
        /// Id of the clan the player has sent a request to; each row compares its own id with it.
        /// </summary>
        private string _requestId;

        public ClanDataBase Data { get; private set; }

        public RectTransform Rect
        {
            get { return transform as RectTransform; }
        }

        public void InitEnvironment(string requestId, Models.PlayerModel playerModel, DefData defs, Action<ClanDataBase> clickCallback)
        {
            _requestId = requestId;
            _defs = defs;
            _playerModel = playerModel;
            _clickCallback = clickCallback;
        }
        
        public void Init(ClanDataBase data)
        {
            Data = data;

            _nameText.text = Data.name.ToUpperInvariant();
            _membersLabel.text = Locale.TryGet("clan_members");
            var members = Data.members.Count;
            _members.text = string.Format("{0} / {1}", members, _defs.clan.maxMembers);
            var statusKey = "clan_status_open";

            // The status checks run in priority order and the first match wins. A sent request
            // beats a level or rating restriction, which beats a full clan, which beats a closed
            // one. For example, a closed, full clan the player qualifies for shows as full.
            if (_requestId == Data.id)
            {
                statusKey = "clan_status_invite_sent";
            }
            else if (Data.minLevel > _playerModel.Level || Data.minRating > _playerModel.BattleRating)
            {
                statusKey = "clan_status_restricted";
            }
            else if (members >= _defs.clan.maxMembers)
            {
                statusKey = "clan_status_full";
            }
            else if (!Data.open)
            {
                statusKey = "clan_status_closed";
            }
            
            _statusText.text = Locale.TryGet(statusKey);
            _ratingText.text = Formatter.SplitNumber(Data.rating);
            _logoRenderer.Init((ClanLogo) Data.logo, _defs.clan, true);
        }

        /// <summary>
        /// Clear and Destroy are empty; only Dispose releases anything, and that is the logo
        /// renderer.
        /// </summary>
        public void Clear()
        {
        }

        public void Destroy()
        {
        }

        public void Dispose()
        {
            _logoRenderer.Dispose();
        }

        public void OnClicked()
        {
            if (_clickCallback != null)
            {
                _clickCallback(Data);
            }
        }
    }
}
