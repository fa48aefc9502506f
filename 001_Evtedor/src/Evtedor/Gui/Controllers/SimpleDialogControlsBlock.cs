/*
 * The label and button set used inside SimpleDialog. SetBaseData writes the body text and button
 * labels, shows only the buttons that received a label, and hides the resources container,
 * optional and ad buttons, and the send-log button unless it is requested. Later calls can add the
 * resources layout, deficit consumables, the optional or ad button, or OK button sprites. Buttons
 * are addressed by ButtonType through GetButtonByType, and SetNoButtonAsDelayed keeps one disabled
 * with a seconds countdown before enabling it.
 */
using System.Collections;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers {
    public class SimpleDialogControlsBlock : MonoBehaviour {
        /// <summary>
        /// Maps to four of the buttons; the ad and send-log buttons cannot be addressed this way.
        /// </summary>
        public enum ButtonType {
            Ok,
            Yes,
            No,
            Optional,
        }

        [SerializeField] private Text _label;

        [SerializeField] private Button _okButton;
        [SerializeField] private Button _sendLogButton;
        [SerializeField] private Button _optionalButton;
        [SerializeField] private Text _optionalText;
        [SerializeField] private Button _adButton;
        [SerializeField] private Text _adText;
        [SerializeField] private Image _okButtonIcon;
        [SerializeField] private Image _optionalButtonIcon;
        [SerializeField] private Button _yesButton;
        [SerializeField] private Button _noButton;

        [SerializeField] private ResourcesLayout _resourcesContainer;
        [SerializeField] private ConsumablesLayout _consumablesLayout;
        [SerializeField] private SpritesMap _spritesMap;

        /// <summary>
        /// A button's visibility follows whether its label text was given. Missing button
        /// references are skipped in both the labelling and the activation.
        /// </summary>
        public void SetBaseData( string text, string okText = null, string yesText = null, string noText = null, bool withSendLog = false ) {
            _label.text         = text;

            if ( _okButton != null && !string.IsNullOrEmpty( okText ) ) {
                int result;
                // Numeric OK text such as "1500" is shown through Formatter.SplitNumber; any other
                // text is treated as a locale key.
                if ( int.TryParse( okText, out result ) == true ) {
                    _okButton.GetComponentInChildren<Text>().text = Formatter.SplitNumber( result );
                }
                else {
                    _okButton.GetComponentInChildren<Text>().text = Locale.TryGet( okText );
                }
            }

            if ( _yesButton != null && !string.IsNullOrEmpty( yesText ) ) {
                _yesButton.GetComponentInChildren<Text>().text = Locale.TryGet( yesText );
            }

            if ( _noButton != null && !string.IsNullOrEmpty( noText ) ) {
                _noButton.GetComponentInChildren<Text>().text = Locale.TryGet( noText );
            }

            ActivateComponent( _okButton, !string.IsNullOrEmpty( okText ) );
            ActivateComponent( _resourcesContainer, false );
            ActivateComponent( _yesButton, !string.IsNullOrEmpty( yesText ) );
            ActivateComponent( _noButton, !string.IsNullOrEmpty( noText ) );
            ActivateComponent( _optionalButton, false );
            ActivateComponent( _adButton, false );
            ActivateComponent( _sendLogButton, withSendLog );
        } 

        /// <summary>
        /// With a delay of 3 the button shows the label plus "(3)" and is disabled. After each
        /// second the coroutine restarts on this block with one second less, showing "(2)" and then
        /// "(1)". Once delay-1 reaches 0 the button is enabled and the plain label restored.
        /// </summary>
        public IEnumerator SetNoButtonAsDelayed( ButtonType type, float delay, string noTextKey, string delayFormatPattern ) {
            Button button = GetButtonByType( type );
            button.GetComponentInChildren<Text>().text = Locale.TryGet( noTextKey ) + string.Format( delayFormatPattern, Mathf.RoundToInt( delay ) );
            DisableButton( type );
            yield return new WaitForSeconds( 1 );
            if ( delay - 1 > 0 ) {
                StartCoroutine( SetNoButtonAsDelayed( type, delay- 1, noTextKey, delayFormatPattern ) );
            }
            else {
                DisableButton( type, true );
                button.GetComponentInChildren<Text>().text = Locale.TryGet( noTextKey );
            }
        }

        private Button GetButtonByType(ButtonType type) {
            switch ( type ) {
                case ButtonType.No:
                    return _noButton;
                case ButtonType.Ok:
                    return _okButton;
                case ButtonType.Optional:
                    return _optionalButton;
                case ButtonType.Yes:
                    return _yesButton;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Stops countdown steps running on this block when it is destroyed.
        /// </summary>
        private void OnDestroy() {
            StopAllCoroutines();
        }

        /// <summary>
        /// With enable false (the default) the button is desaturated and made non-interactive; true
        /// reverses both.
        /// </summary>
        public void DisableButton( ButtonType type, bool enable = false ) {
            Button button = GetButtonByType( type );
            if ( button == null ) {
                return;
            }
            GuiEffect.DesaturateEnable( !enable, button.gameObject, this, true );
            button.interactable = enable;
        }

        public void ShowButton( ButtonType type, bool active = true ) {
            Button button = GetButtonByType( type );
            if ( button == null ) {
                return;
            }
            button.gameObject.SetActive( active );
        }

        /// <summary>
        /// Without a consumables layout nothing changes, not even the resources container.
        /// </summary>
        public void SetDeficitConsumablesInfo( ISharedLogic logic, Dictionary<string, int> deficitConsumables ) {
            if ( _consumablesLayout == null ) {
                return;
            }
            ActivateComponent( _resourcesContainer, true );
            ActivateComponent( _consumablesLayout, true );
            _consumablesLayout.Init(logic, deficitConsumables);
        }

        /// <summary>
        /// A null resData only logs a warning. With the default "real", the OK button background
        /// uses "real_button" and its icon uses "real".
        /// </summary>
        public void SetResData( PlayerResources resData, string okButtonResource ) {
            if ( resData == null ) {
                Elravan.Log.Tracer.LogWarning( "SetRes Data should not be called with null argument", Elravan.Log.TagType.NORMAL );
                return;
            }

            ActivateComponent( _resourcesContainer, true );
            _resourcesContainer.Init( resData );
            var image = _okButton.GetComponent<Image>();
            image.sprite = _spritesMap.GetSprite( okButtonResource + "_button" );
            _okButtonIcon.sprite = _spritesMap.GetSprite( okButtonResource );
        }

        /// <summary>
        /// The icon and text are optional references and are set only when present.
        /// </summary>
        public void SetOptionalButton(string text, string spriteMapId)
        {
            ActivateComponent( _optionalButton, true );
            if (_optionalButtonIcon != null)
            {
                _optionalButtonIcon.sprite = _spritesMap.GetSprite(spriteMapId);
            }
            if (_optionalText != null)
            {
                _optionalText.text = text;
            }
        }

        public void SetAdButton( string text )
        {
            ActivateComponent(_adButton, true);
            if (_adText != null)
            {
                _adText.text = text;
            }
        }

        public void SetMiddleText( string text ) {
            _label.text = text;
        }

        /// <summary>
        /// Tolerates null references, so optional prefab parts may be absent.
        /// </summary>
        private void ActivateComponent( Component button, bool activate ) {
            if ( button != null ) {
                button.gameObject.SetActive( activate );
            }
        }
    }
}
