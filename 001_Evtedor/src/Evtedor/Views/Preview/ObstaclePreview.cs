/*
 * Obstacle preview with no level text and no battle stats. Tapping hides this object's renderer
 * and spawns a non-tappable copy at the same position. The copy plays the select animation once
 * its asset loads. After the animation's length it is destroyed, and the original renderer is
 * shown again.
 */
using System.Collections;
using Evtedor.Views.Common;
using UnityEngine;

namespace Evtedor.Views.Preview
{
    public class ObstaclePreview : MapItemPreview<Models.IMapItemModel>
    {
        public bool IsTapable = true;
        private ObstaclePreview _tapObstacleCopy = null;

        protected override string GetObjectLevelText()
        {
            return string.Empty;
        }

        protected override MapItemViewBattleStats GetObjectStats()
        {
            return new MapItemViewBattleStats();
        }

        #region IPointerUpHandler implementation

        public override void OnPointerUp(UnityEngine.EventSystems.BaseEventData eventData)
        {
            // Taps are ignored while a copy is alive; copies themselves are non-tappable, so a
            // copy never spawns another.
            if (!IsTapable || _tapObstacleCopy != null)
            {
                return;
            }

            base.OnPointerUp(eventData);

            // Without a select animation there is no clip length to time the copy, so it only
            // warns.
            if (Settings.SelectAnimation == null)
            {
                Elravan.Log.Tracer.LogWarning("no select animation for obstacle " + _model.DefId, Elravan.Log.TagType.ALL);
                return;
            }

            _tapObstacleCopy = _dataCenter.MapView.CreateMapItemView(_model) as ObstaclePreview;
            _tapObstacleCopy.transform.position = this.gameObject.transform.position;
            _tapObstacleCopy.name = "TapObstacleCopy";
            _tapObstacleCopy.IsTapable = false;

            _renderHelper.SetActiveRendererObject(false);

            // Playing waits for the copy's asset load, since this event fires after the base load
            // handling.
            _tapObstacleCopy.OnObjectLoadedAction += () =>
            {
                _tapObstacleCopy.PlaySelectedAnimation();
            };

            // The copy lives exactly the clip length; its callback clears the reference and
            // re-enables the original renderer if it still exists.
            _tapObstacleCopy.PlanDestroy(Settings.SelectAnimation.length, () =>
            {
                _tapObstacleCopy = null;

                if (_renderHelper != null)
                {
                    _renderHelper.SetActiveRendererObject(true);
                }
            });

        }

        #endregion

        #region AssetLoader override

        public event System.Action OnObjectLoadedAction;

        protected override void OnObjectLoaded(GameObject obj)
        {
            base.OnObjectLoaded(obj);

            if (OnObjectLoadedAction != null)
            {
                OnObjectLoadedAction.Invoke();
            }
        }
        #endregion

        public void PlanDestroy(float delay, System.Action onDone)
        {
            StartCoroutine(DestroyTimer(delay, onDone));
        }

        private IEnumerator DestroyTimer(float delay, System.Action onDone)
        {
            // onDone runs before the object is destroyed, so the callback can still reach this
            // view's state.
            yield return new WaitForSeconds(delay);
            if(onDone != null)
            {
                onDone();
            }
            Destroy(this.gameObject);
        }

    }
}
