/*
 * Shows a tutorial character in one of two modes. In 3D mode it loads a character prefab by name
 * through ResourceStorage, instantiates it under the left or right container, and holds the
 * resource handle until unload. In 2D mode it puts a sprite into a scene image chosen by screen
 * side. The mode flag set by Init or LoadNpc decides what UnloadNpc tears down and whether
 * animation calls reach the character. _npc holds the current character, and the background image
 * is turned on when a character appears and off when it is removed.
 */
using System;
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Log;
using Elravan.Resources;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Tutorial;
using Evtedor.Tutorial.Helpers;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace Evtedor.Gui.Controllers
{
	public class NpcViewer : MonoBehaviour
	{
		[SerializeField] private GameObject _containerForLeft;
		[SerializeField] private GameObject _containerForRight;
		/// <summary>
		/// Scene images paired with their TutorialNpc; ShowNpcSprite picks the first entry whose
		/// character reports the requested location.
		/// </summary>
		[SerializeField] private LocationToImage[] _npcImages;
		[SerializeField] private GameObject _canvas;
		[SerializeField] private Image _background;
		[SerializeField] private Animator _backgroundAnimator;

		public event Action Clicked;

		/// <summary>
		/// Handle for the 3D prefab being loaded or shown; it is disposed before a new load and on
		/// unload.
		/// </summary>
		private IResource<GameObject> _resourceNpc;
		private TutorialNpc _npc;
		private bool _is2d;

		[Serializable]
		public class LocationToImage {
			public TutorialNpc Npc;
			public Image Image;
		}

		public void Init(bool is2d = false)
		{
			_is2d = is2d;
		}

		private void OnDestroy()
		{
			UnloadNpc();
		}

		/// <summary>
		/// In 2D mode nothing is loaded, since 2D characters come from _npcImages through
		/// ShowNpcSprite.
		/// </summary>
		public void LoadNpc(string name, bool is2d = false)
		{
			_is2d = is2d;
			if (_is2d) {
				return;
			}

			if (_resourceNpc != null) {
				_resourceNpc.Dispose();
			}
			// The asset arrives through the LoadNpcFromPrefab callback, which may run after this
			// call returns.
			_resourceNpc = ResourceStorage.Instance.Get<GameObject>(name);
			_resourceNpc.GetAsset(LoadNpcFromPrefab);
		}

		/// <summary>
		/// In 2D mode it only hides the scene characters and the background, and animated has no
		/// effect. In 3D mode it destroys the instance, with animated delaying the destroy by the
		/// hide animation length so it can play, then releases the prefab resource.
		/// </summary>
		public void UnloadNpc(bool animated = false)
		{
			if (_is2d) {
				if (_npcImages != null) 
				{
					foreach (var image in _npcImages) 
					{
						if (image != null && image.Npc != null) {
							image.Npc.gameObject.SetActive(false);
						}
					}
				}
				if (_background != null) {
					_background.enabled = false;
				}
			} 
			else 
			{
				if (_npc != null) {
					if (animated) {
						_npc.PlayHideAnimation();
						Destroy(_npc.gameObject, _npc.GetHideAnimationTime());
					} else {
						Destroy(_npc.gameObject);
					}
					_npc = null;
					_background.enabled = false;
				}
				if (_resourceNpc != null) {
					_resourceNpc.Dispose();
					_resourceNpc = null;
				}
			}
		}

		public void ShowNpcSprite(string npcSprite, TutorialNpc.NpcLocation npcLocation)
		{
			// The background fade-in restarts only when the background was hidden, so consecutive
			// sprites shown on screen do not replay it.
			if (!_background.enabled) {
				_background.enabled = true;
				_backgroundAnimator.Play("Show", 0, 0f);
			}

			var npc = _npcImages.FirstOrDefault(p => p.Npc.GetNpcLocation() == npcLocation);

			npc.Image.sprite = ResourceStorage.Instance.Get<Sprite>(npcSprite).Asset;
			npc.Image.SetNativeSize();

			npc.Image.gameObject.SetActive(true);

			// On devices with a safe area, a left image shifts by the x offset and a right one by
			// z; any other location gets 0. Only the x position is set.
			if(DeviceSafeAreaProvider.IsSafeArea()) {
				var safeAreaOffsets = DeviceSafeAreaProvider.SafeAreaOffsets;
                float offset = npc.Npc.GetNpcLocation() == TutorialNpc.NpcLocation.Left ? safeAreaOffsets.x : 
					npc.Npc.GetNpcLocation() == TutorialNpc.NpcLocation.Right ? safeAreaOffsets.z : 0;
				
				npc.Image.transform.localPosition = new Vector3(offset, 0f, 0f);		
			}
			
			// In 2D mode _npc points to the scene character rather than a new instance, so
			// UnloadNpc hides it instead of destroying it.
			_npc = npc.Npc;
			_npc.PlayShowAnimation();
			_npc.gameObject.SetActive(true);

		}

		public void LoadNpcFromPrefab(GameObject prefab)
		{
			// Clears any previous character first, keeping the resource just loaded, so only one
			// prefab is ever shown.
			var resource = _resourceNpc;
			_resourceNpc = null;
			UnloadNpc();
			_resourceNpc = resource;
			
			var npcObject = Instantiate(prefab);
			_npc = npcObject.GetComponent<TutorialNpc>();

			Transform container = null;
			// Only Left and Right have containers; any other location leaves container null, so
			// SetParent places the object at the scene root.
			switch (_npc.GetNpcLocation()) {
				case TutorialNpc.NpcLocation.Left:
					container = _containerForLeft.transform;
					break;
				case TutorialNpc.NpcLocation.Right:
					container = _containerForRight.transform;
					break;
			}
			npcObject.transform.SetParent(container);
		
			// Reset after parenting so the character sits at the container's origin with the
			// container's rotation and scale.
			npcObject.transform.localRotation = Quaternion.identity;
			npcObject.transform.localPosition = Vector3.zero;
			npcObject.transform.localScale = Vector3.one;
			_background.enabled = true;

			_backgroundAnimator.Play("Show", 0, 0f);
		}

		public void PlayAnimation(string name, float duration, float fadeLength)
		{
			if (!_is2d)
			{
				_npc.PlayAnimation(name, duration, fadeLength);
			}
		}

		public void PlayHideAnimation()
		{
			if (!_is2d)
			{
				_npc.PlayHideAnimation();
			}
		}

		public GameObject GetCanvas()
		{
			return _canvas;
		}

		public float GetShowAnimationTime()
		{
			return _npc != null ? _npc.GetShowAnimationTime() : 0f;
		}

		public float GetHideAnimationTime()
		{
			return _npc != null ? _npc.GetHideAnimationTime() : 0f;
		}

		/// <summary>
		/// Needs a current character; with _npc null this call throws.
		/// </summary>
		public TutorialNpc.NpcLocation GetNpcLocation()
		{
			return _npc.GetNpcLocation();
		}

		public void OnClick()
		{
			if (Clicked != null) {
				Clicked();
			}
		}
	}
}
