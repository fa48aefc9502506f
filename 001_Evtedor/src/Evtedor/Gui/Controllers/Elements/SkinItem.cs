/*
 * A card for one base skin, showing its name, icon, unlock progress, perk bonus and action
 * buttons. Init stores the dependencies and subscribes to two player-data events, each of which
 * reruns UpdateData. UpdateData rebuilds all view state from the skin def and player data, and
 * OnDestroy unsubscribes. The buttons open yes/no dialogs that issue skin commands and refresh or
 * navigate when the command completes.
 */
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using lanvetor.evtedor.defData;
using System.Linq;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class SkinItem : MonoBehaviour
    {
        [SerializeField] private Text _nameText;
        [SerializeField] private GameObject _backImage;
        [SerializeField] public Image _skinIcon;
        [SerializeField] protected Text _requirementsText;
        [SerializeField] protected Text _bonusText;

        [SerializeField] private GameObject _progressBlock;
        [SerializeField] private ProgresBase _progressBar;
        [SerializeField] private GameObject _lockedBonus;
        [SerializeField] protected Text _skinIsActiveText;
        [SerializeField] protected Text _bonusIsActiveText;

        [SerializeField] private Button _previewButton;
        [SerializeField] private Button _applySkinButton;
        [SerializeField] private Button _applyBonusButton;

        private string _baseSkinId;

        protected ISharedLogic _logic;
        protected IGuiManager _guiManager;
        protected IDataCenter _dataCenter;

        /// <summary>
        /// Looked up by id on every access, so it is usable only after Init has set _baseSkinId and
        /// _logic.
        /// </summary>
        private BaseSkinDef _def => _logic.Defs.baseSkins[_baseSkinId];

        public void Init(string skinId, ISharedLogic sharedLogic, IGuiManager guiManager, IDataCenter dataCenter)
        {
            _baseSkinId = skinId;
            _logic = sharedLogic;
            _guiManager = guiManager;
            _dataCenter = dataCenter;

            _logic.Data.self.baseSkin.activeSkinBonusChanged += ActiveSkinBonusChanged;
            _logic.Data.self.baseSkin.skinsProgress.ItemChanged +=  ItemChanged;
            UpdateData();
        }

        private void ActiveSkinBonusChanged(string skin)
        {
            UpdateData();
        }

        private void ItemChanged(string key, int? value)
        {
            UpdateData();
        }

        public void UpdateData()
        {
            _nameText.text = _def.name.TryGet();
            _skinIcon.sprite = ResourceStorage.Instance.Get<Sprite>(_def.icon).Asset;
            bool skinAvailable = _logic.Queries.CheckBaseSkinAvailable(_baseSkinId);
            bool isCurrentSkin = _logic.Data.self.primaryLocation == _def.locationId;
            // && binds tighter than ||: the bonus counts as active when this skin's id is the
            // active bonus, or when no bonus is set and this skin has no perk.
            bool isActiveBonus = _logic.Data.self.baseSkin.activeSkinBonus == _baseSkinId || _logic.Data.self.baseSkin.activeSkinBonus == null && _def.perk == null;

            _skinIsActiveText.gameObject.SetActive(isCurrentSkin && skinAvailable);
            _bonusIsActiveText.gameObject.SetActive(isActiveBonus && skinAvailable && _def.perk != null);

            _progressBlock.SetActive(!skinAvailable);

            if (_def.conditionDesc != null)
            {
                // Read through .Value, so any skin with a condition description must define a
                // count.
                int count = _def.count.Value;
                var countLeft = _logic.Data.self.baseSkin.skinsProgress[_baseSkinId];

                if (!skinAvailable)
                {
                    // The third argument is count when countLeft equals count, otherwise their
                    // difference: count 10, countLeft 3 passes (3, 10, 7); countLeft 10 passes
                    // (10, 10, 10).
                    _requirementsText.text = Elravan.Locale.Locale.TryGet(_def.conditionDesc, countLeft, count, count == countLeft ? count : count - countLeft);
                }
                else
                {
                    _requirementsText.text = Elravan.Locale.Locale.TryGet("available");
                }
                
                if (!skinAvailable)
                {
                    // The bar is only updated while locked; the block holding it is hidden once
                    // the skin is available.
                    _progressBar.SetCapacity(count);
                    _progressBar.SetValue(countLeft, true);
                }
            }
            else
            {
                _requirementsText.text = "default".TryGet();
            }

            _lockedBonus.gameObject.SetActive(_def.perk != null && !skinAvailable);
            if (_def.perk != null)
            {
                var firstEffect = _def.perk.effects.FirstOrDefault();

                // Right-to-left locales put the percentage first. An effect value of 0.15 is shown
                // as 15 percent.
                _bonusText.text = string.Format(Locale.Current != null && Locale.Current.RTL ? "{1}% + {0}" : "{0} + {1} %", _def.perk.desc.TryGet(), firstEffect.Value.value * 100);
            }
            else
            {
                _bonusText.text = "no_bonus".TryGet();
            }

            _previewButton.gameObject.SetActive(!isCurrentSkin);
            _applySkinButton.gameObject.SetActive(skinAvailable && !isCurrentSkin);
            // Applying a bonus needs an unlocked skin with a perk that isn't already the active
            // bonus.
            _applyBonusButton.gameObject.SetActive(skinAvailable && _def.perk != null && !isActiveBonus);

            // The highlight is only turned on here; nothing in this class turns it off.
            if (_logic.Data.self.baseSkin.newAvailableSkins != null && _logic.Data.self.baseSkin.newAvailableSkins.Contains(_baseSkinId))
            {
                _backImage.gameObject.SetActive(true);
            }
        }

        public void OnPreviewClicked()
        {
            // Starts the preview first, then closes every dialog, this card's own dialog included.
            GameStateManager.BaseSkinPreview(_baseSkinId);
            _guiManager.CloseAllDialogs();
        }

        public void OnApplySkinClicked()
        {
            var dialog = _guiManager.ShowDialog<SimpleDialog>();        
            dialog.InitYesNoDialog("change_skin_title", "change_skin_question".TryGet(_def.name.TryGet()));
            dialog.OnYesCallback += () =>
            {
                // Dialogs close right after the command is issued. Only when the command completes
                // does the game return home and reopen the achievements dialog on the Skins tab.
                _logic.Commands.SetActiveBaseSkin(_baseSkinId, () =>
                {
                    GameStateManager.ReturnHome(() =>
                    {
                        _guiManager.TryGetOrCreate<AchievementsDialog>( DisplayMode.DialogAddFront, true).Init(AchievementsDialog.DialogTab.Skins);
                    });
                });
                _guiManager.CloseAllDialogs();
            };
        }

        public void OnApplyBonusClicked()
        {
            var firstEffect = _def.perk.effects.FirstOrDefault();
            string textBonus = _def.perk.desc.TryGet() + " + " + firstEffect.Value.value * 100 + " %";

            var dialog = _guiManager.ShowDialog<SimpleDialog>();
            dialog.InitYesNoDialog("change_skin_bonus_title", "change_skin_bonus_question".TryGet(textBonus));

            dialog.OnYesCallback += () =>
            {
                _logic.Commands.SetActiveSkinBonus(_baseSkinId, () =>
                {
                    // Unity's overloaded null check skips the refresh if this card was destroyed
                    // while the command ran.
                    if (this != null)
                    {
                        UpdateData();
                    }
                });
            };
        }

        private void OnDestroy()
        {
            // Detaches the handlers so events raised after destruction don't reach this card; this
            // relies on Init having set _logic.
            _logic.Data.self.baseSkin.activeSkinBonusChanged -= ActiveSkinBonusChanged;
            _logic.Data.self.baseSkin.skinsProgress.ItemChanged -= ItemChanged;
        }
    }
}
