/*
 * A tappable shortcut tile with a localised title and an icon that runs a supplied callback when
 * clicked. The icon comes either from an asset id, loaded through the resource storage and applied
 * in a callback, or from a sprite given directly.
 */
using System;
using Elravan.Locale;
using Elravan.Common.Resources;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class PresentationScreenGoToElement : MonoBehaviour
	{
	    [SerializeField]
	    private Text _title;
		[SerializeField]
		private Image _icon;

	    private Action _clickCallback;
	    /// <summary>
	    /// Set only by the asset-id overload; released in OnDestroy.
	    /// </summary>
	    private IResource<Sprite> _localIconResource;

	    public void Init(string titleLocaleKey, string iconAssetId, Action clickCallback)
	    {
	        InitCommon(titleLocaleKey, clickCallback);
	        _localIconResource = ResourceStorage.Instance.Get<Sprite>(iconAssetId);
            _localIconResource.GetAsset(UpdateIcon);
	    }

        public void Init(string titleLocaleKey, Sprite iconAsset, Action clickCallback)
        {
            InitCommon(titleLocaleKey, clickCallback);
            _icon.sprite = iconAsset;
            // Both icon paths keep the sprite's aspect ratio.
            _icon.preserveAspect = true;
        }

	    private void InitCommon(string titleLocaleKey, Action clickCallback)
	    {
	        _clickCallback = clickCallback;
	        _title.text = Locale.TryGet(titleLocaleKey);
	    }

	    private void UpdateIcon(Sprite sprite)
	    {
	        _icon.sprite = sprite;
            _icon.preserveAspect = true;
	    }

		public void OnClick()
		{
			if (_clickCallback != null)
			{
				_clickCallback();
			}
		}

	    private void OnDestroy()
	    {
	        if (_localIconResource != null)
	        {
	            _localIconResource.Dispose();
	        }
	    }
	}
}
