/*
 * Reports left mouse presses and releases that land outside a set of host objects. Each frame,
 * when a button edge occurs and a matching event has listeners, it asks the current input module
 * for the object under the pointer. Hits on a host or its descendants are ignored, and a null hit
 * counts as outside. An outside release counts as a click only if the pointer moved at most 10
 * pixels since the last outside press.
 */
namespace Evtedor.Views.Behaviours
{
    using System;
    using System.Collections.Generic;

    using Elravan.EventSystems;
    using Elravan.Log;

    using UnityEngine;
    using UnityEngine.EventSystems;

    public class TouchOutsideHandler : MonoBehaviour
    {
        public List<GameObject> _hosts = new List<GameObject>();

        public event Action<GameObject> OnPointerDown;

        public event Action<GameObject> OnPointerUp;

        public event Action<GameObject> OnPointerOutsideClick;

        private Vector3 _positionDown;

        private const int _clickMaxOffset = 10;

        void Update()
        {
            // Raycasting is skipped unless a button edge happened and a matching event has
            // subscribers.
            bool upPress = Input.GetMouseButtonUp(0)
                            && (OnPointerUp != null || OnPointerOutsideClick != null);

            bool downPress = Input.GetMouseButtonDown(0)
                            && (OnPointerDown != null || OnPointerOutsideClick != null);

            if (upPress || downPress)
            {
                // The active input module must implement IExtendedInputModule, or this cast
                // throws.
                GameObject rayCastGameObject =
                    ((IExtendedInputModule)EventSystem.current.currentInputModule).GetPointerCurrentRaycastObject();

                if (!IsChildObject(rayCastGameObject))
                {
                    if (downPress)
                    {
                        _positionDown = Input.mousePosition;
                        if (OnPointerDown != null)
                        {
                            OnPointerDown(rayCastGameObject);
                        }
                    }

                    if (upPress)
                    {
                        if (OnPointerUp != null)
                        {
                            OnPointerUp(rayCastGameObject);
                        }

                        if (OnPointerOutsideClick != null)
                        {
                            // _positionDown is set only by outside presses, so the distance is
                            // measured from the most recent one.
                            if ((Input.mousePosition - _positionDown).magnitude <= _clickMaxOffset)
                            {
                                OnPointerOutsideClick(rayCastGameObject);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null hosts are rejected with a logged error, so IsChildObject never reads a null entry's
        /// transform.
        /// </summary>
        public void AddHost(GameObject host)
        {
            if (host == null)
            {
                Tracer.LogError("adding null host", TagType.DEV);
                return;
            }

            _hosts.Add(host);
        }

        public void RemoveHost(GameObject host)
        {
            _hosts.Remove(host);
        }

        /// <summary>
        /// Transform.IsChildOf is also true for the host itself, so hits on a host count as inside.
        /// </summary>
        private bool IsChildObject(GameObject gameObject)
        {
            if (gameObject == null)
            {
                return false;
            }

            foreach (var item in _hosts)
            {
                if (gameObject.transform.IsChildOf(item.transform))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
