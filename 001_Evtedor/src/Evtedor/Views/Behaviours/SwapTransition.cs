/*
 * Animates a map item view hopping to a new spot during a swap preview and keeps its ground plane
 * in step. Launch records the start, target and start time, then detaches and hides the ground
 * plane. Update moves the view along an arc each frame until the time runs out, then starts
 * levitation. Redirect changes the target mid-flight; Finish leaves the view at the target, Cancel
 * returns it to its model coordinates, and both reattach the ground.
 */
namespace Evtedor.Views.Behaviours
{
    using Elravan.Common;

    using Evtedor.Utils;
    using Evtedor.Views.Common;

    using UnityEngine;

    public class SwapTransition : MonoBehaviour
    {
        private IMapItemView _view;

        private float _startTime;

        private Vector3 _startPos;

        private Vector3 _destPos;

        private MapItemGroundPlane _ground;

        private Timer _showGroundTimer;

        [SerializeField]
        private float _yMax = 3f;

        [SerializeField]
        private float _transitionTime = 0.35f;

        public bool IsFinished { get; private set; }

        public void Launch(IMapItemView view, Vector2 destination)
        {
            _view = view;
            _startPos = _view.CurrentPosition.Vector2ToVector3();
            _destPos = destination.Vector2ToVector3();
            _startTime = Time.time;

            if (_view.ViewData != null && _view.ViewData.GroundPlane != null)
            {
                _ground = _view.ViewData.GroundPlane.GetComponent<MapItemGroundPlane>();
            }

            if (_ground == null)
            {
                return;
            }

            HideGround();
            // The ground reappears at the destination so that its own fade, lasting
            // TransitionTime, ends when the hop does; with the default that is 0.35 seconds minus
            // the ground's time.
            _showGroundTimer = Timer.Create(_transitionTime - _ground.TransitionTime, ShowGround, false);
        }

        private void Update()
        {
            if (IsFinished)
            {
                return;
            }

            float deltaTime = Time.time - _startTime;
            if (deltaTime < _transitionTime)
            {
                // The position moves linearly while the height follows a half sine: 0 at both ends
                // and _yMax, 3 by default, halfway. Example: deltaTime 0.175 of 0.35 gives
                // sin(pi/2) = 1, so the height is 3.
                Vector3 pos = Vector3.Lerp(_startPos, _destPos, deltaTime / _transitionTime);
                float high = _yMax *
                             Mathf.Sin(
                                 (deltaTime * Mathf.PI) / _transitionTime);

                pos.y = high;
                gameObject.transform.position = pos;
            }
            else
            {
                IsFinished = true;

                gameObject.transform.position = _destPos;
                _view.StartLevitation();
            }
        }

        public void Redirect(Vector2 newDestination)
        {
            _destPos = newDestination.Vector2ToVector3();

            if (IsFinished)
            {
                gameObject.transform.position = _destPos;
            }
            // A null timer with a ground present means ShowGround already ran, so the visible
            // ground follows the new target. While the timer is pending, ShowGround reads _destPos
            // itself.
            if (_showGroundTimer == null && _ground != null)
            {
                _ground.transform.position = _destPos;
            }
        }

        public void Finish()
        {
            IsFinished = true;
            // Commits the view to the last target, unlike Cancel, which returns it to the model
            // coordinates.
            _view.CurrentPosition = _destPos.Vector3ToVector2();
            _view.StopLevitation();

            StopGroundAlphaTransition();
            DockGround();
        }

        public void Cancel()
        {
            IsFinished = true;
            _view.CurrentPosition = _view.Model.Coords;
            _view.StopLevitation();

            StopGroundAlphaTransition();
            DockGround();
        }

        private void HideGround()
        {
            _ground.transform.parent = null;
            _ground.HideGround();
        }

        private void ShowGround()
        {
            // Clears the timer that just fired, so Redirect and StopGroundAlphaTransition see it
            // as gone.
            Timer.DestroyTimer(ref _showGroundTimer);
            _showGroundTimer = null;

            _ground.transform.position = _destPos;
            _ground.ShowGround();
        }

        /// <summary>
        /// Puts the ground back under the view's data object at its origin and forgets it, so a
        /// second call does nothing.
        /// </summary>
        private void DockGround()
        {
            if (_ground == null || _view.ViewData == null)
            {
                return;
            }

            _ground.transform.parent = _view.ViewData.transform;
            _ground.transform.localPosition = Vector3.zero;
            _ground = null;
        }

        private void StopGroundAlphaTransition()
        {
            Timer.DestroyTimer(ref _showGroundTimer);
            _showGroundTimer = null;

            if (_ground != null)
            {
                _ground.CancelTransition();
            }
        }
    }
}
