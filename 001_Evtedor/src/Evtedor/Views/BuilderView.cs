/*
 * Moves a builder figure across the map to a target item, plays a work animation beside it, then
 * either walks it back to a base item or releases and destroys it. StartWork begins a job in one
 * of three ways: in place, from a spawn point beside a start item after an appear delay, or from
 * where the builder stands; EndWork ends it. Update moves the builder each frame toward
 * _middleDestPoint, a corner waypoint that skirts the nearest obstacle, and picks a new waypoint
 * on arrival until _destPoint is reached. While working, a coroutine sends it to a fresh random
 * point on the target's perimeter after _workDuration. If the target moves, the job restarts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Evtedor.Battle.Visualization;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;

namespace Evtedor.Views
{
    public class BuilderView : MonoBehaviour
    {
        [SerializeField]
        private Vector2 _startOffset;
        [SerializeField]
        private float _speed;
        [SerializeField]
        private float _appearDuration;
        [SerializeField]
        private float _disappearDuration;
        [SerializeField]
        private float _workDuration;
        [SerializeField]
        private float _offset;
        [SerializeField]
        private SkinMeshAnimator _animator;

        /// <summary>
        /// Item of the current job; StartWork subscribes to its move events and
        /// DisposeTargetMapItem unsubscribes.
        /// </summary>
        private IMapItemView _target;
        /// <summary>
        /// Item to return to after EndWork, used when there is no job.
        /// </summary>
        private IMapItemView _base;
        private Vector3 _middleDestPoint;
        private Vector3 _destPoint;
        private Vector3 _speedVector;
        /// <summary>
        /// True once the destination is reached or when there is nothing to walk to; while set,
        /// GetNearestObstacle skips raycasting.
        /// </summary>
        private bool _reached;
        /// <summary>
        /// Obstacles already routed around during the current walk, reset by each WalkToTarget so
        /// each obstacle is detoured once; a walk with no hit adds null.
        /// </summary>
        private List<IMapItemView> _prevNearestItems;

        /// <summary>
        /// Falls back to the base while walking home, so MapItemId and the obstacle defaults refer
        /// to the base once the job is gone.
        /// </summary>
        private IMapItemView Target
        {
            get
            {
                return _target ?? _base;
            }
        }

        public int MapItemId
        {
            get
            {
                return Target.ItemId;
            }
        }

        /// <summary>
        /// Raised at the start of OnDisappeared, before the disappear delay and destruction.
        /// </summary>
        public event Action<BuilderView> Released;

        /// <summary>
        /// The target must be non-null because its events are subscribed at once; the start item
        /// decides where the builder begins.
        /// </summary>
        public void StartWork(IMapItemView targetMapItemView, IMapItemView startMapItem)
        {
            _reached = false;
            _target = targetMapItemView;
            _target.StopMoving += OnTargetStoppedMoving;
            _target.CoordsChanged += OnTargetCoordsChanged;

            _base = null;

            // Three cases: same item means work starts in place, another item means spawn beside
            // it, and null means walk from the current position.
            if (startMapItem != null)
            {
                if (targetMapItemView == startMapItem)
                {
                    // build on same object
                    transform.position = GetNextRandomPosition();
                    OnMoveComplete();
                }
                else
                {
                    // Spawns at the start item's corner plus _startOffset, idles for
                    // _appearDuration, then walks to the spawn point on that item's perimeter.
                    transform.position = startMapItem.Coords + _startOffset.Vector2ToVector3();

                    _animator.PlayAnimation(AnimationType.Idle);
                    StartCoroutine(OnAppeared(startMapItem));
                }
            }
            else
            {
                WalkToTarget(transform.position);
            }
        }

        /// <summary>
        /// Ends the job, and StopAllCoroutines cancels pending appear or work waits that would
        /// otherwise start a new walk. With a base, the builder walks to its spawn point; on
        /// arrival OnMoveComplete finds no target and disappears. Without one it disappears at
        /// once.
        /// </summary>
        public void EndWork(IMapItemView targetMapItemModel)
        {
            _reached = false;

            DisposeTargetMapItem();

            _base = targetMapItemModel;

            StopAllCoroutines();

            if (_base != null)
            {
                WalkToTarget(transform.position, GetStartPosition(_base));
            }
            else
            {
                _reached = true;
                _speedVector = Vector3.zero;

                _animator.PlayAnimation(AnimationType.Idle);
                StartCoroutine(OnDisappeared());
            }
        }

        private void DisposeTargetMapItem()
        {
            if (_target != null)
            {
                _target.StopMoving -= OnTargetStoppedMoving;
                _target.CoordsChanged -= OnTargetCoordsChanged;

                _target = null;
            }
        }

        private void WalkToTarget(Vector3 currentPos)
        {
            WalkToTarget(currentPos, GetNextRandomPosition());
        }

        private void WalkToTarget(Vector3 currentPos, Vector3 destPoint)
        {
            _destPoint = destPoint;

            _prevNearestItems = new List<IMapItemView>();

            UpdateMiddleDestPoint(currentPos);

            _animator.PlayAnimation(AnimationType.Walk);
        }

        /// <summary>
        /// An offset that falls inside the item's square is rounded to whole cells, then pushed
        /// outward by _offset so the point lies on a ring just outside the item.
        /// </summary>
        private Vector3 GetStartPosition(IMapItemView startMapItem)
        {
            float size = startMapItem.Size;

            var builderRect = new Rect(0, 0, size, size);
            var spawnOffset = builderRect.Contains(_startOffset) ? new Vector2(Mathf.RoundToInt(_startOffset.x), Mathf.RoundToInt(_startOffset.y)) : _startOffset;

            var perimeterOffset = GetPerimeterOffset(startMapItem, spawnOffset);

            return startMapItem.Coords + (spawnOffset + perimeterOffset).Vector2ToVector3();
        }

        /// <summary>
        /// Defaults to Target's square. While moving, it casts unlimited rays from half a unit
        /// above the position toward the destination and takes the hit map item whose object
        /// position is closest by squared distance, ignoring items already detoured.
        /// </summary>
        private void GetNearestObstacle(Vector3 position, out Vector3 coords, out float size)
        {
            coords = Target.Coords;
            size = Target.Size;

            if (_reached)
            {
                return;
            }

            float dist = float.MaxValue;
            var hits = Physics.RaycastAll(position + Vector3.up * 0.5f, Vector3.up * 0.5f + _destPoint - position);
            IMapItemView currItem = null;

            foreach (var hit in hits)
            {
                if (hit.collider != null && hit.collider.gameObject != null)
                {
                    var mapItem = hit.collider.gameObject.GetComponent<MapItemBase>() as IMapItemView;
                    float currDist = (hit.collider.gameObject.transform.position - position).sqrMagnitude;
                    if (mapItem != null && !_prevNearestItems.Contains(mapItem) && currDist < dist)
                    {
                        coords = hit.collider.gameObject.transform.position;
                        size = mapItem.Size;
                        dist = currDist;
                        currItem = mapItem;
                    }
                }
            }

            _prevNearestItems.Add(currItem);
        }

        /// <summary>
        /// Candidates are the four corners of the obstacle square, each pushed out by _offset. A
        /// corner is kept only if its x and z steps from the current position have the same signs
        /// as the destination's offset from the obstacle centre (zero counts as matching), and the
        /// nearest kept corner wins. If none qualify, the builder heads straight for _destPoint.
        /// </summary>
        private void UpdateMiddleDestPoint(Vector3 currentPos)
        {
            Vector3 nearestCoords;
            float nearestSize;
            GetNearestObstacle(currentPos, out nearestCoords, out nearestSize);

            _middleDestPoint = _destPoint;

            var pathDirVector = _destPoint - (nearestCoords + new Vector3(nearestSize / 2f, 0, nearestSize / 2f));
            float dist = float.MaxValue;

            var perimeterPoints = new[]
            {
                new Vector2(-_offset, -_offset),
                new Vector2(nearestSize + _offset, -_offset),
                new Vector2(-_offset, nearestSize + _offset),
                new Vector2(nearestSize + _offset, nearestSize + _offset)
            };

            foreach (var offset in perimeterPoints)
            {
                var middlePoint = offset.Vector2ToVector3() + nearestCoords;
                var vector = middlePoint - currentPos;

                // Skips the corner the builder already stands on, so reaching a waypoint moves it
                // on to the next one.
                if (vector.sqrMagnitude < Mathf.Epsilon)
                {
                    continue;
                }

                if (pathDirVector.x*vector.x >= 0 && pathDirVector.z*vector.z >= 0 && vector.sqrMagnitude < dist)
                {
                    dist = vector.sqrMagnitude;
                    _middleDestPoint = middlePoint;
                }
            }

            // Speed is measured from transform.position, and the builder is turned to face its
            // direction of travel.
            _speedVector = (_middleDestPoint - transform.position).normalized * _speed;
            transform.rotation = Quaternion.LookRotation(_speedVector);
        }

        private void Update()
        {
            // A zero speed vector means idle or working, so nothing moves.
            if (_speedVector != Vector3.zero)
            {
                // Squared length of one frame's step, so arrival within one step snaps to the
                // point instead of overshooting; e.g. speed 2 and deltaTime 0.02 give a step of
                // 0.04 and eps 0.0016.
                float eps = _speed * Time.deltaTime * _speed * Time.deltaTime;

                // The final destination is checked before the waypoint, so reaching it ends the
                // walk even if a waypoint lies beyond.
                if ((transform.position - _destPoint).sqrMagnitude > eps)
                {
                    if ((transform.position - _middleDestPoint).sqrMagnitude > eps)
                    {
                        transform.position += _speedVector * Time.deltaTime;
                    }
                    else
                    {
                        transform.position = _middleDestPoint;
                        UpdateMiddleDestPoint(transform.position);
                    }
                }
                else
                {
                    transform.position = _destPoint;
                    OnMoveComplete();
                }
            }
        }

        /// <summary>
        /// Picks a point on the target's perimeter: r lies in [-2s, 2s), |r| &lt; s maps to (frac,
        /// 0), otherwise (s, frac), and a negative r swaps the components, which covers all four
        /// edges. Example: size 4, r = -5.5 gives frac 1.5 and intOffset 1, so (4, 1.5) swaps to
        /// (1.5, 4). Needs a non-null _target.
        /// </summary>
        private Vector3 GetNextRandomPosition()
        {
            int size = _target.Size;

            float randomOffset = UnityEngine.Random.Range(-size * 2f, size * 2f);
            float fracOffset = Mathf.Abs(randomOffset) % size;
            int intOffset = (int)Mathf.Abs(randomOffset) / size;

            Vector2 offset = intOffset == 0 ? new Vector2(fracOffset, 0) : new Vector2(size, fracOffset);

            if (randomOffset < 0)
            {
                offset = new Vector2(offset.y, offset.x);
            }

            return _target.Coords + (offset + GetPerimeterOffset(_target, offset)).Vector2ToVector3();
        }

        /// <summary>
        /// Direction from the item centre to the position, scaled so its larger component equals
        /// _offset. Example: size 3, position (1, 3), _offset 0.5 gives p (0.5, -1.5), sign
        /// (-0.316, 0.949), result (-0.167, 0.5).
        /// </summary>
        private Vector2 GetPerimeterOffset(IMapItemView mapItem, Vector2 position)
        {
            var p = Vector2.one * mapItem.Size/2 - position;
            var sign = -p.normalized;
            return sign * _offset / Mathf.Max(Mathf.Abs(sign.x), Mathf.Abs(sign.y));
        }

        private Vector3 GetCenterPoint(IMapItemView mapItem)
        {
            float halfSize = mapItem.Size/2f;
            return mapItem.Coords + new Vector3(halfSize, 0, halfSize);
        }

        /// <summary>
        /// Faces the item's centre. With a job, it works and then walks to another perimeter point
        /// after _workDuration; after walking home there is no job, so it disappears.
        /// </summary>
        private void OnMoveComplete()
        {
            _reached = true;
            _speedVector = Vector3.zero;

            transform.rotation = Quaternion.LookRotation(GetCenterPoint(Target) - transform.position);

            if (_target != null)
            {
                // The work sound is muted unless the player is in a location state with this
                // target selected.
                _animator.PlayAnimation(AnimationType.Work, muteSound: !GameStateTools.IsLocation(GameStateManager.GameState) || EventProvider.Selected != _target);

                StartCoroutine(OnWorkComplete());
            }
            else
            {
                _animator.PlayAnimation(AnimationType.Idle);
                StartCoroutine(OnDisappeared());
            }
        }

        private IEnumerator OnAppeared(IMapItemView startMapItem)
        {
            yield return new WaitForSeconds(_appearDuration);

            WalkToTarget(GetStartPosition(startMapItem));
        }

        /// <summary>
        /// Listeners are told first so they can drop the builder while its disappear animation
        /// plays for _disappearDuration before destruction.
        /// </summary>
        private IEnumerator OnDisappeared()
        {
            if (Released != null)
            {
                Released(this);
            }

            yield return new WaitForSeconds(_disappearDuration);

            Destroy(gameObject);
        }

        private IEnumerator OnWorkComplete()
        {
            yield return new WaitForSeconds(_workDuration);

            WalkToTarget(transform.position);
        }

        /// <summary>
        /// Drops target subscriptions and all Released handlers so the destroyed builder leaves no
        /// references behind.
        /// </summary>
        private void OnDestroy()
        {
            DisposeTargetMapItem();

            _base = null;
            Released = null;
        }

        private void OnTargetStoppedMoving()
        {
            // we need to unsubscribe before calling StartWork so it doesn't call this method during StartWork execution and mess up stuff
            var currentTarget = _target;
            DisposeTargetMapItem();
            StartWork(currentTarget, startMapItem: null);
        }

        /// <summary>
        /// The new coordinates are ignored; any move restarts the walk from the current position to
        /// a fresh perimeter point.
        /// </summary>
        private void OnTargetCoordsChanged(Vector3 coords)
        {
            OnTargetStoppedMoving();
        }
    }
}
