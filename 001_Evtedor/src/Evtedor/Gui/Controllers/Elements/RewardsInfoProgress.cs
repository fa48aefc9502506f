/*
 * Builds a horizontal reward progress bar and later fills it to a point total. Init lays out, per
 * reward, a back marker, a hidden front marker, a counter label and evenly spaced minor segments.
 * It records each segment and front marker in _data, left to right, with the point total it stands
 * for. SetValue walks _data to the reached entry, reveals markers and fills segments, then sizes
 * _fillImage to that entry's x plus a share of the next gap. Init only appends; Clear empties
 * _data and the containers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Evtedor.Gui.Controllers.Elements
{
    public class RewardsInfoProgress : MonoBehaviour
    {
        [SerializeField] private HorizontalLayoutGroup _layout;
        [SerializeField] private Image _backImage;
        [SerializeField] private Image _fillImage;
        [SerializeField] private GameObject _backContainer;
        [SerializeField] private GameObject _frontContainer;
        [SerializeField] private GameObject _counterContainer;
        [SerializeField] private RewardsProgressPoint _backPointPrefab;
        [SerializeField] private RewardsProgressPoint _frontPointPrefab;
        [SerializeField] private GameObject _minorPointPrefab;
        [SerializeField] private Text _counterPrefab;
        [SerializeField] private Sprite _segmentFilled;
        [SerializeField] private float _pointsOffsetY;
        [SerializeField] private float _segmentOffset;
        [SerializeField] private float _textOffset;
        [Serializable]
        public class PointData
        {
            public Image Segment;
            public RewardsProgressPoint Point;
            public int Count;
        }
        /// <summary>
        /// One entry per _step points: for counts [3,5] and step 1 it holds segment 1, segment 2,
        /// marker 3, segment 4, marker 5, so index k stands for (k+1)*_step points when every gap
        /// is a multiple of the step.
        /// </summary>
        private readonly List<PointData> _data = new List<PointData>();
        private int _step;
        public void Init(int rewardCount, List<int> counts, float rewardItemWidth, int customSegmentStep = 1)
        {
            _step = customSegmentStep;
            // The back bar spans one item pitch (item width plus layout spacing) per reward.
            _backImage.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (rewardItemWidth + _layout.spacing) * rewardCount);

            float lastPosX = 0f;
            for (int i = 0; i < rewardCount; i++)
            {
                float posX = GetOffsetX(i, rewardItemWidth, _backPointPrefab.gameObject);

                var backPoint = _backPointPrefab.gameObject.InstantiateInParent<RewardsProgressPoint>(_backContainer);
                backPoint.RectTransform().anchoredPosition = new Vector2(posX, _pointsOffsetY);
                // Every back marker except the last is shown open.
                backPoint.SetOpen(i < rewardCount - 1);

                var frontPoint = _frontPointPrefab.gameObject.InstantiateInParent<RewardsProgressPoint>(_frontContainer);
                frontPoint.RectTransform().anchoredPosition = new Vector2(GetOffsetX(i, rewardItemWidth, _frontPointPrefab.gameObject), _pointsOffsetY);
                frontPoint.gameObject.SetActive(false);

                int prevCount = i == 0 ? 0 : counts[i - 1];
                // Number of _data entries this reward adds; each reward's count must exceed the
                // previous by at least one step or the exception below fires. Example: prev 3,
                // count 5, step 1 gives 2.
                int segmentsCount = Mathf.FloorToInt((counts[i] - prevCount) / (float)customSegmentStep);
                if (segmentsCount < 1)
                {
                    throw new Exception("userCount diff < 1, check defs");
                }

                var bounds = _backPointPrefab.RectTransform();
                // Free width from the previous marker's right edge to this marker's left edge; it
                // is split into segmentsCount equal parts, with minor segments only at the inner
                // division points.
                var w = posX - bounds.rect.width * bounds.pivot.x - lastPosX;
                var eachW = w / segmentsCount;

                for (int s = 1; s < segmentsCount; s++)
                {
                    var segment = _minorPointPrefab.InstantiateInParent(_frontContainer);
                    segment.RectTransform().anchoredPosition = new Vector2 (lastPosX + eachW * s, _segmentOffset);
                    _data.Add(new PointData
                    {
                        Segment = segment.GetComponentInChildren<Image>(),
                        Count = prevCount + s * _step,
                    });
                }

                _data.Add(new PointData {Point = frontPoint, Count = counts[i]});

                var counter = _counterPrefab.gameObject.InstantiateInParent<Text>(_counterContainer);
                counter.rectTransform.anchoredPosition = new Vector2(posX - 1f , _textOffset);

                counter.text = counts[i].ToString();
                // Right edge of this marker, where the next reward's gap starts.
                lastPosX = posX + bounds.rect.width * (1 - bounds.pivot.x);
            }
        }

        public void Clear()
        {
            _data.Clear();
            _counterContainer.RectTransform().RemoveAllChildren(z => z.activeSelf);
            _backContainer.RectTransform().RemoveAllChildren(z => z.activeSelf);
            // Front markers are deactivated when created, so this container's predicate does not
            // test activeSelf.
            _frontContainer.RectTransform().RemoveAllChildren(z => (object)z != null);
        }
        private float GetOffsetX(int idx, float rewardItemWidth, GameObject prefab)
        {
            var rect = prefab.RectTransform();
            // First marker sits one item pitch in, minus left padding, shifted by its pivot share
            // of its own width; each later reward adds one more pitch.
            var first = rewardItemWidth + _layout.spacing - _layout.padding.left + rect.rect.width * rect.pivot.x;
            if(idx <= 0)
                return first;

            return first + (rewardItemWidth + _layout.spacing) * idx;
        }

        public void SetValue(int points)
        {
            float progress = 0;

            // After the decrement below this is the index of the last reached entry. Example: step
            // 2, points 3 gives 1, then 0, so only the first entry is reached.
            int idxTo = Mathf.FloorToInt(points / (float)_step);

            if (idxTo > _data.Count)
                idxTo = _data.Count;

            if (idxTo < 0)
                throw new Exception("Count could not be negative");

            idxTo -= 1;

            if (points == 0)
            {
                _fillImage.gameObject.SetActive(false);
                return;
            }
            _fillImage.gameObject.SetActive(true);


            for (int i = 0; i <= idxTo; i++)
            {
                var data = _data[i];
                if (data.Point != null)
                {
                    data.Point.gameObject.SetActive(true);
                    // A marker reached exactly (points equal to its count) is shown closed;
                    // markers already passed are shown open.
                    data.Point.SetOpen(points != data.Count);
                }
                else if (data.Segment != null)
                {

                    data.Segment.sprite = _segmentFilled;

                }
            }

            // The fill ends at the last reached entry's x, or at 0 when none is reached.
            float pivotX = idxTo < 0 ? 0 
                : _data[idxTo].Point != null ? _data[idxTo].Point.RectTransform().anchoredPosition.x :
                _data[idxTo].Segment.rectTransform.anchoredPosition.x;

            RectTransform nextRect = null;
            var nextIdx = idxTo + 1;
            if (nextIdx >= 0 && nextIdx < _data.Count)
            {
                nextRect = _data[nextIdx].Point != null ? _data[nextIdx].Point.RectTransform() : _data[nextIdx].Segment.rectTransform;
                // Partial fill toward the next entry by the remainder fraction: step 2, points 3
                // adds half the gap; with step 1 the remainder is always 0.
                progress = (nextRect.anchoredPosition.x - pivotX) * ((points % _step) / (float)_step);
            }

            // Past the final entry there is no next rect, so the fill stops at the last entry.
            _fillImage.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, nextRect == null ? pivotX : pivotX + progress);
        }
    }
}
