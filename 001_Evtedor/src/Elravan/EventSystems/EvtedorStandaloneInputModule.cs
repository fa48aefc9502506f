/*
 * Extends Unity's standalone input module to filter left-button presses by a name fragment, send a
 * click-outside event to the last clicked object, and send a touch-end event to the handler that
 * was under the held button. Process reads the left button's frame state and hands unchanged
 * frames straight to the base module. Release frames first run the click-outside check, and press
 * frames may be dropped by the name filter before base processing runs. The three fields are
 * shared state: two are set from outside through SetClickedObject and SetClickableObject, and the
 * touch object lives from the first held frame until the next release frame.
 */
using System;
using System.Collections.Generic;
using Elravan.Log;
using Evtedor.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Elravan.EventSystems
{
    [AddComponentMenu("Event/Evtedor Standalone Input Module")]
    public class EvtedorStandaloneInputModule : StandaloneInputModule, IExtendedInputModule
    {
        /// <summary>
        /// Receives the click-outside event when a release lands on a different object; it is
        /// replaced by that object after the event is sent.
        /// </summary>
        private GameObject _lastClickedObject;
        /// <summary>
        /// The touch-end handler found under the button on the first held frame, kept until a frame
        /// with no button held sends it TouchEnd.
        /// </summary>
        private GameObject _touchObject;
        /// <summary>
        /// Null means no name filter; SetClickableObject turns an empty string into null as well.
        /// </summary>
        private string _acceptableName;

        public override void Process()
        {
            var releasedThisFrame = StateForMouseButton(0);

            // Frames with no left-button change skip the filtering and the touch tracking, so
            // touch-end can only be sent on a frame where the left button changes.
            if (releasedThisFrame == PointerEventData.FramePressState.NotChanged) {
                base.Process();
                return;
            }

            var ped = GetCurrentPointerEventData();

            // Runs before base.Process, so the click-outside target is judged from pointer data
            // kept from the previous processing pass.
            if (releasedThisFrame == PointerEventData.FramePressState.Released) {
                ProcessClickOutsideSelectedEvent(ped);
            }

            if (releasedThisFrame == PointerEventData.FramePressState.PressedAndReleased ||
                releasedThisFrame == PointerEventData.FramePressState.Pressed) {
                GameObject pressed = ped.pointerCurrentRaycast.gameObject;
                // Example with filter "Btn": a press on "OkBtn" goes ahead; a press on "Terrain"
                // with no CanvasRenderer, or on nothing, returns early and the whole frame's base
                // processing is skipped; a press on any UI element with a CanvasRenderer goes
                // ahead.
                if (_acceptableName != null) {
                    if (pressed != null && !pressed.name.Contains(_acceptableName)) {
                        if (pressed.GetComponent<CanvasRenderer>() == null) {
                            return;
                        }
                    } else if (pressed == null) {
                        return;
                    }
                }
            }

            base.Process();

            // Zero means no button is down, because Unity's mouse pointer ids are negative.
            var pressedMouseId = PressedMouseId();
            if (pressedMouseId != 0) {
                if (_touchObject == null) {
                    // Captured only when the field is empty, so the handler under the first press
                    // is kept even if the pointer moves onto other objects while held.
                    _touchObject = ExecuteEvents.GetEventHandler<ITouchEndHandler>(
                        m_PointerData[pressedMouseId].pointerCurrentRaycast.gameObject);
                }
            } else if (_touchObject != null) {
                // Sent with null event data, and then cleared so it fires once per hold.
                ExecuteEvents.Execute(
                    _touchObject, null, ExtendedEvents.TouchEndEventHandler);
                _touchObject = null;
            }
        }

        /// <summary>
        /// One instance is reused every frame and its button states are overwritten on each call.
        /// </summary>
        readonly MouseState _mouseState = new MouseState();

        /// <summary>
        /// Ignores id and builds only the left pointer from Input.mousePosition, raycasting through
        /// FindFirstRaycast. Right and middle copy the left data and change only the button.
        /// </summary>
        protected override MouseState GetMousePointerEventData(int id)
        {
            PointerEventData leftData;
            var created = GetPointerData(kMouseLeftId, out leftData, true);

            leftData.Reset();

            // A newly created pointer gets the current position first, so its first delta is zero.
            if (created) {
                leftData.position = Input.mousePosition;
            }

            Vector2 pos = Input.mousePosition;
            leftData.delta = pos - leftData.position;
            leftData.position = pos;
            leftData.scrollDelta = Input.mouseScrollDelta;
            leftData.button = PointerEventData.InputButton.Left;
            eventSystem.RaycastAll(leftData, m_RaycastResultCache);
            var raycast = FindFirstRaycast(m_RaycastResultCache);
            leftData.pointerCurrentRaycast = raycast;
            // Emptied so the next raycast starts from an empty cache.
            m_RaycastResultCache.Clear();

            PointerEventData rightData;
            GetPointerData(kMouseRightId, out rightData, true);
            CopyFromTo(leftData, rightData);
            rightData.button = PointerEventData.InputButton.Right;

            PointerEventData middleData;
            GetPointerData(kMouseMiddleId, out middleData, true);
            CopyFromTo(leftData, middleData);
            middleData.button = PointerEventData.InputButton.Middle;

            _mouseState.SetButtonState(PointerEventData.InputButton.Left, StateForMouseButton(0), leftData);
            _mouseState.SetButtonState(PointerEventData.InputButton.Right, StateForMouseButton(1), rightData);
            _mouseState.SetButtonState(PointerEventData.InputButton.Middle, StateForMouseButton(2), middleData);

            return _mouseState;
        }
        
        #region " Emplifisation incapsulated methods "

        /// <summary>
        /// Returns the first hit on layer "Active", but only when the front hit at index 0 is not
        /// on "UI". Otherwise it returns the first hit with an object. Example: [UI button, Active
        /// tile] gives the button, and [Terrain, Active tile] gives the tile. An empty list gives a
        /// default result with no object.
        /// </summary>
        protected static RaycastResult FindFirstRaycast(List<RaycastResult> candidates)
        {
            RaycastResult? backupResult = null;
            for (var i = 0; i < candidates.Count; ++i) {
                if (candidates[i].gameObject == null) continue;

                if (candidates[i].gameObject.layer == LayerMask.NameToLayer("Active")) {
                    if (candidates[0].gameObject.layer != LayerMask.NameToLayer("UI")) {
                        return candidates[i];
                    }
                }

                if (backupResult == null) {
                    backupResult = candidates[i];
                }
            }

            return backupResult ?? new RaycastResult();
        }

        /// <summary>
        /// Checks the buttons in the order 0, 1, 2 and returns the pointer id for the first one
        /// that is down.
        /// </summary>
        private int PressedMouseId()
        {
            if (IsMousePressed(0)) return kMouseLeftId;
            if (IsMousePressed(1)) return kMouseMiddleId;
            if (IsMousePressed(2)) return kMouseRightId;

            return 0;
        }

        private bool IsMousePressed(int id)
        {
            return Input.GetMouseButtonDown(id) || Input.GetMouseButton(id);
        }
        #endregion

        public void SetClickedObject(GameObject clickedObject)
        {
            _lastClickedObject = clickedObject;
        }

        public void SetClickableObject(string o)
        {
            if (String.IsNullOrEmpty(o)) {
                _acceptableName = null;
            } else {
                _acceptableName = o;
            }
        }

        /// <summary>
        /// Does nothing while dragging. It sends ClickOutside to the previous object only when the
        /// release lands on a different object with no CanvasRenderer that passes the name filter.
        /// </summary>
        private void ProcessClickOutsideSelectedEvent(PointerEventData currentPointerData)
        {
            if (currentPointerData == null || currentPointerData.dragging) {
                return;
            }
            var pressed = currentPointerData.pointerCurrentRaycast.gameObject;
            if (pressed != null && ReleasedThisFrame() && pressed != _lastClickedObject && pressed.GetComponent<CanvasRenderer>() == null) {
                if (_acceptableName == null || (_acceptableName != null && pressed.name.Contains(_acceptableName))) {
                    ExecuteEvents.Execute(_lastClickedObject, currentPointerData, ExtendedEvents.ClickOutsideEventHandler);
                    _lastClickedObject = pressed;
                }
            }
        }

        private bool ReleasedThisFrame ()
        {
            return StateForMouseButton(0) == PointerEventData.FramePressState.Released || 
                StateForMouseButton(0) == PointerEventData.FramePressState.PressedAndReleased;
        }

        #region " Emplifisation incapsulated methods "
        
		/// <summary>
		/// Resets the stored left pointer but keeps its raycast and position from the last
		/// GetMousePointerEventData call. Only delta and scrollDelta are refreshed here.
		/// </summary>
		protected virtual PointerEventData GetCurrentPointerEventData()
		{
			PointerEventData performSingle;
			GetPointerData(kMouseLeftId, out performSingle, true);

			performSingle.Reset();

            Vector2 pos = Input.mousePosition;
            performSingle.delta = pos - performSingle.position;
            performSingle.scrollDelta = Input.mouseScrollDelta;
			return performSingle;
		}

        /// <summary>
        /// Returns true only when it creates a new entry. When create is false and no entry exists,
        /// data comes back null.
        /// </summary>
        protected bool GetPointerData(int id, out PointerEventData data, bool create)
        {
            if (m_PointerData.TryGetValue(id, out data) || !create) {
                return false;
            }

            data = new PointerEventData(eventSystem) {pointerId = id};
            m_PointerData.Add(id, data);
            return true;
        }

        #endregion

		/// <summary>
		/// Creates the left pointer data if it is missing, and a new one has no raycast object.
		/// </summary>
		public GameObject GetPointerCurrentRaycastObject()
		{
			PointerEventData eventData = null;
			GetPointerData(kMouseLeftId, out eventData, true);
			return eventData != null ? eventData.pointerCurrentRaycast.gameObject : null;
		}
    }
}
