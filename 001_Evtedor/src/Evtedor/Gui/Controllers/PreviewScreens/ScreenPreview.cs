/*
 * Serves as the base for preview screens, binding view-model values onto serialized UI elements
 * and redrawing the matching part whenever one changes. The bound values are the units title,
 * attack price, rewards, units, enemy info and init state. The attack button forwards to the view
 * model, and the Android back key is routed to the home button. Enemy info switches the main
 * screen into preview mode, and disposal switches it back if this view is enabled, which the init
 * flag turns on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Elravan.Gui;
using Evtedor.GlobalMap;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    public interface IScreenPreview : Common.IGuiView
    {
    }

    public abstract class ScreenPreview<T> : GuiView<T>, IScreenPreview where T : ScreenPreviewViewModel
    {
        [SerializeField] protected LocalScreenBackButton _homeButton;
        [SerializeField] protected Button _attackButton;
        [SerializeField] private Text _attackPriceLabel;
        [SerializeField] protected Text _unitsHeader;
        [SerializeField] protected RectTransform _unitsContainer;
        [SerializeField] protected GameObject _unitItemPrefab;
        [SerializeField] protected GameObject _rewardsContainer;
        [SerializeField] protected GameObject _rewardItemsContainer;

        /// <summary>
        /// This tracks the unit elements this view created, so a redraw removes only those children
        /// from the container.
        /// </summary>
        private List<GameObject> _units = new List<GameObject>();

        string UnitsTitle { get { return ViewModel.UnitsTitle; } set { _unitsHeader.text = value; } }

        int AttackPriceText
        {
            get { return ViewModel.AttackPrice; }
            set { _attackPriceLabel.text = Formatter.SplitNumber(value); }
        }

        List<RewardAppearanceViewModel> Rewards
        {
            get { return ViewModel.Rewards; }
            set { DrawRewards(value); }
        }

        List<SquadElementParams> Units
        {
            get { return ViewModel.Units; }
            set { DrawUnits(value); }
        }

        /// <summary>
        /// Only a true value enables the component, and false leaves it unchanged.
        /// </summary>
        bool IsInited { get { return ViewModel.IsInited; } set { if (!value) return;enabled = true; } }

        EnemyScoutParams EnemyParams
        {
            get { return ViewModel.EnemyParams; }
            // If the main screen is open, it receives the enemy name, level and rating and enters
            // preview mode.
            set { GuiManager.TryGet<ScreenMain>(screen => screen.SetPreviewMode(true, value.Name, value.Level, value.Rating)); }
        }

        Color _countColor = new Color(255f / 255f, 209f / 255f, 128f / 255f);

        /// <summary>
        /// The attack button attacks through the view model; subclasses add their own listeners beside it.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            _attackButton.onClick.AddListener(ViewModel.TryAttack);
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();
            Bind(() => UnitsTitle, vm => vm.UnitsTitle);
            Bind(() => AttackPriceText, vm => vm.AttackPrice);
            Bind(()=> Rewards, vm=> vm.Rewards);
            Bind(() => Units, vm => vm.Units);
            Bind(() => EnemyParams, vm => vm.EnemyParams);
            Bind(() => IsInited, vm => vm.IsInited);
        }

        private void DrawRewards(List<RewardAppearanceViewModel> vms)
        {
            var gui = Use<Evtedor.Services.ViewServices.IGuiManager>();
            _rewardsContainer.gameObject.SetActive(vms.Any());//hide if all items are hidden
            // Each reward gets its own row component under the items container, with the
            // background hidden and the count tinted with _countColor.
            vms.ForEach(
                vm =>
                {
                    var view = gui.ShowComponent<RewardElementView>(_rewardItemsContainer.transform, vm,
                        RewardAppearanceType.Row);
                    view.BackgroundVisible = false;
                    view.CountColor = _countColor;
                });
        }

        protected virtual void DrawUnits(List<SquadElementParams> parameters)
        {
            // Nothing is drawn while the container is inactive, and the previous elements stay in
            // place.
            if(!_unitsContainer.gameObject.activeSelf)
                return;
            _unitsContainer.RemoveAllChildren(s => _units.Contains(s));
            _units.Clear();
            // Elements are laid out left to right with a 3-unit gap, and the trailing gap is
            // counted. For example, two 100x40 elements sit at x 0 and 103, and the container ends
            // up 206 wide and 40 tall.
            var marginX = 3f;
            var totalWidth = 0f;
            var totalHeight = 0f;
            parameters.ForEach(p =>
            {
                var squadElement = _unitItemPrefab.InstantiateInParent<PreviewSquadElement>(_unitsContainer, false);
                _units.Add(squadElement.gameObject);
                squadElement.transform.localPosition = new Vector3(totalWidth, 0);
                var rect = squadElement.transform as RectTransform;
                totalWidth += rect.sizeDelta.x + marginX;
                totalHeight = Mathf.Max(totalHeight, rect.sizeDelta.y);
                squadElement.Init(p.HeroIcon, p.UnitsIcon, p.Count, p.IsHeroDead);
            });
            _unitsHeader.gameObject.SetActive(parameters.Any());//hide if all items are hidden
            _unitsContainer.sizeDelta = new Vector2(totalWidth, totalHeight);
        }

        protected override void OnDispose()
        {
            // Preview mode on the main screen is turned off only when this view is enabled, and
            // this happens before the base dispose runs.
            if (enabled)
                GuiManager.TryGet<ScreenMain>(screen => screen.SetPreviewMode(false, null, 0));
            base.OnDispose();
        }

        public override bool OnAndroidBackButton()
        {
            // The back key does what the home button does and always returns true.
            _homeButton.OnClick();
            return true;
        }
    }
}
