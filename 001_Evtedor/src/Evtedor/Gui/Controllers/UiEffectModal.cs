/*
 * Modal shown over a UI effect, with optional text, hero name, hero parts label, share buttons and
 * a reward drum. Init stores the click and close callbacks and resets the labels. InitDrum fills a
 * strip of 15 items with the real result in a fixed slot and sets a flag; the next OnRenderObject
 * computes the offset that centres the chosen child and starts AnimateDrum, which eases the strip,
 * selects the child, fades and hides the drum. Close forwards to the close callback, and disposal
 * raises Disposed once.
 */
namespace Evtedor.Gui.Controllers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Elravan.Evtedor.Resources;
    using Elravan.SharedLogic;
    using Elements;
    using Evtedor.SharedLogic;
    using lanvetor.evtedor.defData;
    using lanvetor.evtedor.gameData;
    using UnityEngine;
    using UnityEngine.UI;
    using Debug = Elravan.Log.Tracer;
    using TagType = Elravan.Log.TagType;
    using Random = System.Random;

    [Resource("Gui/UiEffectModal")]
    public class UiEffectModal : GuiController
    {
        [SerializeField] private Text _text;
        [SerializeField] private Text _heroName;
        [SerializeField] private Text _heroPartsLabel;
        [SerializeField] private GameObject _heroNameContainer;
        [SerializeField] private GameObject _shareButtons;

        [SerializeField] private GameObject _drum;
        [SerializeField] private GameObject _drumItemPrefab;
        [SerializeField] private GameObject _drumItemsContainer;
        [SerializeField] private ScrollRect _drumItemsScroll;
        [SerializeField] private CanvasGroup _drumCanvasGroup;
        private Action _onClick;
        private Action _onClose;
        /// <summary>
        /// The strip is filled to exactly this many items, and the opened result goes into slot
        /// _targetElementIndex.
        /// </summary>
        private const int _targetElementsCount = 15;
        private const int _targetElementIndex = 12;
        /// <summary>
        /// Scroll duration in seconds, exposed publicly; a 0.2 s pause and the
        /// _drumAnimationFadeTime fade follow it.
        /// </summary>
        public const float DrumAnimationTime = 3f;
        private const float _drumAnimationFadeTime = 0.3f;
        /// <summary>
        /// Set by InitDrum and cleared by OnRenderObject, so the scroll is measured and started
        /// once, on the next render call.
        /// </summary>
        private bool _animateDrum;

        private IEnumerator _drumAnimation;

        public event Action Disposed;

        public void Init(
            Action onClick,
            Action onClose)
        {
            _onClick = onClick;
            _onClose = onClose;

            // The setters hide empty labels; with FacebookButton.ForceDisable SetText does
            // nothing, so the text object is hidden directly.
            SetText(null);
            SetHeroName(null);
            ShowShareButtons(false);
            if (FacebookButton.ForceDisable)
                _text.gameObject.SetActive(false);

            _drum.SetActive(false);
            DeviceSafeAreaProvider.ResizeRectBySafeArea(
                GetComponent<RectTransform>());
        }

        /// <summary>
        /// _logic and _dataCenter are inherited. With no rewards for the chest, the drum stays
        /// active but empty and no animation starts.
        /// </summary>
        public void InitDrum(string chestDefId, OpenChestResult[] result)
        {
            _drum.SetActive(true);
            var rewards = _logic.Queries.GetAllChestRewards(chestDefId);

            if (rewards.Length == 0)
                return;

            var rnd = new Random();
            // Sorting on random keys shuffles the filler order for each call.
            rewards = rewards.OrderBy(x => rnd.Next()).ToArray();

            // Repeats the shuffled rewards until there are at least 15, then trims to 15. Example:
            // 4 rewards give 16 items; RemoveRange(14, 1) drops one, leaving 15.
            var adjust = new List<ChestReward>();
            while (adjust.Count < _targetElementsCount)
                adjust.AddRange(rewards);
            if (adjust.Count > _targetElementsCount)
                adjust.RemoveRange(14, adjust.Count - _targetElementsCount);

            var i = 0;
            foreach (var val in adjust)
            {
                var item = _drumItemPrefab.InstantiateInParent<BoostHeroDialogSacrificeElement>(
                    _drumItemsContainer.transform);

                // Only slot 12 shows the first opened result; every other slot shows a filler
                // reward.
                if (i != _targetElementIndex)
                    item.InitDrumElement(val, _logic, _dataCenter);
                else
                    item.InitDrumElement(result[0], _logic, _dataCenter);
                ++i;
            }

            _animateDrum = true;
        }

        void OnRenderObject()
        {
            if (_animateDrum)
            {
                var hCont = _drumItemsContainer.RectTransform();
                var hScroll = _drumItemsScroll.RectTransform();

                if (_targetElementIndex >= _drumItemsContainer.transform.childCount)
                {
                    Debug.LogError("no such index: " + _targetElementIndex,
                        TagType.GUI);
                    return;
                }

                // The child at _targetElementIndex + 1 is the one centred here and selected later
                // by SetSelectedElement.
                var childHeroItemRect =
                    _drumItemsContainer.transform.GetChild(_targetElementIndex + 1).transform as RectTransform;

                var pos = childHeroItemRect.anchoredPosition.x + childHeroItemRect.sizeDelta.x / 2f;

                // Offset that brings the child's x plus half its width to the middle of the
                // viewport. Example: pos 1300 with a 600-wide viewport gives dest -1000.
                var dest = -(pos - (hScroll.rect.width / 2));

                _drumAnimation = AnimateDrum(hCont.anchoredPosition,
                    new Vector2(dest, hCont.anchoredPosition.y), DrumAnimationTime, _drumAnimationFadeTime);

                StartCoroutine(_drumAnimation);
                _animateDrum = false;
            }
        }

        /// <summary>
        /// Eases with sin(progress·π/2), fast at first and slow at the end (progress 0.5 gives
        /// about 0.71 of the way), driven by unscaled time so a time scale of zero does not freeze
        /// it.
        /// </summary>
        private IEnumerator AnimateDrum(Vector2 from, Vector2 to, float time, float fadeTime)
        {
            var scrollContainer = _drumItemsContainer.transform as RectTransform;
            var timePass = 0f;
            var progress = 0f;
            while (progress <= 1f)
            {
                progress = timePass / time;
                scrollContainer.anchoredPosition = Vector2.Lerp(from, to, Mathf.Sin(progress * Mathf.PI * 0.5f));
                yield return null;
                timePass += Time.unscaledDeltaTime;
            }

            SetSelectedElement();

            yield return new WaitForSeconds(0.2f);

            timePass = 0f;
            progress = 0f;
            while (progress <= 1f)
            {
                progress = timePass / fadeTime;
                _drumCanvasGroup.alpha = Mathf.Lerp(1f, 0f, progress);
                yield return null;
                timePass += Time.unscaledDeltaTime;
            }

            HideDrum();
        }

        private void SetSelectedElement()
        {
            var item = _drumItemsContainer.transform.GetChild(_targetElementIndex + 1);
            var comp = item.GetComponent<BoostHeroDialogSacrificeElement>();
            comp.OnSelectClick();
        }

        /// <summary>
        /// Acts only if an animation was started; a second call does nothing.
        /// </summary>
        public void HideDrum()
        {
            if (_drumAnimation != null)
            {
                StopCoroutine(_drumAnimation);
                _drumAnimation = null;
                _drum.SetActive(false);
            }
        }

        public void SetText(string text)
        {
            if (FacebookButton.ForceDisable) return;
            SetLabel(_text, text);
        }

        public void ShowShareButtons(bool show)
        {
            _shareButtons.SetActive(show);
        }

        public void SetHeroPartsLabel(string s)
        {
            SetLabel(_heroPartsLabel, s);
        }

        public void SetHeroName(string name)
        {
            // The name is shown in upper case, and its container only for a non-empty name.
            var nameStr = name == null ? string.Empty : name.ToUpper();
            SetLabel(_heroName, nameStr);
            _heroNameContainer.SetActive(!string.IsNullOrEmpty(name));
        }

        /// <summary>
        /// Null or empty text hides the label rather than leaving it blank; a missing label just
        /// logs a warning with the stack trace.
        /// </summary>
        private void SetLabel(Text label, string text)
        {
            if (label == null)
            {
                Debug.LogWarning("UiEffectModal label is null! at " + Environment.StackTrace,
                    TagType.GUI);
                return;
            }

            if (string.IsNullOrEmpty(text))
            {
                label.gameObject.SetActive(false);
            }
            else
            {
                label.gameObject.SetActive(true);
                label.text = text;
            }
        }

        public void OnClick()
        {
            if (_onClick != null)
            {
                _onClick();
            }
        }

        public override void Close()
        {
            if (_onClose != null)
            {
                _onClose();
            }
        }

        /// <summary>
        /// Subscribers are notified once and then dropped, so the event holds no references after
        /// disposal.
        /// </summary>
        protected override void OnDispose()
        {
            if (Disposed != null)
            {
                Disposed();
            }
            Disposed = null;
            base.OnDispose();
        }
    }
}
