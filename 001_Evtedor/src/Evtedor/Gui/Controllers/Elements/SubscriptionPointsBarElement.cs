/*
 * Builds the subscription points bar from the bonus reward definitions. Each pair of consecutive
 * bonuses becomes a segment whose fill reflects the player's points, a delimiter sits between
 * segments, and the final bonus is shown by a fixed points element. Clicks on any segment or on
 * the final element go through SetSelected, which highlights one item and reports the chosen bonus
 * definition to the callback given to Init. Segment indexes match bonus indexes, and the final
 * element's index equals the segment count.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
    public class SubscriptionPointsBarElement : MonoBehaviour
    {
        [SerializeField]
        private SubscriptionPointsElement _lastPointsElement;
        [SerializeField]
        private SubscriptionSegmentElement _segmentPrefab;
        [SerializeField]
        private GameObject _delimeterPrefab;
        private List<SubscriptionSegmentElement> _segments;
        private int _curSelected = -1;
        private Action<lanvetor.evtedor.defData.SubscriptionBonusDef> _onSelected;
        private ISharedLogic _logic;

        public void Init(ISharedLogic logic, Action<lanvetor.evtedor.defData.SubscriptionBonusDef> onSelected)
        {
            _logic = logic;
            _onSelected = onSelected;
            lanvetor.evtedor.defData.SubscriptionBonusDef[] bonuses = _logic.Defs.subscription.bonusRewards;
            // Without a subscription record the player counts as having zero points.
            int points = (_logic.Data.self.subscription != null) ? _logic.Data.self.subscription.points : 0;
            // Returns the chest icon asset name for a bonus, or null when it has no chest id or
            // the chest is not defined; TextButton then hides the image.
            Func<lanvetor.evtedor.defData.SubscriptionBonusDef, string> getChestSprite = bonus =>
            {
                string assetName = null;
                string chestId = bonus.chestId;
                if (chestId != null && _logic.Defs.chests.ContainsKey(chestId))
                {
                    assetName = _logic.Defs.chests[chestId].icon;
                }
                return assetName;
            };

            _segments = new List<SubscriptionSegmentElement>();
            // n bonuses make n-1 segments; a single bonus builds none and shows only the final
            // element, and an empty array fails when the last bonus is read.
            for (int i = 0; i < bonuses.Length - 1; i++)
            {
                // A per-iteration copy, so each click lambda selects its own index.
                int idx = i;
                
                if (idx > 0)
                {
                    _delimeterPrefab.gameObject.InstantiateInParent(gameObject);
                }

                int startPoints = bonuses[idx].points;
                int endPoints = bonuses[idx+1].points;           
                float fillPct = 0f;

                // With thresholds 100 and 300, 150 points fill 0.25, 300 or more fill the segment,
                // and under 100 leave it empty; equal thresholds count as full once reached.
                if (points >= endPoints)
                {
                    fillPct = 1f;
                }
                else if (points >= startPoints)
                {
                    if (endPoints > startPoints)
                    {
                        float k = (float)(points - startPoints) / (endPoints - startPoints);
                        fillPct = Mathf.Clamp(k, 0f, 1f);
                    }
                    else
                    {
                        fillPct = 1f;
                    }
                }

                SubscriptionSegmentElement segEl = _segmentPrefab.gameObject.InstantiateInParent<SubscriptionSegmentElement>(gameObject);
                // A zero threshold gets no label.
                string text = (startPoints != 0)
                                ? startPoints.ToString()
                                : string.Empty;
                segEl.Init(getChestSprite(bonuses[idx]), text, () =>
                {
                    SetSelected(idx);
                },
                fillPct);
                _segments.Add(segEl);
            }

            var last = bonuses[bonuses.Length - 1];
            _lastPointsElement.InitWithResource(getChestSprite(last), last.points.ToString(), () =>
            {
                SetSelected(bonuses.Length - 1);
            });
        }

        public void SetSelected(int i)
        {
            // Selecting the current item again does nothing, not even the callback.
            if (_curSelected == i)
            {
                return;
            }

            // The final element is highlighted for any index at or past the segment count.
            _lastPointsElement.SetSelected(i >= _segments.Count);
            for (int idx = 0; idx < _segments.Count; idx++)
            {
                _segments[idx].SetSelected(idx == i);
            }
            _curSelected = i;
            if (_onSelected != null)
            {
                // The index is used directly on bonusRewards, so it has to be a valid bonus index.
                _onSelected(_logic.Defs.subscription.bonusRewards[i]);
            }
        }
    }
}
