/*
 * Shows one car marker on the headhunting competition track, with its points label and a scroll
 * button that jumps the view to that car. Points arrive through a binding to
 * HeadhuntingCarViewModel. Each move callback from the base view makes the marker visible, pins
 * the button inside the visible strip and toggles the left or right arrow. The focus check runs
 * after the clamp, so it can switch off a button that the clamp has just enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    [RequireComponent(typeof(CanvasGroup))]
    public class HeadhuntingCarView : HeadhuntingMovableView<HeadhuntingCarViewModel>
    {
        [SerializeField] private Text _pointsText = null;
        [SerializeField] private Button _scrollButton = null;
        [SerializeField] private RectTransform _buttonImage = null;
        [SerializeField] private Image _leftArrow = null;
        [SerializeField] private Image _rightArrow = null;

        private CanvasGroup _canvasGroup;

        /// <summary>
        /// Write-only binding target: the binding sets it, and the getter throws.
        /// </summary>
        private int Points
        {
            get { throw new NotSupportedException(); }
            set { _pointsText.text = value.ToString(); }
        }

        private void Awake()
        {
            _canvasGroup = GetComponent<CanvasGroup>();
            // The marker stays hidden until the first OnMove, which sets alpha to 1.
            _canvasGroup.alpha = 0;
        }

        public override void OnCreate()
        {
            base.OnCreate();

            _scrollButton.onClick.AddListener(OnScrollClicked);
        }

        private void OnScrollClicked()
        {
            ViewModel.ScrollToCar();
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();
            Bind(() => Points, vm => vm.Points);
        }

        protected override void OnMove()
        {
            base.OnMove();
            _canvasGroup.alpha = 1;
            ClampButtonInBorders();

            if (ViewModel.IsFocused)
                DisableScrollButton();
        }

        private void DisableScrollButton()
        {
            _scrollButton.interactable = false;
            _leftArrow.enabled = false;
            _rightArrow.enabled = false;
        }

        private void ClampButtonInBorders()
        {
            // Horizontal anchor for the button, placed a little right of the moving object's
            // centre because the width is divided by 1.9 rather than 2.
            var carX = _movingObject.offsetMin.x + _movingObject.sizeDelta.x / 1.9f;
            var buttonSizeX = _buttonImage.sizeDelta.x;
            var buttonSizeOffset = _buttonImage.sizeDelta.x / 2;

            var minButtonPos = carX - buttonSizeOffset;
            var maxButtonPos = carX + buttonSizeOffset;

            const float outOfBordersOffset = 1.25f;
            const float overlapButtonImageOffset = 0.2f;

            // The allowed range runs from 1.25 button widths in from the left to 0.2 button widths
            // short of PixelPerScreen. For example, width 100 and carX 50 give [0, 100], which
            // starts below the minimum of 125, so the button is pinned to [125, 225] with the left
            // arrow on.
            var minAvailableCoord = _buttonImage.sizeDelta.x * outOfBordersOffset;
            var maxAvailableCoord = PixelPerScreen - _buttonImage.sizeDelta.x * overlapButtonImageOffset;

            if (minAvailableCoord > minButtonPos)
            {
                minButtonPos = minAvailableCoord;
                maxButtonPos = minAvailableCoord + buttonSizeX;
                _leftArrow.enabled = true;
                _rightArrow.enabled = false;
                _scrollButton.interactable = true;
            }
            else if (maxAvailableCoord < maxButtonPos)
            {
                maxButtonPos = maxAvailableCoord;
                minButtonPos = maxAvailableCoord - buttonSizeX;
                _rightArrow.enabled = true;
                _leftArrow.enabled = false;
                _scrollButton.interactable = true;
            }
            else
            {
                // The button fits inside the range, so no scrolling is offered.
                DisableScrollButton();
            }

            _buttonImage.offsetMin = new Vector2(minButtonPos, _buttonImage.offsetMin.y);
            _buttonImage.offsetMax = new Vector2(maxButtonPos, _buttonImage.offsetMax.y);
        }
    }
}
