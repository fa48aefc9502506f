/*
 * Shows a help tooltip holding either localized text or an instantiated prefab, points one of four
 * tail graphics at its target, and keeps it inside the top canvas. A caller runs InitWithText or
 * InitWithPrefab, which store the placement and container, and Start then sets up fading and a
 * handler for pointer presses outside the tooltip. On the first OnRenderObject the tooltip is
 * shifted back inside the canvas and the horizontal safe area, the tail is moved to make up for
 * the shift, and PositionCorrected is raised. Close, or a press outside, fades the alpha out in
 * Update and destroys the object at the end of a frame, unless CloseForbidden is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Evtedor.Gui.Controllers.Elements.Tooltips;
using Evtedor.Views.Behaviours;
using AnimationState = Evtedor.Gui.Controllers.Elements.Tooltips.AnimationState;

namespace Evtedor.Gui.Controllers
{
    public class HelpTooltip : MonoBehaviour
    {
        [SerializeField] private GameObject _tailTop;
        [SerializeField] private GameObject _tailBottom;
        [SerializeField] private GameObject _tailLeft;
        [SerializeField] private GameObject _tailRight;
        [SerializeField] private Text _text;
        [SerializeField] private VerticalLayoutGroup _verticalLayoutGroup;
        [SerializeField] private CanvasGroup _canvasGroup;
        
        /// <summary>
        /// Added in Start rather than set in the inspector, so outside presses are only detected
        /// from Start on.
        /// </summary>
        TouchOutsideHandler _touchOutsideHandler;
        /// <summary>
        /// Guards CorrectPosition so that it runs on the first OnRenderObject only.
        /// </summary>
        private bool _positionCorrected = false;

        private ButtonHelpTooltip.Place _place;
        /// <summary>
        /// The one tail left active by UpdatePlace; CorrectPosition moves it and uses its size as
        /// the gap to the target.
        /// </summary>
        private GameObject _tailCurrent;

        public event Action PositionCorrected;
        public event Action OnOutsideClick;

        /// <summary>
        /// When true, Close returns at once, which also keeps a press outside from closing the
        /// tooltip.
        /// </summary>
        public bool CloseForbidden { get; set; }

        public GameObject Tail { get { return _tailCurrent; } }

        [SerializeField]
        private float _fadeSpeed = 10f; // Fade speed

        /// <summary>
        /// Supplies CanvasRect for the bounds checks in CorrectPosition, so an Init method must set
        /// it before the first OnRenderObject.
        /// </summary>
        private Canvases.TopCanvas _container;

        GameObject _prefabObject;

        /// <summary>
        /// Read by Update every frame to decide whether the CanvasGroup alpha rises, falls or
        /// stays.
        /// </summary>
        AnimationState _fading;
		

		private void Init(ButtonHelpTooltip.Place place, Canvases.TopCanvas container)
		{
			_container = container;
			UpdatePlace(place);
		}

        /// <summary>
        /// The tail sits on the side facing the target, opposite the placement: a tooltip above its
        /// target (Top or CenterAbove) shows the bottom tail. A placement not listed keeps the
        /// previous tail, and the four SetActive calls then leave at most that one tail visible.
        /// </summary>
        public void UpdatePlace(ButtonHelpTooltip.Place place)
        {
            _place = place;
            switch (_place)
            {
                case ButtonHelpTooltip.Place.Top:
                case ButtonHelpTooltip.Place.CenterAbove:
                    _tailCurrent = _tailBottom;
                    break;
                case ButtonHelpTooltip.Place.Right:
                case ButtonHelpTooltip.Place.CenterRight:
                    _tailCurrent = _tailLeft;
                    break;
                case ButtonHelpTooltip.Place.Left:
                case ButtonHelpTooltip.Place.CenterLeft:
                    _tailCurrent = _tailRight;
                    break;
                case ButtonHelpTooltip.Place.Bottom:
                case ButtonHelpTooltip.Place.CenterBelow:
                    _tailCurrent = _tailTop;
                    break;
            }
			
			_tailBottom.SetActive(_tailCurrent == _tailBottom);
			_tailLeft.SetActive(_tailCurrent == _tailLeft);
			_tailRight.SetActive(_tailCurrent == _tailRight);
			_tailTop.SetActive(_tailCurrent == _tailTop);
        }

		public void InitWithText(string text, float textWidth, TextAnchor textAnchor, ButtonHelpTooltip.Place place, Canvases.TopCanvas container)
		{
		    _text.alignment = textAnchor;
			// The given string is passed through Locale.TryGet before it is displayed.
			_text.text = Elravan.Locale.Locale.TryGet(text);
			Init(place, container);
			// Only the width is fixed here; the height is given as 0.
			RectTransform rt = gameObject.transform as RectTransform;
			rt.sizeDelta = new Vector2(textWidth, 0);
		}

		public void InitWithPrefab(GameObject prefab, ButtonHelpTooltip.Place place, Canvases.TopCanvas container)
		{
			// The text element is hidden so the prefab instance is the only content.
			_text.gameObject.SetActive(false);
			Init(place, container);

			_prefabObject = prefab.InstantiateInParent(transform);

			// Sizes are read from the prefab asset's RectTransform, and the LayoutElement minimums
			// stop the layout group from shrinking the instance below them.
			RectTransform prefabSize = prefab.transform as RectTransform;
			LayoutElement prefabLayout = _prefabObject.AddComponent<LayoutElement>();
			prefabLayout.minWidth = prefabSize.sizeDelta.x;
			prefabLayout.minHeight = prefabSize.sizeDelta.y;

			RectTransform rt = gameObject.transform as RectTransform;
			// Tooltip width is the prefab width plus the layout group's left and right padding,
			// e.g. 200 + 12 + 12 = 224.
			rt.sizeDelta = new Vector2(prefabSize.sizeDelta.x + _verticalLayoutGroup.padding.left + _verticalLayoutGroup.padding.right, 0);
		}

		void Start()
		{
            // Set up the fade settings
            if (QualitySettings.GetQualityLevel() == 0)
            {
                // Quality level 0 skips the fade-in and leaves the alpha as it is.
                _fading = AnimationState.None;
            }
            else
            {
                // Alpha starts at 0 so Update can raise it toward 1.
                _canvasGroup.alpha = 0f;
                _fading = AnimationState.FadeIn;
            }

			// This object is registered as host of the handler, and OnDestroy removes it again.
			_touchOutsideHandler = gameObject.AddComponent<TouchOutsideHandler>();
            _touchOutsideHandler.OnPointerDown += OnPointerOutside;
			_touchOutsideHandler.AddHost(gameObject);
		}

		void OnDestroy()
		{
			if (_touchOutsideHandler != null)
			{
				_touchOutsideHandler.RemoveHost(gameObject);
				_touchOutsideHandler.OnPointerOutsideClick -= OnPointerOutside;
			}

            _container = null;
		}

        private void Update() 
        {
            // Alpha rises by _fadeSpeed per second: at the default 10 and 60 frames per second
            // each frame adds about 0.17, so the tooltip is fully visible after about 0.1 s.
            if (_fading == AnimationState.FadeIn)
            {
                if (_canvasGroup != null && _canvasGroup.alpha < 1.0f)
                {
                    _canvasGroup.alpha = _canvasGroup.alpha + (_fadeSpeed * Time.deltaTime);
                }
            } 
            else if (_fading == AnimationState.FadeOut)
            {
                if (_canvasGroup != null && _canvasGroup.alpha > 0)
                {
                    _canvasGroup.alpha -= _fadeSpeed * Time.deltaTime;
                }
                else
                {
                    // Once the alpha has reached 0, or there is no CanvasGroup, the object is
                    // destroyed at the end of the frame.
                    StartCoroutine(DestroyAtEndOfFrame());
                }
            }
        }

        public void Close()
        {
            if (CloseForbidden)
                return;

            // At quality level 0 there is no fade-out; destruction is only deferred to the end of
            // the frame.
            if (QualitySettings.GetQualityLevel() == 0)
            {
                _fading = AnimationState.None;
                StartCoroutine(DestroyAtEndOfFrame());
            }
            else
            {
                _fading = AnimationState.FadeOut;
            }
        }

        IEnumerator DestroyAtEndOfFrame()
        {
            // Waiting for the end of the frame lets the current frame finish; the other coroutines
            // are stopped before the object is destroyed.
            yield return new WaitForEndOfFrame();
            StopAllCoroutines();
            Destroy(gameObject);
        }

        /// <summary>
        /// OnOutsideClick listeners are notified before Close, so they run even when CloseForbidden
        /// stops the close.
        /// </summary>
        private void OnPointerOutside(GameObject a)
        {
            if (OnOutsideClick != null)
                OnOutsideClick();

            Close();
        }

        /// <summary>
        /// The correction waits for the first render callback, after an Init method has set the
        /// size, and runs only once.
        /// </summary>
        private void OnRenderObject()
        {
            if (!_positionCorrected)
            {
                CorrectPosition();
                _positionCorrected = true;
            }
        }

        private void CorrectPosition()
        {
            RectTransform rectTransform = transform as RectTransform;
            
            // The checks treat anchoredPosition as an offset from the container's bottom-left
            // corner and use the pivot to find each edge.
            var containerRect = _container.CanvasRect.size;
            var tooltipSize = rectTransform.sizeDelta;

            var distance = 0f;

            // Bottom edge: e.g. y 30, height 100 and pivot 0.5 give 30 - 50 = -20, so the tooltip
            // moves up 20, and for a side placement the tail moves down 20 so it still points at
            // the same spot.
            distance = rectTransform.anchoredPosition.y - tooltipSize.y * rectTransform.pivot.y;
            if (distance < 0)
            {
                rectTransform.anchoredPosition -= new Vector2(0, distance);
                if (_place == ButtonHelpTooltip.Place.Left || _place == ButtonHelpTooltip.Place.Right || _place == ButtonHelpTooltip.Place.CenterLeft || _place == ButtonHelpTooltip.Place.CenterRight)
                    (_tailCurrent.transform as RectTransform).anchoredPosition += new Vector2(0, distance);
            }

            // Top edge: container height minus the tooltip's top edge; a negative result moves the
            // tooltip down by that much and the tail of a side placement up.
            distance = containerRect.y - (rectTransform.anchoredPosition.y + tooltipSize.y * (1f - rectTransform.pivot.y));
            if (distance < 0)
            {
                rectTransform.anchoredPosition += new Vector2(0, distance);
                if (_place == ButtonHelpTooltip.Place.Left || _place == ButtonHelpTooltip.Place.Right || _place == ButtonHelpTooltip.Place.CenterLeft || _place == ButtonHelpTooltip.Place.CenterRight)
                    (_tailCurrent.transform as RectTransform).anchoredPosition -= new Vector2(0, distance);
            }

            // The horizontal checks also keep clear of the safe-area offsets, x at the left edge
            // and z at the right; the vertical checks do not use them.
            Vector4 safeArea = DeviceSafeAreaProvider.SafeAreaOffsets;

            distance = rectTransform.anchoredPosition.x - tooltipSize.x * rectTransform.pivot.x - safeArea.x;
            if (distance < 0)
            {
                rectTransform.anchoredPosition -= new Vector2(distance, 0);
                // Only tooltips above or below the target move their tail sideways; side
                // placements keep the tail's x.
                if (_place == ButtonHelpTooltip.Place.Top || _place == ButtonHelpTooltip.Place.Bottom || _place == ButtonHelpTooltip.Place.CenterAbove || _place == ButtonHelpTooltip.Place.CenterBelow)
                    (_tailCurrent.transform as RectTransform).anchoredPosition += new Vector2(distance, 0);
            }

            distance = containerRect.x - (rectTransform.anchoredPosition.x + tooltipSize.x * (1f - rectTransform.pivot.x)) - safeArea.z;
            if (distance < 0)
            {
                rectTransform.anchoredPosition += new Vector2(distance, 0);
                if (_place == ButtonHelpTooltip.Place.Top || _place == ButtonHelpTooltip.Place.Bottom || _place == ButtonHelpTooltip.Place.CenterAbove || _place == ButtonHelpTooltip.Place.CenterBelow)
                    (_tailCurrent.transform as RectTransform).anchoredPosition -= new Vector2(distance, 0);
            }

            // The four edge placements are then pushed away from the target by the tail's size
            // along the placement axis so the tail fits in between; the Center variants get no
            // such offset.
            switch(_place)
            {
                case ButtonHelpTooltip.Place.Top:
                    rectTransform.anchoredPosition += new Vector2(0, (_tailCurrent.transform as RectTransform).sizeDelta.y);
                    break;
                case ButtonHelpTooltip.Place.Right:
                    rectTransform.anchoredPosition += new Vector2((_tailCurrent.transform as RectTransform).sizeDelta.x, 0);
                    break;
                case ButtonHelpTooltip.Place.Left:
                    rectTransform.anchoredPosition -= new Vector2((_tailCurrent.transform as RectTransform).sizeDelta.x, 0);
                    break;
                case ButtonHelpTooltip.Place.Bottom:
                    rectTransform.anchoredPosition -= new Vector2(0, (_tailCurrent.transform as RectTransform).sizeDelta.y);
                    break;
            }

            if (PositionCorrected != null)
                PositionCorrected();
		}

		/// <summary>
		/// Looks up a component on the prefab instance, so it only has a target after
		/// InitWithPrefab.
		/// </summary>
		public T GetTooltipBehaviour<T>() where T : MonoBehaviour
		{
			return _prefabObject.GetComponent<T>();
		}
    }
}
