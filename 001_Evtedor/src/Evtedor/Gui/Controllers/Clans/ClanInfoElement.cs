/*
 * Fills a clan info panel with localised labels and values for level, members, rating, wars, type,
 * entry restrictions, description and logo. It can also show a goto button wired to a callback.
 * Under a right-to-left locale, Awake moves each value before its label and swaps their
 * alignments. DisposeClanLogo releases the logo renderer and OnDestroy drops the button callback.
 */
using System;
using System.Collections.Generic;
using Evtedor.Clans;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using Elravan.Locale;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    public class ClanInfoElement : MonoBehaviour
    {
        [SerializeField] private Text _levelLabel;
        [SerializeField] private Text _membersLabel;
        [SerializeField] private Text _ratingLabel;
        [SerializeField] private Text _warsLabel;
        [SerializeField] private Text _typeLabel;
        [SerializeField] private Text _levelRestrictionLabel;
        [SerializeField] private Text _ratingRestrictionLabel;

        [SerializeField] private Text _levelValue;
        [SerializeField] private Text _membersValue;
        [SerializeField] private Text _ratingValue;
        [SerializeField] private Text _warsValue;
        [SerializeField] private Text _typeValue;
        [SerializeField] private Text _levelRestrictionValue;
        [SerializeField] private Text _ratingRestrictionValue;

        [SerializeField] private Text _descriptionValue;

        [SerializeField] private ClanLogoRenderer _logoRenderer;
        [SerializeField] private Text _noCarrierLabel;
        [SerializeField] private Button _gotoButton;

        /// <summary>
        /// Maps the open flag, through ClanType, to the localisation key for the type value.
        /// </summary>
        private readonly Dictionary<ClanType, string> _clanTypes = new Dictionary<ClanType, string>
        {
            {ClanType.Opened, "clan_type_opened"},
            {ClanType.Closed, "clan_type_closed"}
        };

        private event Action _buttonCallback;

        public void Init(ClanDataBase clan, ClanDef def, Func<int, int> getLevelCallback)
        {
            _levelLabel.text = Locale.TryGet("clan_level");
            _membersLabel.text = Locale.TryGet("clan_members");
            _ratingLabel.text = Locale.TryGet("clan_rating");
            _warsLabel.text = Locale.TryGet("clan_wars");
            _typeLabel.text = Locale.TryGet("clan_type");
            _levelRestrictionLabel.text = Locale.TryGet("clan_level_restriction");
            _ratingRestrictionLabel.text = Locale.TryGet("clan_rating_restriction");

            // The callback turns experience into a level that is shown one higher; for example, a
            // returned 0 displays as 1.
            _levelValue.text = (getLevelCallback(clan.exp) + 1).ToString();
            _ratingValue.text = Formatter.SplitNumber(clan.rating);
            // Shown as current/maximum, for example 17/30; wars are shown the same way as
            // won/total.
            _membersValue.text = clan.members.Count + "/" + def.maxMembers;
            _warsValue.text = clan.warsWon + "/" + clan.warsTotal;
            _typeValue.text = Locale.TryGet(_clanTypes[clan.open ? ClanType.Opened : ClanType.Closed]);
            // A minimum level above 0 is shown one higher, like the clan level, so 4 displays as
            // 5; 0 or less shows the no-restriction text. The rating minimum is shown as stored,
            // with the same fallback.
            _levelRestrictionValue.text = clan.minLevel > 0 ? (clan.minLevel + 1).ToString() : Locale.TryGet("clan_restriction_undefined");
            _ratingRestrictionValue.text = clan.minRating > 0 ? clan.minRating.ToString() : Locale.TryGet("clan_restriction_undefined");
            
            _descriptionValue.text = clan.description;

            _logoRenderer.Init((ClanLogo) clan.logo, def, true);
        }

        private void Awake()
        {
            // Left-to-right locales keep the prefab layout unchanged.
            if (!Locale.Current.RTL)
            {
                return;
            }
            
            RtlRevert(_levelLabel, _levelValue);
            RtlRevert(_membersLabel, _membersValue);
            RtlRevert(_ratingLabel, _ratingValue);
            RtlRevert(_warsLabel, _warsValue);
            RtlRevert(_typeLabel, _typeValue);
            RtlRevert(_levelRestrictionLabel, _levelRestrictionValue);
            RtlRevert(_ratingRestrictionLabel, _ratingRestrictionValue);
        }

        /// <summary>
        /// Making the value the first sibling puts it before the label in the parent's child order.
        /// Aligning the value left and the label right then mirrors the left-to-right arrangement.
        /// </summary>
        private void RtlRevert(Text label, Text value)
        {
            value.transform.SetAsFirstSibling();
            value.alignment = TextAnchor.MiddleLeft;
            label.alignment = TextAnchor.MiddleRight;
        }

        public void SetButtonCallback(Action callback)
        {
            // A null callback hides the button and shows the no-carrier label instead; any other
            // callback shows the button.
            _noCarrierLabel.gameObject.SetActive(callback == null);
            _gotoButton.gameObject.SetActive(callback != null);
            _buttonCallback = callback;
        }

        public void OnGotoClicked()
        {
            if (_buttonCallback != null)
            {
                _buttonCallback();
            }
        }

        public void DisposeClanLogo()
        {
            _logoRenderer.Dispose();
        }

        private void OnDestroy()
        {
            _buttonCallback = null;
        }
    }
}
