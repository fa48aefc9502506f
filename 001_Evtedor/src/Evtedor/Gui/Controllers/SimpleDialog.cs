/*
 * A general modal dialog, configured once by one of the Init methods: OK, OK with a countdown,
 * Yes/No, or Yes/No with a delayed button. It shows its content in one of two
 * SimpleDialogControlsBlock instances: the common block, or the resources block used once a cost
 * is shown or checked. Button handlers record Result and, for OK, Yes and Optional, first check
 * that the player holds the resources registered by InitCostCheck. They then invoke the matching
 * event at most once and close. A shortfall instead opens a second SimpleDialog that leads to the
 * premium market. Init may be called only once per instance, and InitResView and InitCostCheck
 * require it to have run.
 */
using System;
using System.Collections.Generic;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Resources;
using Elravan.Log;
using Elravan.SharedLogic;
using Elravan.Utils;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers {
    [Resource( "Gui/SimpleDialog" )]
    public class SimpleDialog : GuiController {
        [SerializeField] Text _title;

        [SerializeField] private SimpleDialogControlsBlock _commonBlock;
        [SerializeField] private SimpleDialogControlsBlock _resourcesBlock;
        [SerializeField] private GameObject _closeButton;

        /// <summary>
        /// Current body text; Update rewrites it while a countdown runs.
        /// </summary>
        private string _text = string.Empty;
        private SimpleDialogType _type = SimpleDialogType.None;
        private DialogResult _result = DialogResult.Cancel;
        /// <summary>
        /// Costs checked before confirming; null means no check.
        /// </summary>
        private PlayerResources _resForCheck = null;
        /// <summary>
        /// Set by every Init variant; InitResView and InitCostCheck throw while it is false.
        /// </summary>
        private bool _inited = false;

        private string _timerText;
        /// <summary>
        /// Countdown state: Update counts down only while this is above Mathf.Epsilon, and
        /// _onFinish runs when it reaches zero.
        /// </summary>
        private float _timeLeft;
        private Action _onFinish;

        public string Tag { get; set; }

        /// <summary>
        /// The send-log option needs device info from the base controller.
        /// </summary>
        private bool _canSendLog { get { return _deviceInfo != null; } }
        private bool _withSendLog = false;

        public event Action OnShopEntered;
        public event Action OnCloseCallback;
        public event Action OnOkCallback;
        public event Action OnOptionalCallback;
        public event Action OnAdCallback;
        public event Action OnYesCallback;
        public event Action OnNoCallback;
        public event Action OnNotEnougthRealCallback;
        public event Action OnTextCallback;
        public event Action OnDestroyCallback;

        public DialogResult Result {
            get { return _result; }
        }

        /// <summary>
        /// Countdown length in seconds for the delayed button; the pattern appends the remaining
        /// seconds, such as "(3)".
        /// </summary>
        const float _buttonDelay = 3.0f;
        const string _blockedButtonTimerPattern = "({0})";

        /// <summary>
        /// withSendLog takes effect only with a view model and device info present. It must be
        /// stored before InitOkDialogWithArgs, which passes _withSendLog to the common block.
        /// </summary>
        public void InitOkDialog( string title, string text, string okText = null, bool withSendLog = false ) {
            if ( ContainsViewModel && _canSendLog) {
                _withSendLog = withSendLog;
            }
            InitOkDialogWithArgs( title, text, okText );
        }

        public void InitOkDialogWithArgs( string title, string text, string okText, params object[] args ) {
            // A second Init on the same instance throws, whatever type the first one set.
            if ( _type != SimpleDialogType.None ) {
                throw new Exception( "SimpleDialog already inited like " + _type );
            }

            _title.text = Locale.TryGet( title ).ToUpper();

            _text = Locale.TryGet( text, args );
            SetType( SimpleDialogType.Ok );
            _commonBlock.SetBaseData( _text, okText, null, null, _withSendLog );
            // Both blocks get the same text so a later switch to the resources view shows the same
            // content.
            _resourcesBlock.SetBaseData( _text, okText );

            _commonBlock.gameObject.SetActive( true );
            _resourcesBlock.gameObject.SetActive( false );
            _inited = true;
        }

        /// <summary>
        /// Calls the base OK setup first, because SetType afterwards changes the type to Timer. The
        /// translated text is kept as a format string with one slot, filled in each frame by Update.
        /// </summary>
        public void InitOkDialogWithTimer( string title, string text, string okText, float timeLeft, Action onFinish ) {
            InitOkDialogWithArgs( title, text, okText );

            SetType(SimpleDialogType.Timer);
            _timerText = Locale.TryGet( text );
            _timeLeft = timeLeft;
            _onFinish = onFinish;
        }

        public void InitYesNoDialog( string title, string text, string yesText = null, string noText = null ) {
            InitYesNoDialogWithArgs( title, text, yesText, noText );
        }

        public void InitYesNoDialogWithArgs( string title, string text, string yesText = null, string noText = null,
            params object[] args ) {
            if ( _type != SimpleDialogType.None ) {
                throw new Exception( "SimpleDialog already inited like " + _type );
            }

            _title.text = Locale.TryGet( title ).ToUpper();

            _text = Locale.TryGet( text, args );
            SetType( SimpleDialogType.YesNo );
            _commonBlock.SetBaseData( _text, null, yesText, noText );
            _resourcesBlock.SetBaseData( _text, null, yesText, noText );

            _commonBlock.gameObject.SetActive( true );
            _resourcesBlock.gameObject.SetActive( false );
            _inited = true;
        }

        public void InitDelayedYesNoDialogWithArgs(
            SimpleDialogControlsBlock.ButtonType delayedButton, string title, string text, string yesText, string noText,
            string delayedButtonText, params object[] args ) {
            InitYesNoDialogWithArgs( title, text, yesText, noText, args );
            // The first countdown step runs as a coroutine on this dialog; later steps restart
            // themselves on the block.
            StartCoroutine( _commonBlock.SetNoButtonAsDelayed( delayedButton, _buttonDelay, delayedButtonText, _blockedButtonTimerPattern ) );
        }

        public void DisableButton( SimpleDialogControlsBlock.ButtonType type ) {
            _commonBlock.DisableButton( type );
        }

        public void HideButton( SimpleDialogControlsBlock.ButtonType type ) {
            _commonBlock.ShowButton( type, false );
        }

        /// <summary>
        /// Only hides the close button; Close can still be reached through the other handlers.
        /// </summary>
        public void SetUnclosable( bool isUnclosable ) {
            _closeButton.SetActive( !isUnclosable );
        }

        /// <summary>
        /// Switches to the resources view. okButtonResource picks the OK button sprites
        /// "&lt;resource&gt;_button" and "&lt;resource&gt;".
        /// </summary>
        public void InitResView( PlayerResources res, string okButtonResource = "real", Dictionary<string, int> deficitConsumblesInfo = null ) {
            if ( !_inited ) {
                throw new Exception( "Call Init before!" );
            }
            _commonBlock.gameObject.SetActive( false );
            _resourcesBlock.gameObject.SetActive( true );
            _resourcesBlock.SetResData( res, okButtonResource );
            if (deficitConsumblesInfo != null) {
                _resourcesBlock.SetDeficitConsumablesInfo(_logic, deficitConsumblesInfo);
            }
        }

        public void SetToResourceView( bool setToRes = true )
        {
            _commonBlock.gameObject.SetActive( !setToRes );
            _resourcesBlock.gameObject.SetActive( setToRes );
        }

        /// <summary>
        /// Registers the costs checked by OK, Yes and Optional. A repeat call logs a warning and
        /// replaces the earlier set.
        /// </summary>
        public void InitCostCheck( PlayerResources res ) {
            if ( !_inited ) {
                throw new Exception( "Call Init before!" );
            }
            if ( _resForCheck != null ) {
                Tracer.LogWarning( "Try to init cost check multiple times", TagType.NORMAL );
            }
            _commonBlock.gameObject.SetActive( false );
            _resourcesBlock.gameObject.SetActive( true );
            _resForCheck = res;
        }

        /// <summary>
        /// Drops subscribers of the OK, Optional, Yes, No and Text events, then raises
        /// OnDestroyCallback.
        /// </summary>
        protected override void OnDispose() {
            base.OnDispose();
            OnOkCallback = null;
            OnOptionalCallback = null;
            OnYesCallback = null;
            OnNoCallback = null;
            OnTextCallback = null;
            if ( OnDestroyCallback != null ) {
                OnDestroyCallback();
            }
        }

        public void InitOptionalButton( string text, string spriteMapId, Action onAction )
        {
            _resourcesBlock.SetOptionalButton( text, spriteMapId );
            // Uses +=, so each call adds another handler.
            OnOptionalCallback += onAction;
        }

        public void InitAdButton( string text, Action onAction )
        {
 
            _resourcesBlock.SetAdButton( text );
            OnAdCallback += onAction;
        }

        /// <summary>
        /// Counts down in real frames; _onFinish fires once, because after it _timeLeft is 0 and no
        /// longer above epsilon. The text is still refreshed on that last frame, showing zero.
        /// </summary>
        public void Update() {
            if (_timeLeft > Mathf.Epsilon) {
                _timeLeft -= Time.deltaTime;
                if ( _timeLeft <= 0 ) {
                    _timeLeft = 0;
                    if ( _onFinish != null ) {
                        _onFinish();
                    }
                }

                // The cast binds to _timeLeft before the multiplication, so 2.7 s becomes 2 * 1000
                // = 2000 ms and only whole seconds are shown.
                _text = string.Format( _timerText, Converter.MsToFormatedString( (long) _timeLeft * 1000, false, false, false ) );
                _commonBlock.SetMiddleText( _text );
            }
        }

        /// <summary>
        /// Passed by ref so InvokeCallbackOnce can clear the event field itself. When validation
        /// fails the dialog stays open and the callback is kept for a later try.
        /// </summary>
        private void ValidateResourcesAndConfirmCallback( ref Action cb ) {
            if (ValidateResources()) {
                InvokeCallbackOnce(ref cb);
                Close();
            }
        }

        /// <summary>
        /// Clearing after the call makes each event fire at most once, even if the button is
        /// pressed again.
        /// </summary>
        private void InvokeCallbackOnce( ref Action cb ) {
            if ( cb != null ) {
                cb();
                cb = null;
            }
        }

        public void OnOk() {
            _result = DialogResult.OK;
            ValidateResourcesAndConfirmCallback( ref OnOkCallback );
        }

        /// <summary>
        /// Sends the log, then acts exactly like OK.
        /// </summary>
        public void OnSendLog() {
            SendLog();
            OnOk();
        }

        /// <summary>
        /// Leaves _result unchanged.
        /// </summary>
        public void OnOptional() {
            ValidateResourcesAndConfirmCallback( ref OnOptionalCallback );
        }

        public void OnYes()
        {
            _result = DialogResult.OK;
            ValidateResourcesAndConfirmCallback(ref OnYesCallback);
        }

        /// <summary>
        /// No skips the resource check.
        /// </summary>
        public void OnNo()
        {
            _result = DialogResult.Cancel;
            InvokeCallbackOnce(ref OnNoCallback);
            Close();
        }

        public void OnAd()
        {
            InvokeCallbackOnce(ref OnAdCallback);
            Close();
        }

        public void OnClose()
        {
            Close();
        }

        public void OnText() {
            if ( OnTextCallback != null ) {
                OnTextCallback();
            }
        }

        /// <summary>
        /// Zeroing _timeLeft stops the countdown, so _onFinish cannot fire after closing.
        /// OnCloseCallback also fires after every confirming handler, because they all end here.
        /// </summary>
        public override void Close() {
            _timeLeft = 0;
            InvokeCallbackOnce( ref OnCloseCallback );
            base.Close();
        }

        /// <summary>
        /// Example: a cost of 100 with 70 held gives a diff of -30, which is recorded as a deficit,
        /// opens the shop prompt and returns false. Only the deficit count is used.
        /// </summary>
        private bool ValidateResources() {
            if (_resForCheck == null) {
                return true;
            }

            List<KeyValuePair<string, int>> deficit = new List<KeyValuePair<string, int>>();
            foreach ( var res in _resForCheck ) {
                int resValue = _dataCenter.PlayerModel.GetResource( res.Key );
                int diff = resValue - res.Value;
                if ( diff < 0 ) {
                    deficit.Add( new KeyValuePair<string, int>( res.Key, diff ) );
                }
            }

            if ( deficit.Count > 0 ) {
                // If no dialog is returned no prompt appears, but the result is still false.
                var dialog = _guiManager.ShowDialog<SimpleDialog>( shouldShowAlert: true );
                if ( dialog != null ) {
                    if ( OnNotEnougthRealCallback != null ) {
                        OnNotEnougthRealCallback();
                    }
                    dialog.InitOkDialog( "not_enougth_real_dialog_label", "not_enougth_real_dialog_question",
                        "enter_shop_button" );
                    // OK in the prompt opens the market through OnEnterShop; closing the prompt
                    // closes this dialog too.
                    dialog.OnOkCallback += OnEnterShop;
                    dialog.OnCloseCallback += OnClose;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes this dialog first, then opens the premium market screen, then fires OnShopEntered
        /// once.
        /// </summary>
        private void OnEnterShop() {
            Close();
            _guiManager.TryGetOrCreate<ScreenPlayerMarket>( DisplayMode.Screen ).Init( MarketType.Premium, DefTools.GetPurchasableInAppDefId( _logic, ViewModel.ModelUse<IScientificRevenueService>() ) );

            InvokeCallbackOnce( ref OnShopEntered );
        }

        private void SetType( SimpleDialogType type ) {
            _type = type;
        }
    }
}
