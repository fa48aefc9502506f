/*
 * Builds and drives the set of menu buttons for a map item. Init stores the settings and the
 * per-type ButtonInfo, shows the optional caption text and rebuilds the buttons through
 * UpdateView. It then clears LockOnBatch on the Info and BuyUnits buttons. UpdateView destroys any
 * earlier buttons and instantiates one per data entry, in enumeration order, into the next
 * container, adding a sale tag for discount types. The Set and Show methods reach a button by its
 * type and quietly skip types that were not built. AnimateShow and AnimateHide run the show and
 * hide animations as coroutines.
 */
using System.Collections;
using Evtedor.Utils;
using System;
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Gui.Controllers;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Views.Behaviours
{
	internal class MapItemMenuButtons : MonoBehaviour
	{
		[SerializeField]
		private GameObject _buttonPrefab;

		[SerializeField]
        private GameObject _saleTagPrefab;

		[SerializeField]
		private Text _buttonText;
		[SerializeField]
		private RectTransform[] _buttonContainers;

	    // data from init 
	    private LocationMapItemSettings _settings;
	    /// <summary>
	    /// Each entry takes the next container in order, so the entry count must not exceed
	    /// _buttonContainers.Length or UpdateView throws IndexOutOfRangeException.
	    /// </summary>
	    private Dictionary<CanvasButtonType, MapItemMenuButton.ButtonInfo> _buttonData;

        /// <summary>
        /// Buttons of these types get LockOnBatch set to false at the end of Init.
        /// </summary>
        private readonly List<CanvasButtonType> _activeOnBatchLock = new List<CanvasButtonType>
	    {
	        CanvasButtonType.Info, 
            CanvasButtonType.BuyUnits,
	    };

	    /// <summary>
	    /// Types that receive a sale tag and whose containers are moved to the end of the sibling
	    /// order.
	    /// </summary>
	    private readonly HashSet<CanvasButtonType> _discountedButtonTypes = new HashSet<CanvasButtonType>()
	        {
	            CanvasButtonType.UpgradeDiscount,
	            CanvasButtonType.ResearchDiscount,
	            CanvasButtonType.BoostHeroDiscount,
	            CanvasButtonType.CraftDiscount,
	            CanvasButtonType.SpeedUpDiscount,
	        };

		private readonly Dictionary<CanvasButtonType, MapItemMenuButton> _buttons = 
            new Dictionary<CanvasButtonType, MapItemMenuButton>();

	    public void Init(LocationMapItemSettings settings, Dictionary<CanvasButtonType, MapItemMenuButton.ButtonInfo> buttonData, string buttonText)
		{
		    _settings = settings;
		    _buttonData = buttonData;
			// Only null hides the caption; an empty string still shows an empty label.
			var hasText = buttonText != null;
			_buttonText.gameObject.SetActive(hasText);
			if(hasText)
			{
				_buttonText.text = buttonText;
			}
		    UpdateView();

            // Runs after UpdateView so that it affects the buttons that were just created.
            foreach (var kvp in _buttons)
            {
                if (_activeOnBatchLock.Contains(kvp.Key))
                {
                    _buttons[kvp.Key].Button.LockOnBatch = false;
                }
            }
		}

        private void UpdateView()
        {
            foreach(var item in _buttons.Values)
            {
                Destroy(item.gameObject);
            }
            _buttons.Clear();

            var containerIndex = 0;
            var discountTagsButtons = new List<Transform>();
            // Create Buttons
            foreach (var kvp in _buttonData)
            {
                // The index advances once per entry, e.g. the third entry goes into
                // _buttonContainers[2], whatever its type.
                var container = _buttonContainers[containerIndex++];
                var buttonComponent = _buttonPrefab.InstantiateInParent<MapItemMenuButton>(container);
                buttonComponent.name = "Button_" + kvp.Key;
                // The enum name doubles as the tutorial name, e.g. CanvasButtonType.Info gives
                // "Info".
                buttonComponent.Setup(_settings.GetSprite(kvp.Key), kvp.Key.ToString());
                buttonComponent.SetInfo(kvp.Value);

                if (_discountedButtonTypes.Contains(kvp.Key))
                {
                    var tag = _saleTagPrefab.InstantiateInParent(buttonComponent.gameObject);
                    // The tag is instantiated as a child of the button and offset by (5, 5) from
                    // its anchor.
                    tag.RectTransform().anchoredPosition = new Vector2(5f, 5f);
                    discountTagsButtons.Add(container.transform);
                }

                // NOTE sale tag buttons are at the end of the sibling index
                // they are used for tutorial highlight, and it could get wrong button rect if we don't use those buttons
                for (var i = discountTagsButtons.Count - 1; i >= 0; i--)
                {
                    // The whole list is replayed after every entry, so a later-tagged container
                    // ends up before earlier ones: with tagged containers A then B, the sibling
                    // order ends with B, A.
                    discountTagsButtons[i].SetAsLastSibling();
                }

                _buttons[kvp.Key] = buttonComponent;
            }
        }

        public void SetButtonInfo(CanvasButtonType type, MapItemMenuButton.ButtonInfo info)
		{
			MapItemMenuButton button;
			// A type absent from the current button data has no button, so the call does nothing.
			if (_buttons.TryGetValue(type, out button)) 
			{
				button.SetInfo(info);
			}
		}
		public void SetButtonValue(CanvasButtonType type, string value)
		{
			MapItemMenuButton button;
			if (_buttons.TryGetValue(type, out button)) 
			{
				button.SetValue(value);
			}
		}

		public void ShowPlusButtonIcon(CanvasButtonType type)
		{
			MapItemMenuButton button;
			if (_buttons.TryGetValue(type, out button)) 
			{
				button.ShowPlusIcon();
			}
		}
		public void AnimateShow()
		{
			StartCoroutine(AnimateShowCoro());
		}

		public void AnimateHide(Action cb)
		{
			StartCoroutine(AnimateHideCoro(cb));
		}

		private IEnumerator AnimateShowCoro()
		{
			// Plays the root clip, then activates each container in turn. It waits until that
			// container's clip passes half its length, or stops playing, before starting the next,
			// so the buttons appear one after another. Every container is activated, including
			// ones that received no button.
			GetComponent<Animation>().Play();
			foreach (var container in _buttonContainers)
			{
				var animation = container.GetComponent<Animation>();
				container.gameObject.SetActive(true);
				animation.Play();
				animation.wrapMode = WrapMode.Once;
				// Looks the state up by the default clip's name, so every container needs an
				// Animation with a clip assigned.
				var state = animation [animation.clip.name];
				while (state.normalizedTime < 0.5f && animation.isPlaying)
				{
					yield return null;
				}
			}
		}

		private IEnumerator AnimateHideCoro(Action cb)
		{
			GetComponent<Animation>().Play();
			// Starting at the end with speed -1 plays the show clip backwards.
			GetComponent<Animation>() [GetComponent<Animation>().clip.name].normalizedTime = 1f;
			GetComponent<Animation>() [GetComponent<Animation>().clip.name].speed = -1f;
			while (GetComponent<Animation>().isPlaying)
			{
				yield return null;
			}

			// Reached only after the reverse clip stops; if the coroutine is stopped first, for
			// example by deactivating this GameObject, the callback never runs.
			cb();
		}



	}
}
