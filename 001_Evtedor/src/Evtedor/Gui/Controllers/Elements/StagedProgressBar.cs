/*
 * Shows a value on a bar split into capacity stages. The bar draws progress only within the stage
 * that holds the current value, and it raises OnStageCapacityChanged when the value moves into
 * another stage. Stages come from SetCapacityStages; without them every lookup fails, logs an
 * error and switches on error mode, which stops animation. SetValue either jumps at once or starts
 * an animation that Update advances each frame, by elapsed duration or at constant speed. Each
 * step recomputes progress and redraws either a sliced image by width or a filled image by fill
 * amount, plus the optional text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elravan.Log;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace Evtedor.Gui.Controllers.Elements
{
    public class StagedProgressBar : MonoBehaviour
    {
        public enum AnimationType
        {
            Duration,
            Speed
        }

        [SerializeField] protected float _animationDuration = 1.0f;
        [SerializeField] protected float _animationSpeed = 0.75f;
        [SerializeField] protected Image _progressImage;
        [SerializeField] protected AnimationType _animationType;
        [SerializeField] protected Text _valueText;
        [SerializeField] protected string _textFormat = "{0}";

        protected float _currentValue;
        protected float _currentProgress;
        protected float _startValue;
        protected float _endValue;
        protected float _animationStartTime;
        /// <summary>
        /// Ascending stage boundaries, with one extra boundary past the last given one so that the
        /// top value still falls inside a stage.
        /// </summary>
        protected int[] _capacityStages;
        protected Rect _startRect;
        protected bool _isAnimationInProgress;
        /// <summary>
        /// Starts at 0, so the first stage event fires only when the value first lands outside
        /// stage 0.
        /// </summary>
        protected int _lastStageCapacityIndex;
        /// <summary>
        /// Set when the value lies outside every stage; once set, Update no longer animates, and
        /// nothing here clears it.
        /// </summary>
        protected bool _errorMode;

        public event Action<int, int> OnStageCapacityChanged;

        public void SetValue(int value, bool withAnimation = true)
        {
            if (withAnimation)
            {
                // The animation starts from the value currently shown, even when an earlier
                // animation is only part-way through.
                _startValue = _currentValue;
                _endValue = value;

                _animationStartTime = Time.time;
                _isAnimationInProgress = true;
            }
            else
            {
                _currentValue = value;
                CalculateCurrentProgress();

                // StartCoroutine works only on an active object, so an inactive bar is redrawn at
                // once instead of one frame later.
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine(UpdateProgressBarCoroutine());    
                }
                else
                {
                    UpdateProgressBar();
                }
                _isAnimationInProgress = false;
            }    
        }

        public void SetCapacityStages(int[] capacityStages)
        {
            List<int> expandedCapacityStages = new List<int>(capacityStages);
            // For example stages {0, 10, 25} become {0, 10, 25, 26}, so a value of exactly 25
            // lands in [25, 26) instead of out of range; an empty array throws here.
            expandedCapacityStages.Add(expandedCapacityStages[expandedCapacityStages.Count - 1] + 1);
            _capacityStages = expandedCapacityStages.ToArray();
            
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(UpdateProgressBarCoroutine());
            }
            else
            {
                UpdateProgressBar();    
            }
        }

        public void SetImage(Sprite sprite)
        {
            _progressImage.overrideSprite = sprite;
            if (sprite != null)
            {
                _progressImage.SetNativeSize();
                _currentProgress = 1;
            }
            else
            {
                CalculateCurrentProgress();
            }

            UpdateProgressBar();
            
            // The rect is taken again after SetNativeSize, so sliced widths scale from the new
            // sprite's size.
            _startRect = _progressImage.rectTransform.rect;
        }

        private void Awake()
        {
            if (_progressImage == null)
            {
                return;
            }
            
            _startRect = _progressImage.rectTransform.rect;
        }

        private void OnEnable()
        {
            if (_capacityStages != null && _capacityStages.Length > 0)
            {
              UpdateProgressBar();  
            }
        }

        private void Update()
        {
            if (_isAnimationInProgress && !_errorMode)
            {
                if (_animationType == AnimationType.Speed)
                {
                    int sign;
                    if (_endValue > _startValue)
                    {
                        sign = 1;
                    }
                    else
                    {
                        sign = -1;
                    }

                    // In speed mode progress moves by _animationSpeed stage-fractions per second
                    // and is turned back into a value in the current stage, so wider stages move
                    // faster in value terms; at 0.75 in stage [10, 26) that is 12 units per
                    // second.
                    float progressChange = _currentProgress + sign * (Time.deltaTime * _animationSpeed);

                    int _currentStageBegin;
                    int _currentStageEnd;
                    int _currentStageIndex;
                    GetCurrentRange(out _currentStageBegin, out _currentStageEnd, out _currentStageIndex);

                    _currentValue = progressChange * (_currentStageEnd - _currentStageBegin) + _currentStageBegin;
                    // Passing the target in the direction of travel snaps to it and ends the
                    // animation.
                    if (sign == 1 && _currentValue > _endValue ||
                        sign == -1 && _currentValue < _endValue)
                    {
                        _currentValue = _endValue;
                        _isAnimationInProgress = false;
                    }
                }
                else if (_animationType == AnimationType.Duration)
                {
                    // t runs from 0 to 1 over _animationDuration seconds; Lerp clamps t, so the
                    // last frame lands exactly on the end value.
                    float t = (Time.time - _animationStartTime) / _animationDuration;
                    _currentValue = Mathf.Lerp(_startValue, _endValue, t);

                    if (t >= 1.0f)
                    {
                        _isAnimationInProgress = false;
                    }
                }

                CalculateCurrentProgress();
                UpdateProgressBar();
            }
        }

        /// <summary>
        /// Scans consecutive boundary pairs as half-open ranges [begin, end). When nothing matches,
        /// it logs, sets error mode and leaves begin, end and index at 0.
        /// </summary>
        protected void GetCurrentRange(out int begin, out int end, out int index)
        {
            begin = 0;
            end = 0;
            index = 0;

            if (_capacityStages != null)
            {
                for (int i = 1; i < _capacityStages.Length; ++i)
                {
                    int stageBegin = _capacityStages[i - 1];
                    int stageEnd = _capacityStages[i];

                    if (stageBegin <= _currentValue && _currentValue < stageEnd)
                    {
                        begin = stageBegin;
                        end = stageEnd;
                        index = i - 1;
                        return;
                    }
                }
            }

            Tracer.LogError("progress bar value " + _currentValue + " not in range", Tracer.TagGUI);
            _errorMode = true;
        }

        protected void CalculateCurrentProgress()
        {
            int begin;
            int end;
            int index;

            GetCurrentRange(out begin, out end, out index);

            // Progress is the fraction of the current stage; value 15 in [10, 26) gives 5 / 16 =
            // 0.3125.
            _currentProgress = ((_currentValue - begin) / (end - begin));

            if (index != _lastStageCapacityIndex)
            {
                if (OnStageCapacityChanged != null)
                {
                    // Passes the new stage index and that stage's upper boundary.
                    OnStageCapacityChanged(index, end);
                }
                _lastStageCapacityIndex = index;
            }
        }

        protected void UpdateProgressBar()
        {
            if (_progressImage.type == Image.Type.Sliced)
            {
                SlicedUpdate();
            }
            else
            {
                FilledUpdate();
            }

            ShowText();
        }

        protected IEnumerator UpdateProgressBarCoroutine()
        {
            yield return null;

            UpdateProgressBar();
        }

        private void FilledUpdate()
        {
            _progressImage.fillAmount = _currentProgress;
        }

        private void SlicedUpdate()
        {
            float newWidth = _startRect.width*_currentProgress;
            _progressImage.rectTransform.sizeDelta = new Vector2(newWidth, _startRect.height);
        }

        protected void ShowText()
        {
            int begin;
            int end;
            int index;

            GetCurrentRange(out begin, out end, out index);

            // The text shows the value within the current stage and the stage size; value 15 in
            // [10, 26) fills the format with 5 and 16.
            SetText(string.Format(_textFormat,
                                    Formatter.SplitNumber(Mathf.RoundToInt(_currentValue - begin)),
                                    (end - begin)));
        }

        protected void SetText(string text)
        {
            if (_valueText == null)
            {
                return;
            }

            _valueText.text = text;
        }
    }
}
