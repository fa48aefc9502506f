/*
 * Builds and tears down the map-cell menu UI for the NPC chain global map under the dynamic
 * canvas's NPC chain persistent container. The bubble and the persistent container are each
 * created on first request and then reused. Dispose destroys the container. Camera caches are
 * cleared when the container is created, and again at the end of the frame after a menu is shown.
 */
using JetBrains.Annotations;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;


namespace Evtedor.GlobalMap
{
	public class NpcChainGlobalMapItemMenuManager : GlobalMapItemMenuManager
	{
		protected override CameraType CameraType
		{
			get { return CameraType.NpcChainGlobalMap; }
		}

		private RectTransform _persistentContainer;

		public GlobalItemBubble CreateBubble()
		{
			if (_bubble == null)
			{
				// The bubble is created once, and later calls return the same one.
				// SetAsLastSibling draws it above the other children of the container.
				_bubble = Settings.BubblePrefab.InstantiateInParent<GlobalItemBubble>(_dynamicCanvas.NpcChainGlobalPersistentContainer, false);
				_bubble.transform.SetAsLastSibling();
				_bubbleTransform = (RectTransform)_bubble.transform;
			}
			// This flag is reset on every call, including when the existing bubble is reused.
			_inited = false;
			return _bubble;
		}

		public override void Dispose()
		{
			base.Dispose();
			if (_persistentContainer != null)
			{
				Object.Destroy(_persistentContainer.gameObject);
				_persistentContainer = null;
			}
		}

		protected override RectTransform GetPersistentContainer()
		{
			if (_persistentContainer == null)
			{
				_persistentContainer = CreateContainerObject("MapItemUI_" + _parentName,
					_dynamicCanvas.NpcChainGlobalPersistentContainer);
				ClearCameraCache();
			}
			return _persistentContainer;
		}

		private RectTransform CreateContainerObject(string containerName, Transform parent)
		{
			var container = new GameObject(containerName, typeof(RectTransform));
			container.transform.InitializeParent(parent);
			var rectTransform = (RectTransform)container.transform;
			// Sets a centred pivot, (0.5, 0.5).
			rectTransform.pivot = Vector2.one * 0.5f;
			return rectTransform;
		}

		protected override void UpdateShowMenu()
		{
			base.UpdateShowMenu();
			LateUpdate();
			if (_menuShown)
				StartCoroutine(OnMenuInitialized());
		}

		/// <summary>
		/// Waits until the current frame has finished rendering, so the cache is cleared after the
		/// shown menu's first frame.
		/// </summary>
		private System.Collections.IEnumerator OnMenuInitialized()
		{
			yield return new WaitForEndOfFrame();
			ClearCameraCache();
		}
	}
}
