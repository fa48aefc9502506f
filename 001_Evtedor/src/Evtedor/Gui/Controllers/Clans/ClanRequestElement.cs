/*
 * A list row for one clan join request. Init copies a ClanRequesterData into the name, league and
 * division icons, level, rating and donate-level texts, and keeps it as Data. Accept and Decline
 * pass the row itself, so a listener can read Data from it. The Acceptable setter can lock the
 * accept button, and OnAcceptClicked then raises nothing. The help tooltip gets a visit button
 * only if a Visit subscriber and both map and user ids exist when Init runs; otherwise the tooltip
 * component is disabled.
 */
using System;
using System.Collections.Generic;
using Evtedor.Clans.Data;
using Evtedor.Gui.Data;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace Evtedor.Gui.Controllers.Clans
{
    public class ClanRequestElement : MonoBehaviour
    {
        public event Action<ClanRequestElement> Accept;
        public event Action<ClanRequestElement> Decline;
        public event Action<string, string> Visit;

        [SerializeField] private Text _name;
        [SerializeField] private Text _level;
        [SerializeField] private Text _rating;
        [SerializeField] private Text _donateLevel;
        [SerializeField] private Image _league;
        [SerializeField] private Image _division;
        [SerializeField] private Button _acceptButton;
        [SerializeField] private Image _messageIcon;

        [SerializeField] private Sprite[] _leagueIcons;
        [SerializeField] private Sprite[] _divisionIcons;
        [SerializeField] private ButtonHelpTooltip _tooltip;

        /// <summary>
        /// Starts true, so a new row accepts until the setter is given false.
        /// </summary>
        private bool _acceptable = true;

        public RectTransform Rect
        {
            get
            {
                return transform as RectTransform;
            }
        }

        public ClanRequesterData Data { get; private set; }

        public bool Acceptable
        {
            set
            {
                // Equal values return early, so the desaturation effect is not re-applied; setting
                // true on a fresh row does nothing.
                if (value == _acceptable)
                {
                    return;
                }

                _acceptable = value;
                _acceptButton.interactable = _acceptable;
                GuiEffect.DesaturateEnable(!_acceptable, _acceptButton.gameObject, this);
            }
        }

        public void Init(ClanRequesterData data)
        {
            Data = data;

            _name.text = data.PlayerData.Name;
            _messageIcon.gameObject.SetActive(!string.IsNullOrEmpty(data.Message));

            // League holds both league and division, three divisions per league icon: League 7
            // gives league icon 2 and division icon 1.
            int leagueImgIndex = data.PlayerData.League / 3;
            int divisionImgIndex = data.PlayerData.League % 3;

            // A league past the icon array logs an error and keeps the old sprite; the division
            // index has no such check and is 0 to 2 for a non-negative League.
            if (leagueImgIndex < _leagueIcons.Length)
            {
                _league.sprite = _leagueIcons[leagueImgIndex];
            }
            else
            {
                Elravan.Log.Tracer.LogError("image not found for league: " + data.PlayerData.League);
            }

            _league.SetNativeSize();

            _division.sprite = _divisionIcons[divisionImgIndex];
            _division.SetNativeSize();

            // Level and donate level are stored from zero and shown from one, so a stored 0 shows
            // as 1.
            _level.text = Elravan.Locale.Locale.TryGet("lvl_formatted", data.PlayerData.Level + 1);
            _rating.text = Formatter.SplitNumber(data.PlayerData.Rating);
            _donateLevel.text = (data.PlayerData.ClanDonateLevel + 1).ToString();
            CreateButtons();
        }

        public void Clear()
        {

        }

        public void OnDeclineClicked()
        {
            if (Decline != null)
            {
                Decline(this);
            }
        }

        public void OnAcceptClicked()
        {
            if (_acceptable == true && Accept != null)
            {
                Accept(this);
            }
        }

        private void OnDestroy()
        {
            Accept = null;
            Decline = null;
            Visit = null;
        }

        private void CreateButtons()
        {
            var buttons = GetTooltipButtons();
            if (buttons.Count > 0)
            {
                // Tooltip content is built only when the tooltip is created; OnTooltipCreated then
                // rebuilds the button list.
                _tooltip.OnTooltipCreated += OnTooltipCreated;
                return;
            }

            _tooltip.enabled = false;
        }

        private List<ButtonCallbackEntry> GetTooltipButtons()
        {
            var buttons = new List<ButtonCallbackEntry>();

            // Visit is checked when Init runs, so a Visit subscriber added after Init does not
            // enable the tooltip.
            if (Visit != null && !string.IsNullOrEmpty(Data.PlayerData.MapId) && !string.IsNullOrEmpty(Data.PlayerData.UserId))
            {
                buttons.Add(new ButtonCallbackEntry(
                Elravan.Locale.Locale.TryGet("chat_button_visit"),
                () =>
                {
                    _tooltip.Close();
                    // Visit is checked again because OnDestroy or an unsubscribe can clear it
                    // between tooltip creation and the click.
                    if (Visit != null)
                    {
                        Visit(Data.PlayerData.MapId, Data.PlayerData.UserId);
                    }
                }));
            }

            return buttons;
        }



        private void OnTooltipCreated(HelpTooltip tooltip)
        {
            // Gives the tooltip's ClanMemberTooltip behaviour the player's name, the request
            // message and a new button list.
            tooltip.GetTooltipBehaviour<ClanMemberTooltip>().Init(Data.PlayerData.Name, Data.Message, GetTooltipButtons());
        }
    }
}
