/*
 * Draws a level-based progress bar that shows a current value and an added or changed value as two
 * masked segments, plus an optional "value / target" label. Init stores ascending level thresholds
 * and resets the cached values. SetValue finds which level band each value falls in and sizes the
 * masks within that band. SetValueAnimated drives SetValue every frame from a coroutine,
 * interpolating from the last cached values to the targets. OnLevelChanged fires whenever the band
 * of the shown new value changes between calls.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Utils;

namespace Evtedor.Gui.Controllers.Elements
{
    public class BoostHeroDialogProgressBar : MonoBehaviour
    {
        /// <summary>
        /// Mask whose right edge (offsetMax.x) marks the current value; it is hidden when the value
        /// is going down or has crossed into another level.
        /// </summary>
        [SerializeField] private RectTransform _currentValueMask = null;
        [SerializeField] private RectTransform _addedValueMask   = null;
        /// <summary>
        /// Child of the added-value mask, shifted left by the mask's left offset so its graphic
        /// stays aligned with the bar's start while the mask moves.
        /// </summary>
        [SerializeField] private RectTransform _addedValueInner  = null;
        /// <summary>
        /// Its rect width is the full bar length in local units; every segment is that width times
        /// a fraction.
        /// </summary>
        [SerializeField] private RectTransform _sizeRect         = null;
        [SerializeField] private Text          _valueText       = null;
        [SerializeField] private string        _textFormat      = null;

        /// <summary>
        /// Both cached values start at -1; SetValue's early return compares against them, and the
        /// animation coroutine starts from them.
        /// </summary>
        private float _currentValue = -1f;
        private float _newValue     = -1f;
        /// <summary>
        /// Level thresholds, expected in ascending order. SetValue keeps the last index whose
        /// threshold is reached, which is then the highest level reached.
        /// </summary>
        private int[] _levels;

        public Action<int> OnLevelChanged;
        private bool _textLevelDifferense;

        private IEnumerator _animationCoroutine = null;
        
        /// <summary>
        /// Resets the cached values to -1 so the next SetValue always redraws, unless both of its
        /// values are also -1.
        /// </summary>
        public void Init(int[] levels, bool textLevelDifferense = false)
        {
            _currentValue = -1;
            _newValue     = -1;
            _levels = levels;
            _textLevelDifferense = textLevelDifferense;
        }

        /// <summary>
        /// Returns where value sits in [lower, upper] as a fraction. A zero-length band (the top
        /// level, where upper equals lower) counts as full. Example: lower 100, upper 250, value
        /// 180 gives 80 / 150 ≈ 0.53.
        /// </summary>
        private float CalculatePercent(float lower, float upper, float value)
        {
            float barLenght = upper - lower;
            if (barLenght == 0)
                return 1;
            return (value - lower) / barLenght;
        }

        public void SetValue(float currentValue, float newValue, float? totalProgress = null)
        {
            // Skips the redraw and the level event when both values equal the cached ones.
            if (Mathf.Approximately(_currentValue, currentValue) && Mathf.Approximately(_newValue, newValue))
                return;

            // The previous new value is kept only to find the old level, so OnLevelChanged can
            // compare the bands before and after.
            float prevResultValue = _newValue;
            int oldLevel = -1;

            _currentValue = currentValue;
            _newValue = newValue;

            int currentLevel = -1;
            int currentLowerLevelValue = -1;
            int currentUpperLevelValue = -1;

            int newLevel = -1;
            int newLowerLevelValue = -1;
            int newUpperLevelValue = -1;
            
            // For each value, records the highest reached level index and its band: the reached
            // threshold and the next one. At the last index the upper bound equals the lower one.
            // A value below every threshold leaves the index and both bounds at -1.
            for (var i = 0; i < _levels.Length; i++)
            {
                var level = _levels[i];

                if (currentValue >= level)
                {
                    currentLevel = i;
                    currentLowerLevelValue = level;
                    currentUpperLevelValue = i < _levels.Length - 1 ? _levels[i + 1]: level;
                }

                if (newValue >= level)
                {
                    newLevel = i;
                    newLowerLevelValue = level;
                    newUpperLevelValue = i < _levels.Length - 1 ? _levels[i + 1] : level;
                }

                if (prevResultValue >= level)
                    oldLevel = i;
            }
            
            // With non-negative thresholds, the first call after Init has oldLevel -1, so the
            // event fires as soon as newValue reaches any threshold.
            if (oldLevel != newLevel && OnLevelChanged != null)
                OnLevelChanged(newLevel);

            float barFullLenght = _sizeRect.rect.width;

            bool currentOnNewLevel = currentLevel == newLevel;

            float barLeftOffset;
            float barSizeX;
            if (totalProgress == null)
            {
                // Example with levels {0, 100, 250}, current 120 and new 200 (both level 1): the
                // current mask width is W·20/150. The added segment starts there and is
                // W·CalculatePercent(100, 250, 180) = W·80/150 wide, so it covers 120..200.
                if (currentOnNewLevel)
                {
                    // When the value drops, the current segment is hidden and the added segment
                    // alone shows newValue from the bar's start.
                    bool reduceValue = newValue < currentValue;

                    _currentValueMask.gameObject.SetActive(!reduceValue);

                    float barCurrentSizeX = barFullLenght * CalculatePercent(currentLowerLevelValue, currentUpperLevelValue, currentValue);
                    _currentValueMask.offsetMax = new Vector2(barCurrentSizeX,
                                                              _currentValueMask.offsetMax.y);

                    barLeftOffset = reduceValue
                                        ? 0
                                        : barCurrentSizeX;

                    barSizeX = barFullLenght * CalculatePercent(newLowerLevelValue,
                                                                newUpperLevelValue,
                                                                reduceValue
                                                                    ? newValue
                                                                    : newLowerLevelValue + newValue - currentValue);
                }
                else
                {
                    // When the values lie in different levels, only the new value's fill within
                    // its own band is shown, starting at zero.
                    _currentValueMask.gameObject.SetActive(false);
                    barLeftOffset = 0;
                    barSizeX = barFullLenght * CalculatePercent(newLowerLevelValue,
                                                                newUpperLevelValue,
                                                                newValue);
                }
                
                _addedValueMask.offsetMin = new Vector2(barLeftOffset, _addedValueMask.offsetMin.y);
                _addedValueMask.offsetMax = new Vector2(barLeftOffset + barSizeX, _addedValueMask.offsetMax.y);

                // Counter-shift keeps the inner graphic fixed relative to the bar.
                _addedValueInner.anchoredPosition = new Vector2(-barLeftOffset, _addedValueInner.anchoredPosition.y);
            }
            else
            {

                _currentValueMask.gameObject.SetActive(true);
                barSizeX = barFullLenght * (float) totalProgress;
                _currentValueMask.offsetMax = new Vector2(barSizeX, _currentValueMask.offsetMax.y);

                barLeftOffset = barSizeX;
                barSizeX = barFullLenght * (float) totalProgress;

                _addedValueMask.offsetMin = new Vector2(barLeftOffset, _addedValueMask.offsetMin.y);
                _addedValueMask.offsetMax = new Vector2(barFullLenght, _addedValueMask.offsetMax.y);

                _addedValueInner.anchoredPosition = new Vector2(-barLeftOffset, _addedValueInner.anchoredPosition.y);
            }
            
            if (_valueText != null)
            {
                // The label shows the new value capped at the upper bound of its band, against
                // that upper bound.
                float baseValue = Math.Min(newValue, newUpperLevelValue);
                int targetValue = newUpperLevelValue;

                // In difference mode both numbers are made relative to the level. At the top
                // level, base equals target (the upper bound equals the threshold), so the
                // previous threshold is subtracted instead. Example: levels {0, 100, 250} and new
                // 300 give 150 / 150; new 180 gives 80 / 150.
                if (_textLevelDifferense)
                {
                    if (newLevel >= 1 && Math.Abs(baseValue - targetValue) < float.Epsilon)
                    {
                        baseValue -= _levels[newLevel - 1];
                        targetValue -= _levels[newLevel - 1];
                    }
                    else
                    {
                        baseValue -= newLowerLevelValue;
                        targetValue -= newLowerLevelValue;
                    }
                }

                // Convert.ToInt64 rounds the float to the nearest whole number before formatting.
                _valueText.text = string.Format(_textFormat, Formatter.SplitNumber(Convert.ToInt64(baseValue)), Formatter.SplitNumber(targetValue));
            }
        }

        public void SetValueAnimated(int currentValue, int newValue, float time, bool useTotalProgress = false)
        {
            // Coroutines cannot start on an inactive object, so the final values are applied at
            // once instead.
            if (!gameObject.activeInHierarchy)
            {
                SetValue(currentValue, newValue);
                return;
            }

            // Stops any running animation so two coroutines never write to the bar at once.
            if (_animationCoroutine != null) 
                StopCoroutine(_animationCoroutine);

            _animationCoroutine = AnimationCoroutine(currentValue, newValue, time, useTotalProgress);
            StartCoroutine(_animationCoroutine);
        }

        IEnumerator AnimationCoroutine(int targetCurrentValue, int targetNewValue, float time, bool useTotalProgress = false)
        {
            var timePass = 0f;
            var progress = 0f;

            var startCurrentValue = _currentValue;
            var startNewValue = _newValue;

            // Progress is recomputed at the top of each pass, so the last pass runs with progress
            // just above 1. Mathf.Lerp clamps, so the bar ends exactly on the targets; in total
            // mode the raw progress is passed through.
            while (progress <= 1)
            {
                progress = timePass / time;
                
                float currentValue = Mathf.Lerp(startCurrentValue, targetCurrentValue, progress);
                float newValue = Mathf.Lerp(startNewValue, targetNewValue, progress);
                if (useTotalProgress)
                {
                    SetValue(currentValue, newValue, progress);
                }
                else
                {
                    SetValue(currentValue, newValue);
                }

                yield return null;
                // Elapsed time is added after the yield, so the first frame draws the start values
                // (progress 0).
                timePass += Time.deltaTime;
            }

            _animationCoroutine = null;
        }
    }
}
