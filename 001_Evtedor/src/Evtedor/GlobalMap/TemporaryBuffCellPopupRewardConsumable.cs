/*
 * Shows one reward consumable: Init asks the shared resource storage for the icon sprite and
 * assigns it when the asset callback fires. The amount text is the number, or "???" when the
 * amount is null. Dispose releases the loader and clears it, so a second call does nothing.
 */
using Elravan.Common.Resources;
using Elravan.Resources;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.GlobalMap
{
    public class TemporaryBuffCellPopupRewardConsumable : MonoBehaviour, IDisposable
    {
        [SerializeField]
        private Image _resourceImage;

        [SerializeField]
        private Text _resourceAmountText;

        private IResource<Sprite> _iconLoader;

        public void Init(string resourceIcon, int? amount)
        {
            _iconLoader = ResourceStorage.Instance.Get<Sprite>(resourceIcon);
            _iconLoader.GetAsset(sprite => {
                _resourceImage.sprite = sprite;
            });

            _resourceAmountText.text = amount.HasValue ? amount.Value.ToString() : "???";
        }

        public void Dispose()
        {
            if (_iconLoader != null)
            {
                _iconLoader.Dispose();
                _iconLoader = null;
            }
        }
    }
}
