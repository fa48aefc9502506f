/*
 * Moves, zooms and locks the camera for tutorial start actions through CameraManager.Instance.
 * Each move handler first works out a target position from its own source: a battle map item, a
 * map slot view, explicit or method-supplied coordinates, a global map object, or a global map
 * cell. It then applies an optional cameraZoom at once, takes the duration from cameraMoveDuration
 * or falls back to the 0.12 default, and starts an animated move. The TryExtract helpers read
 * additionalParams, accept null dictionaries and return false when a value is absent or cannot be
 * parsed, so each caller keeps its default.
 */
using Elravan.Log;
using Evtedor.Common;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using evtedor.battle;
using lanvetor.evtedor.gameData;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Evtedor.Tutorial.Helpers
{
    public class CameraHelper : BaseHelper
    {
        /// <summary>
        /// Keys read from additionalParams. cameraX and cameraY are map coordinates that become the
        /// world x and z.
        /// </summary>
        private const string _cameraXKey = "cameraX";
        private const string _cameraYKey = "cameraY";
        private const string _cameraZoomKey = "cameraZoom";
        private const string _cameraMoveDurationKey = "cameraMoveDuration";
        /// <summary>
        /// Duration passed to MoveCameraAnimated when no valid cameraMoveDuration is given.
        /// </summary>
        private const float _cameraMoveDuration = 0.12f;

        private ISharedLogic _logic;

        public CameraHelper(IDataCenter dataCenter, ISharedLogic logic) : base(dataCenter)
        {
            _logic = logic;
        }

        #region Actions

        /// <summary>
        /// value is either a numeric map item id or a defId. With a defId, the first matching item
        /// in the dictionary's enumeration order is used.
        /// </summary>
        [ActionHandler(TutorStartActionType.MoveCameraToObject)]
        public void MoveCameraToObject(string value, Dictionary<string, string> additionalParams)
        {
            int itemId;
            if (!int.TryParse(value, out itemId))
            {
                //try found by define
                var items = _logic.Data.map.items.SkipWhile(n => n.Value.defId != value);
                // SkipWhile drops the items before the first matching defId, so FirstOrDefault is
                // that match. When nothing matches, it is the default pair, whose Value is null.
                if (items.FirstOrDefault().Value == null)
                {
                    Tracer.LogError("Can't find any map item by value: " + value, TagType.TUTORIAL);
                    return;
                }
                itemId = items.FirstOrDefault().Value.itemId;
            }
            Vector3 newCameraPosition = Vector3.zero;
            // A numeric id that is not in the map makes the dictionary indexer throw.
            MapItem item = _logic.Data.map.items[itemId];
            // Items without a slot are placed by their coords, with coords.y used as world z.
            // Items in a slot take their position from the map view.
            if (string.IsNullOrEmpty(item.slotId))
                newCameraPosition = new Vector3(item.coords.x, 0f, item.coords.y);
            else
                newCameraPosition = _dataCenter.MapView.GetMapItemPosition(itemId);

            float zoom;
            if (TryExtractZoom(additionalParams, out zoom))
                CameraManager.Instance.SetZoom(zoom);

            float moveDuration;
            if (!TryExtractMoveDuration(additionalParams, out moveDuration))
                moveDuration = _cameraMoveDuration;

            Vector3 coords;
            // cameraX and cameraY act as an offset here. For example, an item at (10, 0, 4) with
            // cameraX=2 and cameraY=-1 gives (12, 0, 3).
            if (TryExtractCoords(additionalParams, out coords))
                newCameraPosition += coords;

            CameraManager.Instance.MoveCameraAnimated(newCameraPosition, moveDuration);
        }

        [ActionHandler(TutorStartActionType.MoveCameraToSlot)]
        protected void MoveCameraToSlot(string value, Dictionary<string, string> additionalParams)
        {
            Tracer.Log("Move camera to slot " + value, TagType.TUTORIAL);
            // value is the slot id. The target is the slot's world position with its height set to
            // 0, plus any cameraX and cameraY offset.
            var slotView = _dataCenter.MapView.GetSlot(value);

            if (slotView == null)
            {
                Tracer.LogError("MoveCameraToSlot helper :: can't find slot " + value + ".", TagType.TUTORIAL);
                return;
            }

			Vector3 coords = new Vector3 (slotView.gameObject.transform.position.x, 0, slotView.gameObject.transform.position.z);

            float zoom;
            if (TryExtractZoom(additionalParams, out zoom))
                CameraManager.Instance.SetZoom(zoom);

            float moveDuration;
            if (!TryExtractMoveDuration(additionalParams, out moveDuration))
                moveDuration = _cameraMoveDuration;

            Vector3 addCoords;
            if (TryExtractCoords(additionalParams, out addCoords))
                coords += addCoords;

			Tracer.Log("Move camera to pos " + coords, TagType.TUTORIAL);
            CameraManager.Instance.MoveCameraAnimated(coords, moveDuration);
        }

        [ActionHandler(TutorStartActionType.MoveCameraToCoords)]
        protected void MoveCameraToCoords(string value, Dictionary<string, string> additionalParams)
        {
            Vector3 coords;
            // additionalParams must not be null here, because ContainsKey is called on it
            // directly. The named method must be a parameterless, non-public instance method of
            // this class that returns a Vector3.
            if (additionalParams.ContainsKey("CameraGetPositionMethod"))
            {
                var getArrowPositionMethodName = additionalParams["CameraGetPositionMethod"];
                coords = (Vector3)GetType().GetMethod(getArrowPositionMethodName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, new object[] { });
            }
            else
            TryExtractCoords(additionalParams, out coords);

            float zoom;
            if (TryExtractZoom(additionalParams, out zoom))
                CameraManager.Instance.SetZoom(zoom);

            float moveDuration;
            if (TryExtractMoveDuration(additionalParams, out moveDuration) == false)
                moveDuration = _cameraMoveDuration;

            CameraManager.Instance.MoveCameraAnimated(coords, moveDuration);
        }

        /// <summary>
        /// Reached only by reflection through "CameraGetPositionMethod". It returns Vector3.zero
        /// when there is no battle visualizer.
        /// </summary>
        Vector3 GetCenterOfFirstDeployZone()
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as Evtedor.Battle.BattleVisualizer;
                if (visualizer != null)
                    return visualizer.GetCenterOfFirstDeployZone();
            }
            return Vector3.zero;
        }

        [ActionHandler(TutorStartActionType.MoveCameraToGlobalObject)]
        protected void MoveCameraToGlobalObject(string value, Dictionary<string, string> additionalParams)
        {
            Vector3? coords = null;
            // For the LastCapturedCell marker, a "lastCapturedSellType" entry selects the last
            // captured cell of that type from the global map model. Without it, the player's
            // tutorialCapturedCellId is used.
            if (value == LastCapturedCell)
            {
                string lastCellPlayerId;
                if(additionalParams != null && additionalParams.ContainsKey("lastCapturedSellType"))
                    lastCellPlayerId = _dataCenter.GlobalMapModel.GetLastCapturedCell(additionalParams["lastCapturedSellType"]);
                else
                    lastCellPlayerId = _logic.Data.self.tutorialCapturedCellId;

                // A null id is logged, and coords stays null, so the camera neither zooms nor
                // moves.
                if (lastCellPlayerId != null)
                    coords = _dataCenter.GlobalMapView.GetItemPosition(lastCellPlayerId);
                else
                    Tracer.LogError("cant find LastCapturedObject with type " + (additionalParams != null && additionalParams.ContainsKey("lastCapturedSellType") ? additionalParams["lastCapturedSellType"] : null), TagType.TUTORIAL);
            }

            // Any other value is taken as a global map item id. No cameraX or cameraY offset is
            // applied on this path.
            if (value != LastCapturedCell)
                coords = _dataCenter.GlobalMapView.GetItemPosition(value);

            if (coords != null)
            {
                CameraManager cameraManager = CameraManager.Instance;
                float zoom;
                if (TryExtractZoom(additionalParams, out zoom))
                    cameraManager.SetZoom(zoom);

                float moveDuration;
                if (!TryExtractMoveDuration(additionalParams, out moveDuration))
                    moveDuration = _cameraMoveDuration;

                cameraManager.MoveCameraAnimated((Vector3)coords, moveDuration);
            }
        }

        [ActionHandler(TutorStartActionType.MoveCameraToGlobalCell)]
        protected void MoveCameraToGlobalCell(string value, Dictionary<string, string> additionalParams)
        {
            // Берем последнюю открытую клетку
            if (value == LastOpenedCell)
            {
                // A null lastOpenedCell is logged and the method returns without touching the
                // camera.
                value = _dataCenter.Data.self.globalMap.lastOpenedCell;
                if(value == null)
                {
                    Tracer.LogError("Can't find last opened cell", TagType.TUTORIAL);
                    return;
                }
            }

            var coords = _dataCenter.GlobalMapView.GetCellPosition(value);
            float zoom;
            if (TryExtractZoom(additionalParams, out zoom))
                CameraManager.Instance.SetZoom(zoom);

            float moveDuration;
            if (!TryExtractMoveDuration(additionalParams, out moveDuration))
                moveDuration = _cameraMoveDuration;

            CameraManager.Instance.MoveCameraAnimated(coords, moveDuration);
        }

        [ActionHandler(TutorStartActionType.LockCamera)]
        protected void LockCamera(string value, Dictionary<string, string> additionalParams)
        {
            bool innerLockMovement;
            // An unparseable value leaves the current lock as it is.
            if(bool.TryParse(value, out innerLockMovement))
                CameraManager.Instance.LockCameraMovement = innerLockMovement;
        }

        [ActionHandler(TutorStartActionType.ZoomCamera)]
        protected void ZoomCamera(string value, Dictionary<string, string> additionalParams)
        {
            bool enable;
            float zoomValue;
            // Zoom is applied only when value parses as a bool and cameraZoom parses as well. The
            // zoom level itself comes only from cameraZoom.
            if(bool.TryParse(value, out enable) && TryExtractZoom(additionalParams, out zoomValue))
                CameraManager.Instance.SetZoom(zoomValue);
        }

        /// <summary>
        /// The map point (cameraX, 0, cameraY); false with zero when either key is absent or
        /// cannot be parsed. Only a parse failure is logged.
        /// </summary>
        private bool TryExtractCoords(Dictionary<string, string> additionalParams, out Vector3 coords)
        {
            coords = Vector3.zero;
            if (additionalParams == null || !additionalParams.ContainsKey(_cameraXKey) || !additionalParams.ContainsKey(_cameraYKey))
                return false;

            float x, y;
            // float.TryParse without a format provider parses with the thread's current culture.
            if (!float.TryParse(additionalParams[_cameraXKey], out x) || !float.TryParse(additionalParams[_cameraYKey], out y))
            {
                Tracer.LogError("Can't parse camera coords: " + additionalParams[_cameraXKey] + ", " + additionalParams[_cameraYKey], TagType.TUTORIAL);
                return false;
            }

            coords = new Vector3(x, 0f, y);
            return true;
        }

        /// <summary>
        /// Returns false with 0 when the key is absent or its value cannot be parsed, and only the
        /// parse failure is logged. The else belongs to the inner if. For example, "abc" is logged,
        /// returns false, and the caller uses 0.12.
        /// </summary>
        private bool TryExtractMoveDuration(Dictionary<string, string> additionalParams, out float moveDuration)
        {
            if (additionalParams != null && additionalParams.ContainsKey(_cameraMoveDurationKey))
                if (float.TryParse(additionalParams[_cameraMoveDurationKey], out moveDuration))
                    return true;
                else
                {
                    Tracer.LogError("Can't parse camera move duration value: " + additionalParams[_cameraMoveDurationKey], TagType.TUTORIAL);
                }

            moveDuration = 0f;

            return false;
        }

        /// <summary>
        /// Same pattern as TryExtractMoveDuration. Callers call SetZoom only on true, so a zero
        /// result never reaches the camera.
        /// </summary>
        private bool TryExtractZoom(Dictionary<string, string> additionalParams, out float zoom)
        {
            if (additionalParams != null && additionalParams.ContainsKey(_cameraZoomKey))
                if (float.TryParse(additionalParams[_cameraZoomKey], out zoom))
                    return true;
                else
                {
                    Tracer.LogError("Can't parse camera zoom value: " + additionalParams[_cameraZoomKey], TagType.TUTORIAL);
                }

            zoom = 0f;

            return false;
        }

        #endregion
    }
}
