/*
 * Abstract base for a menu that follows an object on the map. Init must run first: it captures the
 * settings, the canvas and the followed transform, and it looks up the camera named by the
 * subclass's CameraType. Until Init runs, LateUpdate does nothing. After that, each LateUpdate
 * passes renderer visibility changes to SetVisible and skips work while the renderer is not
 * visible. It calls UpdateView when the camera has moved or visibility has just changed.
 * ClearCameraCache resets the stored camera position so the next LateUpdate redraws. Subclasses
 * supply InitButtons, UpdateView, UpdateShowMenu and the camera type.
 */
using Evtedor.Common;
using Evtedor.Gui.Canvases;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.Views.Behaviours
{
    public abstract class MapItemMenuManager : MonoBehaviour, IDisposable 
    {
		private Transform _followTransform;

		protected Camera _camera;
		protected Transform _cameraTransform;
		/// <summary>
		/// A sentinel position so that the first LateUpdate after Init or ClearCameraCache redraws,
		/// unless the camera sits exactly at (-1000, -1000, -1000).
		/// </summary>
		private Vector3 _prevPos = new Vector3(-1000f, -1000f, -1000f);
		protected CameraManager _cameraManager;
		protected double _timer;
		protected bool _isInited;

		protected CommonMapItemSettings _settings { get; private set; }
		protected DynamicCanvas _dynamicCanvas { get; private set; }
		protected GameCamera _gameCamera { get; private set; }

		protected Vector3 _topGuiAnchor { get; private set; }
		protected Vector3 _bottomGuiAnchor { get; private set; }

		/// <summary>
		/// Read live on each access, so it reflects the followed transform's current position and
		/// needs Init to have run.
		/// </summary>
		protected Vector3 FollowPoint { get { return _followTransform.position;} }

		protected bool _menuShown { get; private set; }
		private bool _wasVisible;
		protected string _parentName;
		protected Renderer _renderer;
		/// <summary>
		/// _renderer is never assigned in this class; while it stays null, visibility checks are
		/// skipped and UpdateView depends on camera movement alone.
		/// </summary>
		protected bool _isRendererVisible;

		// Abstract
		public abstract void InitButtons(System.Collections.Generic.Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttonCallbacks);

		public void Init(CommonMapItemSettings commonSettings, DynamicCanvas dynamicCanvas, Transform followTransform)
		{
			_settings = commonSettings;
			_dynamicCanvas = dynamicCanvas;
			_followTransform = followTransform;
			_parentName = _followTransform.gameObject.name;

			_menuShown = false;			

			_cameraManager = CameraManager.Instance;
			// CameraType is read during Init, so a subclass's property must already return a valid
			// value at that point.
			_gameCamera = _cameraManager.GetCamera(CameraType);
			_camera = _gameCamera.GetComponent<Camera>();
			_cameraTransform = _gameCamera.transform;
			ClearCameraCache();
			_isInited = true;
		}

		protected abstract CameraType CameraType { get; }

		public void ClearCameraCache()
		{
			_prevPos = new Vector3(-1000f, -1000f, -1000f);
		}

		public virtual void SetTopGuiAnchor(Vector3 topGuiAnchor)
		{
			_topGuiAnchor = topGuiAnchor;
		}

		public void SetBottomGuiAnchor(Vector3 point)
		{
			_bottomGuiAnchor = point;
		}

		public void ShowMenu(bool show)
		{
			// The cache is cleared even when the state is unchanged, so every call forces a redraw
			// on the next LateUpdate.
			ClearCameraCache();
			if (show == _menuShown)
				return;

			_menuShown = show;
			UpdateShowMenu();
		}
	    
        public virtual void SetTimerEnd(double timerEnd)
        {
            _timer = timerEnd;
        }

		protected virtual void SetVisible(bool enable)
		{
		}

		protected void LateUpdate()
		{
			if (_isInited)
			{
				var visibleChanged = false;
				if (_renderer != null)
				{
					_isRendererVisible = _renderer.isVisible;
					if (_wasVisible != _isRendererVisible)
					{
						SetVisible(_isRendererVisible);
						_wasVisible = _isRendererVisible;
						visibleChanged = true;
					}

					// Returning here leaves _prevPos untouched. When the renderer becomes visible
					// again, visibleChanged forces an update.
					if (!_isRendererVisible)
					{
						return;
					}
				}

				var currentPos = _cameraTransform.position;

				// Unity compares Vector3 values approximately, so tiny camera jitter does not
				// trigger UpdateView.
				if (currentPos != _prevPos || visibleChanged)
				{
					UpdateView();
					_prevPos = currentPos;
				}
			}
		}

        public void ForceUpdateView()
        {
            StartCoroutine(DoUpdateView());
        }

        /// <summary>
        /// The first call waits for the end of the frame and starts a second coroutine, which waits
        /// for another end of frame before calling UpdateView. The update therefore runs on a later
        /// frame than the call.
        /// </summary>
        private IEnumerator DoUpdateView(bool secondFrame = false)
        {
            yield return new WaitForEndOfFrame();
            if (secondFrame)
            {
                UpdateView();
            }
            else
            {
                StartCoroutine(DoUpdateView(true));
            }
        }

		protected abstract void UpdateView();
		protected abstract void UpdateShowMenu();

		protected float GetUIScaleRatio()
		{
			// The scale is measured at the followed position offset by the bottom GUI anchor.
			return _gameCamera.GetUIScaleRatio(FollowPoint + _bottomGuiAnchor);
		}

        private void OnDestroy()
        {
            Dispose();
        }

		public virtual void Dispose()
		{
            // Also stops pending ForceUpdateView coroutines; OnDestroy routes here, so destruction
            // cancels them too.
            StopAllCoroutines();
            _settings = null;
		}

		public virtual int ButtonsCount()
		{
			// Subclasses override this; the base reports no buttons.
			return 0;
		}
    }
}
