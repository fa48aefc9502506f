/*
 * Shows preview unit models arranged on one of several placement layouts, chosen by capacity.
 * Awake hides every layout. Init picks a layout and fills it, and SetUnitCount refills it,
 * clearing the old layout and switching when the capacity selects another. PrepareAndPlaceUnit
 * strips an instantiated unit down to its animators, renderer and preview view and subscribes the
 * animators to the camera's quality switch, which OnDestroy undoes.
 */
namespace Evtedor.Views.Behaviours
{
    using System;

    using Evtedor.Battle.View;
    using Evtedor.Battle.Visualization;
    using Evtedor.Common;

    using UnityEngine;

    [Serializable]
    public class UnitPlacementPair
    {
        /// <summary>
        /// Least capacity at which GetMap can choose this layout.
        /// </summary>
        public int MinUnits;
        public UnitPlacementMap Map;
    }

    public class UnitPlacement : MonoBehaviour
    {
        [SerializeField]
        private UnitPlacementPair[] _maps;

        private GameObject _unitPrefab;

        private int _unitCount;

        private GameCamera _camera;

        private UnitPlacementMap _currentMap;

        private void Awake()
        {
            _camera = CameraManager.Instance.GetCamera(CameraType.LocalIsland);
            foreach (var map in _maps)
            {
                map.Map.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Unsubscribes every animator under this object, inactive ones included, from the camera
        /// event that PrepareAndPlaceUnit subscribed them to.
        /// </summary>
        private void OnDestroy()
        {
            var anims = GetComponentsInChildren<AnimatorBase>(true);
            foreach (var anim in anims)
            {
                _camera.SwithToLow -= anim.SwitchToLow;
            }
        }

        public void Init(GameObject unitPrefab, int count, int capacity)
        {
            // Capacity is raised to count, so the chosen layout is picked for at least as many
            // units as will be placed.
            if (count > capacity)
            {
                capacity = count;
            }

            _unitPrefab = unitPrefab;
            _unitCount = count;
            _currentMap = GetMap(capacity);
            _currentMap.PlaceUnits(_unitPrefab, _unitCount, _camera);
        }

        public void SetUnitCount(int count, int capacity)
        {
            if (count > capacity)
            {
                capacity = count;
            }

            // Nothing changes when the count is the same, even if the capacity differs, or before
            // Init has set a prefab.
            if (_unitCount == count || _unitPrefab == null)
            {
                return;
            }

            _unitCount = count;
            UnitPlacementMap newMap = GetMap(capacity);
            if (newMap != _currentMap)
            {
                _currentMap.ClearUnits();
                _currentMap = newMap;
            }

            _currentMap.PlaceUnits(_unitPrefab, _unitCount, _camera);

        }

        /// <summary>
        /// Starts from the first entry whatever its threshold and takes the last later entry with
        /// MinUnits at most capacity, so entries are meant to be in rising order. Example:
        /// thresholds 0, 5 and 10 with capacity 7 give the second layout. At least one entry is
        /// required.
        /// </summary>
        public UnitPlacementMap GetMap(int capacity)
        {
            UnitPlacementPair map = _maps[0];
            for (var i = 1; i < _maps.Length; i++)
            {
                UnitPlacementPair curMap = _maps[i];
                if (curMap.MinUnits <= capacity)
                {
                    map = curMap;
                }
            }

            return map.Map;
        }

        public static void PrepareAndPlaceUnit(GameObject unit, GameCamera camera, Transform container)
        {
            GameObject renderer = null;

            // Every component except Transform, RenderHelper, animators and the unit view is
            // destroyed. Animators get the current detail level, follow later switches and play
            // idle.
            foreach (var component in unit.GetComponents<Component>())
            {
                if (component is Transform || component is Evtedor.Fx.RenderHelper)
                {
                    continue;
                }

                var anim = component as AnimatorBase;
                if (anim != null)
                {
                    renderer = anim.RendererGameObject;
                    anim.SwitchToLow(!camera.IsHiLod);
                    camera.SwithToLow += anim.SwitchToLow;
                    anim.PlayAnimation(AnimationType.Idle, null, false);
                }
                else
                {
                    var unitView = component as UnitView;
                    if (unitView != null)
                    {
                        unitView.SetupPreview();
                    }
                    else
                    {
                        Destroy(component);
                    }
                }
            }

            // Among the children only the renderer object of the last animator found survives.
            // Destroy takes effect at frame end, so removing children does not disturb this loop.
            foreach (Transform child in unit.transform)
            {
                if (renderer != null && child.gameObject == renderer)
                {
                    continue;
                }

                Destroy(child.gameObject);
            }

            unit.transform.parent = container;
            unit.transform.localPosition = Vector3.zero;
            unit.transform.localRotation = Quaternion.identity;
        }
    }
}
