/*
 * Renders one leaderboard row: name, level, rating, place badge, an optional clan block, a
 * place-change indicator and a background colour that marks the local player. InitEnvironment must
 * run before Init, which throws if the shared logic or GUI manager is missing. Init starts an
 * asynchronous avatar download whose callbacks replace the sprite with the downloaded texture.
 * Clear, Dispose and OnDestroy close any download still running. When the player sits on a map
 * other than the viewer's own, the help tooltip offers a visit button that closes the top dialog
 * and opens a map preview.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Evtedor.Gui.Data;
using Evtedor.Services.ViewServices;
using Assets.Scripts.Evtedor.Social;
using Evtedor.Clans;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.SharedLogic;
using Elravan.Log;
using Elravan.Locale;
using Elravan.Network;
using Elravan.Gui;
using Elravan.Network.WebRequestBridge;
using Evtedor.Gui;
using Evtedor.Utils;

namespace Assets.Evtedor.Gui.Controllers
{
    public class TopPlayerFrame : MonoBehaviour, ICarouselItem<TopPlayerGameData>, IDisposable
    {
        [SerializeField] Text _nameText;
        [SerializeField] Text _ratingText;
        [SerializeField] Text _levelText;
        [SerializeField] Text _placeText;
        [SerializeField] Image _iconImage;
        [SerializeField] Image _placeImage;
        [SerializeField] PlacementChangeItem _placeChange;
        [SerializeField] Image _background;
        [SerializeField] ButtonHelpTooltip _buttonHelpTooltip;
        [SerializeField] private GameObject _clan;
        [SerializeField] private ClanLogoRenderer _clanIcon;
        [SerializeField] private Text _clanName;
        [SerializeField] private SpritesMap _spritesMap;
        [SerializeField] private ColorsMap _colorsMap;
        [SerializeField] private Sprite[] _placeIcons;
        
        private ClansTopRequest _clansTopRequest;
        private bool _showRatingChange;

        public TopPlayerGameData Data
        {
            get { return _data; }
        }

        public RectTransform Rect
        {
            get { return transform as RectTransform; }
        }

        TopPlayerGameData _data;

        RawLoader _iconLoader;

        ISharedLogic _sharedLogic;
        IGuiManager _guiManager;
        
        /// <summary>
        /// Resets the avatar to the default sprite, stops any pending download and releases the
        /// clan logo, leaving the frame ready for another Init.
        /// </summary>
        public void Clear()
        {
            _iconImage.sprite = _spritesMap["default_player"];
            StopIconLoader();
            _clanIcon.Dispose();
        }

        /// <summary>
        /// Same release as Clear, but keeps whatever avatar sprite is currently shown.
        /// </summary>
        public void Dispose()
        {
            StopIconLoader();
            _clanIcon.Dispose();
        }
        
        /// <summary>
        /// Stores the dependencies Init checks for; the flag decides whether Init shows the
        /// place-change indicator or hides it.
        /// </summary>
        public void InitEnvironment(ISharedLogic sharedLogic, IGuiManager guiManager, bool showRatingChange)
        {
            _sharedLogic = sharedLogic;
            _guiManager = guiManager;
            _showRatingChange = showRatingChange;
        }

        public void Init(TopPlayerGameData data)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            if (_sharedLogic == null)
            {
                throw new Exception("SharedLogic should be initialized before init");
            }
            if (_guiManager == null)
            {
                throw new Exception("IGuiManager should be initialized before init");
            }
            
            _data = data;
            _nameText.text = _data.PlayerData.Name;
            // Stored level is zero-based, so a stored 0 is shown as level 1.
            _levelText.text = Locale.TryGet("lvl_formatted", _data.PlayerData.Level + 1);
            _ratingText.text = _data.PlayerData.Rating.ToString();

            // The avatar download starts only when a picture URL exists; otherwise the image keeps
            // its current sprite.
            if (_data.PlayerData.PictureUrl != null)
            {
                var request = WebRequestFactory.Instance.CreateWebRequest(_data.PlayerData.PictureUrl, ReqType.GET);
                _iconLoader = new RawLoader("icon", false);
                _iconLoader.Error += OnIconLoadError;
                _iconLoader.Complete += OnIconLoadDone;
                _iconLoader.Load(request);
            }
            
            
            // A null or empty clan name hides the whole clan block.
            if (!string.IsNullOrEmpty(_data.PlayerData.PlayerClanName))
            {
                _clan.SetActive(true); 
                _clanName.text = _data.PlayerData.PlayerClanName;
                _clanIcon.Init(_data.PlayerData.PlayerClanLogo, _sharedLogic.Defs.clan, false);
            }
            else
            {
                _clan.SetActive(false);
            }

            if (_showRatingChange)
            {
                _placeChange.Init(_data.PlayerData.TopPlacementChange, false, _data.PlayerData.NewInTop);
            }
            else
            {
                _placeChange.Hide();
            }


            // Place is 1-based and clamped into the icon array, so with 3 icons place 1 uses index
            // 0 and place 7 reuses the last icon at index 2.
            _placeImage.sprite = _placeIcons[Mathf.Clamp(_data.Place - 1, 0, _placeIcons.Length - 1)];
            _placeImage.SetNativeSize();
            _placeText.text = _data.Place.ToString();
            
            // Places above 3 move the place text to y = -1, keeping its x; places 1 to 3 keep the
            // prefab position.
            if (_data.Place > 3)
            {
                _placeText.rectTransform.anchoredPosition = new Vector3(_placeText.rectTransform.anchoredPosition.x, -1);
            }
            
            _background.color = _colorsMap[_data.PlayerData.UserId == _sharedLogic.Data.self.userId
                ? "self_color"
                : "other_color"];

            // No visit option when the entry has no map, or its map is the viewer's primary map or
            // the map currently loaded.
            if (string.IsNullOrEmpty(_data.PlayerData.MapId) ||
                _data.PlayerData.MapId == _sharedLogic.Data.self.primaryMap ||
                _data.PlayerData.MapId == _sharedLogic.Data.map.id)
            {
                _buttonHelpTooltip.enabled = false;
            }
            else
            {
                _buttonHelpTooltip.enabled = true;
                // The handler fills each created tooltip with the player's name and a single visit
                // button that runs VisitPlayer.
                _buttonHelpTooltip.OnTooltipCreated += (tooltip) =>
                {
                    tooltip.GetTooltipBehaviour<HelpTooltipButton>().Init(
                        data.PlayerData.Name,
                        new List<ButtonCallbackEntry>() {
                        new ButtonCallbackEntry(Locale.TryGet("visit_player_button_text"), VisitPlayer)
                        },
                        true);
                };
            }
        }

        public void OnDestroy()
        {
            StopIconLoader();
        }

        /// <summary>
        /// Closes the loader if one is running and clears the reference, so repeated calls do
        /// nothing.
        /// </summary>
        private void StopIconLoader()
        {
            if (_iconLoader != null)
            {
                _iconLoader.Close();
            }

            _iconLoader = null;
        }

        /// <summary>
        /// A destroyed Unity image compares equal to null, so a frame destroyed mid-download
        /// ignores the result. LoadImage replaces the 50x50 placeholder size with the decoded
        /// image's own size, and the sprite spans the whole texture with a centred pivot.
        /// </summary>
        private void OnIconLoadDone(RequestLoader result)
        {
            if (_iconImage == null)
            {
                return;
            }

            _iconLoader = null;

            Texture2D tex = new Texture2D(50, 50);
            tex.LoadImage(result.Bytes);
            _iconImage.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            
        }

        /// <summary>
        /// Only logs and drops the loader; the avatar keeps its previous sprite.
        /// </summary>
        private void OnIconLoadError(RequestLoader result)
        {
            Tracer.LogWarning("OnIconLoadError", TagType.UI);
            _iconLoader = null;
        }
        
        /// <summary>
        /// Closes the tooltip and the top dialog before starting the preview of the player's map,
        /// passing both map id and user id.
        /// </summary>
        private void VisitPlayer()
        {
            if (string.IsNullOrEmpty(_data.PlayerData.MapId))
            {
                return;   
            }
            
            _buttonHelpTooltip.Close();
            _guiManager.TryGet<TopDialog>().Close();
            global::Evtedor.GameStateManager.MapVisitPreview(_data.PlayerData.MapId, _data.PlayerData.UserId);
        }
    }
}
