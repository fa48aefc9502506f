/*
 * Leaderboard panel that shows players in a carousel, plus the social connect buttons for one
 * platform. Init stores the services, sets up the platform button and the disconnected-reason
 * texts, and clears the scroller. InitRatingList then numbers the players from 1 and builds a
 * carousel that calls back into Create for frames. Each frame Create makes is kept in _frames, so
 * Dispose can release it, clear the carousel and dispose the Facebook button. SetConnected
 * switches between the connected and disconnected blocks.
 */
using System;
using System.Collections.Generic;
using Assets.Evtedor.Gui.Controllers;
using Elravan.Auth;
using Elravan.Locale;
using Elravan.Social;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Social;
using Evtedor.Social.SocialButtonClickHandlers;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    public class RatingList : MonoBehaviour, IDisposable, ICarouselFactory<Assets.Scripts.Evtedor.Social.TopPlayerGameData>
    {
        [SerializeField] TopPlayerFrame _playerFramePrefab;
        [SerializeField] public RectTransform _connectedBlock;
        [SerializeField] public RectTransform _disconnectedBlock;
        [SerializeField] public RectTransform _friendsContent;
        [SerializeField] public FacebookButton _facebookButton;
        [SerializeField] public UnityEngine.UI.Button _socialButton;
        [SerializeField] public UnityEngine.UI.Text _socialButtonText;
        [SerializeField] public UnityEngine.UI.Image _socialButtonIcon;
        [SerializeField] public UnityEngine.UI.Text _disconnectedFacebookText;
        [SerializeField] public UnityEngine.UI.Text _disconnectedSocialText;
        [SerializeField] private CarouselVerticalScroller _scroller;
        [SerializeField] private SpritesMap _socialIcons;

        private SocialPlatform _curPlatform;

        private ISharedLogic _sharedLogic;
        private IGuiManager _guiManager;
        private IAuthManager _authManager;
        private bool _showRatingChanges;

        /// <summary>
        /// Allocated in Init and filled by Create, so Init must run before the carousel asks for
        /// frames.
        /// </summary>
        private List<TopPlayerFrame> _frames;
        private Carousel<Assets.Scripts.Evtedor.Social.TopPlayerGameData> _carousel;
        
        /// <summary>
        /// Carousel factory callback: instantiates a frame under parent and passes it the
        /// _showRatingChanges value current at creation time.
        /// </summary>
        public ICarouselItem<Assets.Scripts.Evtedor.Social.TopPlayerGameData> Create(RectTransform parent)
        {
            var frame = _playerFramePrefab.gameObject.InstantiateInParent<TopPlayerFrame>(parent);
            frame.InitEnvironment(_sharedLogic, _guiManager, _showRatingChanges);
            _frames.Add(frame);
            return frame;
        }

        public void Init(ISharedLogic logic, IAuthManager authManager,
                         IGuiManager guiManager, IDataCenter dataCenter,
                         SocialPlatform platform)
        {
            _frames = new List<TopPlayerFrame>();

            _sharedLogic = logic;
            _authManager = authManager;
            _guiManager = guiManager;
            _curPlatform = platform;

            InitSocialButtons();
            _scroller.Clear();
        }

        private void InitSocialButtons()
        {
            _socialButtonIcon.sprite = _socialIcons.GetSprite(_curPlatform.ToString());

            // Only the Google Play icon is resized to its sprite's native size.
            if (_curPlatform == SocialPlatform.GooglePlayFriends)
            {
                _socialButtonIcon.SetNativeSize();
            }
            _socialButtonText.text = !SocialManager.Instance.IsLoggedIn(_curPlatform) ? 
                Locale.TryGet("connect_label") : 
                Locale.TryGet("already_connected_label");

            // The Facebook button is disposed before InitInvite, so each Init gives it a new
            // invite handler.
            _facebookButton.Dispose();
            _facebookButton.InitInvite(_sharedLogic, new FacebookInviteHandler(logic: _sharedLogic, authManager: _authManager, guiManager: _guiManager, additionalClickAction: null));
            _disconnectedFacebookText.text = Locale.TryGet("connect_facebook_reason");

            // Platforms other than these three leave _disconnectedSocialText as it was.
            if (_curPlatform == SocialPlatform.GooglePlayFriends)
            {
                _disconnectedSocialText.text = Locale.TryGet("connect_game_service_reason");
            }
            else if (_curPlatform == SocialPlatform.GameCenterFriends)
            {
                _disconnectedSocialText.text = Locale.TryGet("connect_game_center_reason");
            }
            else if (_curPlatform == SocialPlatform.GameCircleFriends)
            {
                _disconnectedSocialText.text = Locale.TryGet("connect_game_circle_reason");
            }

            // The button is grayed when the platform is not logged in and reset otherwise,
            // matching the connect label set above.
            if (!SocialManager.Instance.IsLoggedIn(_curPlatform))
            {
                Utils.GuiEffect.GuiEffect.GrayEffect(_socialButton.gameObject, this);
            }
            else
            {
                Utils.GuiEffect.GuiEffect.Reset(_socialButton.gameObject, this);
            }
        }

        public void Dispose()
        {
            // The null checks let Dispose run before Init or before any rating list was built;
            // _facebookButton is disposed in every case.
            if (_frames != null)
            {
                DisposeFrameElements();
                _frames.Clear();
            }
            if (_carousel != null)
            {
                _carousel.Clear();
            }

            _facebookButton.Dispose();
        }

        public void DisposeFrameElements()
        {
            foreach (var frame in _frames)
            {
                frame.Dispose();
            }
        }
        
        public void InitRatingList(List<PlayerGameData> ratingData, bool showRatingChanges)
        {
            // A null list leaves the current carousel as it is; an empty list clears the scroller
            // and builds an empty carousel.
            if(ratingData == null) return;
            
            _scroller.Clear();

            var items = new List<Assets.Scripts.Evtedor.Social.TopPlayerGameData>();
            for (var i = 0; i < ratingData.Count; i++)
            {
                // Ranks are 1-based and follow list order; e.g. the third entry gets rank 3.
                items.Add(new Assets.Scripts.Evtedor.Social.TopPlayerGameData(ratingData[i], i + 1));
            }

            // Set before the carousel is built, so frames made through Create get the new value.
            _showRatingChanges = showRatingChanges;
            // Each call replaces _carousel with a new one over the cleared scroller, with this
            // object as its frame factory.
            _carousel = new Carousel<Assets.Scripts.Evtedor.Social.TopPlayerGameData>(_scroller, factory: this);
            _carousel.Init(items);
            _carousel.ResetScroller();
        }

        public void SetConnected(bool connected)
        {
            _connectedBlock.gameObject.SetActive(connected);
            _disconnectedBlock.gameObject.SetActive(!connected);
        }
    }
}
