/*
 * Clan map version of the map item menu manager. The shared bubble, a member info bubble and a
 * time progress bar all live under the dynamic canvas's ClanGlobalPersistentContainer. The info
 * bubble and progress bar go into a per-item container that GetPersistentContainer creates lazily
 * and that is moved each update to the follow point plus the bottom anchor. RemoveProgressBar
 * drops the container once it has no children left, and Dispose destroys it together with whatever
 * it still holds.
 */
using System.Collections;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;

namespace Evtedor.GlobalMap
{
    public class ClanGlobalMapItemMenuManager : GlobalMapItemMenuManager
    {
        private RectTransform _persistentContainer;

        private RectTransform _timeProgressBar;

        private ClanMemberInfoBubble _infoBubble;

        /// <summary>
        /// Remembers the last SetVisible value so an info bubble created afterwards starts in that
        /// state; before any call it is false, so new bubbles start hidden.
        /// </summary>
        private bool _infoBubbleEnabled;

        /// <summary>
        /// Multiplies the scale passed to UpdatePersistentContainer; a scale of 2 gives a local
        /// scale of 0.6.
        /// </summary>
        private const float _baseContainersScale = 0.3f;

        protected ClanGlobalMapItemSettings ClanSettings {
            // Null when the settings are of another type, and CreateInfoBubble and AddProgressBar
            // then fail.
            get { return _settings as ClanGlobalMapItemSettings; }
        }

        protected override Evtedor.Common.CameraType CameraType {
            get { return Evtedor.Common.CameraType.ClanGlobalMap; }
        }

        public override GlobalItemBubble GetBubble()
        {
            // The bubble is created once and reused; as the last sibling it draws above the other
            // children of the container.
            if (_bubble == null)
            {               
                    _bubble = Settings.BubblePrefab.InstantiateInParent<GlobalItemBubble>(_dynamicCanvas.ClanGlobalPersistentContainer);
                    _bubble.transform.SetAsLastSibling();
               
                
                _bubbleTransform = (RectTransform)_bubble.transform;
            }
            _inited = false;
            return _bubble;
        }

        public void CreateInfoBubble(string title, int number, int infoValue, bool isEnemy)
        {
            // Only the newest bubble is kept in _infoBubble, so SetVisible and opacity updates
            // reach only that one.
            _infoBubble = ClanSettings.InfoBubblePrefab.InstantiateInParent<ClanMemberInfoBubble>(GetPersistentContainer());
            _infoBubble.Init(title, number, infoValue, isEnemy);
            _infoBubble.gameObject.SetActive(_infoBubbleEnabled);
        }

        protected override void SetVisible(bool enable)
        {
            base.SetVisible(enable);
            if (_infoBubble != null) {
                _infoBubble.gameObject.SetActive(enable);
            }
            _infoBubbleEnabled = enable;
        }

        public void UpdateInfoBubleOpacity(float opacity)
        {
            if (_infoBubble != null) {
                _infoBubble.UpdateOpacity(opacity);
            }
            if (_timeProgressBar != null) {
                _timeProgressBar.GetComponent<CanvasGroup>().alpha = opacity;
            }
        }

        public void AddProgressBar(float percent)
        {
            // A second call only updates the existing bar.
            if (_timeProgressBar != null) {
                UpdateProgressBar(percent);
                return;
            }
            var progressBar = ClanSettings.ProgressBarPrefab.InstantiateInParent<ResourceProgresBar>(GetPersistentContainer());
            progressBar.SetCapacity(100);
            _timeProgressBar = (RectTransform)progressBar.transform;
            _timeProgressBar.gameObject.SetActive(true);

            SetProgressValue(percent);
        }

        public void UpdateProgressBar(float percent)
        {
            SetProgressValue(percent);
        }

        private void SetProgressValue(float value)
        {
            var progressBar = _timeProgressBar.GetComponent<ResourceProgresBar>();
            float currValue = value * 100;
            // Fractions become whole percents, with a floor of 1 for any positive value: 0 gives
            // 0, 0.004 gives 0.4 and then 1, and 0.456 gives 45.6 and then 45.
            currValue = currValue <= 0 ? 0 : currValue <= 1 ? 1 : Mathf.FloorToInt(currValue);
            progressBar.SetValue((int) currValue, false);
        }

        public void RemoveProgressBar()
        {
            if (_timeProgressBar != null) {
                // Detaching first lowers the container's child count at once, because Destroy only
                // takes effect at the end of the frame, so the release check below sees the real
                // count.
                _timeProgressBar.transform.SetParent(null);
                Destroy(_timeProgressBar.gameObject);
                _timeProgressBar = null;
                ReleasePersistentContainer();
            }
        }

        protected override RectTransform GetPersistentContainer()
        {
            if (_persistentContainer == null)
            {
                // The camera cache is cleared whenever a new container appears.
                _persistentContainer = CreateContainerObject("MapItemUI_" + _parentName, _dynamicCanvas.ClanGlobalPersistentContainer);
                ClearCameraCache();
            }
            return _persistentContainer;
        }

        private void ReleasePersistentContainer()
        {
            if (_persistentContainer == null || _persistentContainer.childCount > 0)
                return;

            Destroy(_persistentContainer.gameObject);
            _persistentContainer = null;
        }

        private RectTransform CreateContainerObject(string containerName, Transform parent)
        {
            var container = new GameObject(containerName, typeof(RectTransform));
            container.transform.InitializeParent(parent);
            var rect = (RectTransform)container.transform;
            rect.pivot = Vector2.one / 2;
            return rect;
        }

        protected override void UpdatePersistentContainer(float scale)
        {
            base.UpdatePersistentContainer(scale);
            if (_persistentContainer == null)
                return;

            // On every update, the world follow point plus the bottom anchor offset is converted
            // to a canvas position for the active camera.
            _persistentContainer.anchoredPosition = CameraManager.Instance.GetCanvasPosition(CameraManager.Instance.ActiveCamera, FollowPoint + _bottomGuiAnchor);
            _persistentContainer.transform.localScale = Vector3.one * scale * _baseContainersScale;
        }

        public override void Dispose()
        {
            base.Dispose();
            if (_persistentContainer != null)
            {
                Destroy(_persistentContainer.gameObject);
                _persistentContainer = null;
            }
            // The bar was a child of the container, so it is gone too.
            _timeProgressBar = null;
        }

        protected override void UpdateShowMenu()
        {
            base.UpdateShowMenu();
            // LateUpdate is called directly so that the menu is positioned in this same frame.
            LateUpdate();
            if (_menuShown)
                StartCoroutine(OnMenuInitialized());
        }

        /// <summary>
        /// Waits for the end of the current frame before clearing the camera cache, so the clear
        /// happens after this frame's rendering.
        /// </summary>
        private IEnumerator OnMenuInitialized()
        {
            yield return new WaitForEndOfFrame();
            ClearCameraCache();
        }
    }
}
