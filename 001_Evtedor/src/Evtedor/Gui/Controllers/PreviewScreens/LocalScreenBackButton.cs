/*
 * Drives a back button whose sprite, label and action come from a settings prefab, chosen by
 * BackButtonType. GetFromGameState picks the type from the current game state. Init lazily creates
 * the settings object under the button and fetches the setting for the type along with the
 * optional callback. It applies the setting's sprite and localized label, then rebinds onClick so
 * that a press runs that setting's navigation through GameStateManager.
 */
using System;
using System.Linq;
using Evtedor.Tutorial;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    public class LocalScreenBackButton : SpecialButton
    {
        private const string _settingsPrefabName = "Gui/BackButtonSettings";

        private LocalScreenBackButtonSettings _settings;

        private Action _clickHandler;

        [SerializeField]
        public Text label;

        public static BackButtonType GetFromGameState()
        {
            // Home is the fallback. The carrier is checked first, then the clan map, then the NPC
            // chain map, and GlobalMap is never returned here.
            var backBtnType = BackButtonType.Home;
            if (GameStateTools.IsOurCarrier(GameStateManager.GameState))
            {
                backBtnType = BackButtonType.Carrier;
            }
            else if (GameStateTools.IsClanGlobalMap(GameStateManager.GameState))
            {
                backBtnType = BackButtonType.ClanWar;
            }
            else if (GameStateTools.IsNpcChainGlobalMap(GameStateManager.GameState))
            {
                backBtnType = BackButtonType.NpcChain;
            }
            return backBtnType;
        }
        
        public void Init(BackButtonType type, Action cb = null)
        {
            if (_settings == null)
            {
                
                // Created once per button and reused by later Init calls.
                _settings = ResourceStorage.Instance.Get<GameObject>(_settingsPrefabName).Asset
                    .InstantiateInParent<LocalScreenBackButtonSettings>(gameObject);
            }
            var settings = _settings.GetSettings(type, cb);
            (targetGraphic as Image).sprite = settings.sprite;
            label.text = Elravan.Locale.Locale.TryGet(settings.localeKey);
            _clickHandler = settings.OnClicked;
            // Replacing the event drops every earlier listener, including any set in the
            // inspector, so one press runs only the current handler.
            onClick = new Button.ButtonClickedEvent();// reset
            onClick.AddListener(OnClick);
        }

        public void OnClick()
        {
            if (_clickHandler != null)
            {
                _clickHandler();
            }
        }


    }

    [Serializable]
    public class LocalScreenBackButtonSetting
    {
        [SerializeField]
        public BackButtonType type;
        [SerializeField]
        public Sprite sprite;
        [SerializeField]
        public string localeKey;
        /// <summary>
        /// Only the Home and Carrier cases pass this callback on.
        /// </summary>
        private Action _cb;

        public void SetCallback(Action cb)
        {
            _cb = cb;
        }
        
        public void OnClicked()
        {
            switch (type)
            {
                case BackButtonType.Home:
                    GameStateManager.ReturnHome(_cb);
                    break;
                case BackButtonType.GlobalMap:
                    GameStateManager.OpenGlobalMap();
                    break;
                case BackButtonType.Carrier:
                    GameStateManager.GoToOurCarrier(_cb);
                    break;
                case BackButtonType.ClanWar:
                    GameStateManager.OpenClanGlobalMap();
                    break;
                case BackButtonType.NpcChain:
                    GameStateManager.OpenNpcChainGlobalMap(string.Empty);
                    break;
                default:
                    // Any BackButtonType without a case here throws on click.
                    throw new NotImplementedException();
            }
        }
    }

    public class LocalScreenBackButtonSettings : MonoBehaviour
    {
        [SerializeField] 
        private LocalScreenBackButtonSetting[] _settings;

        public LocalScreenBackButtonSetting GetSettings(BackButtonType type, Action cb = null)
        {
            // The first setting with a matching type wins.
            var setting = _settings.FirstOrDefault(s => s.type == type);
            if (setting == null)
            {
                throw new Exception("BackButtonSettings not configured properly. Cant find settings for type = " + type);
            }
            // The stored setting object is shared, so each call replaces the callback for that
            // type, and a null cb clears it.
            setting.SetCallback(cb);
            return setting;
        }
    }
}
