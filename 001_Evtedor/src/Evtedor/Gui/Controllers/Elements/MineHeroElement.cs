/*
 * Shows one hero slot in a mine: Init stores a hero id and loads its icon asynchronously, and
 * ClearHero restores the original sprite and hides the placement marker. ButtonClick reports the
 * current HeroId, which is null after ClearHero, and the event is dropped when the object is
 * destroyed.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Resources;
using lanvetor.evtedor.gameData;
using Evtedor.Tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class MineHeroElement : MonoBehaviour
    {
        #region inspector
        
        [SerializeField]
        private Image _heroIcon;
        [SerializeField]
        private Image _heroPlacmentIcon;

        #endregion

        private Sprite _initialImage;

        public event Action<int?> ButtonClick;

        public int? HeroId { get; private set; }

        /// <summary>
        /// The sprite showing before the hero's icon is remembered so that ClearHero can restore
        /// it.
        /// </summary>
        public void Init(string heroIconId, int heroId)
        {
            HeroId = heroId;
            _initialImage = _heroIcon.sprite;
            IResource<Sprite> ownerImgRes = ResourceStorage.Instance.Get<Sprite>(heroIconId);
            ownerImgRes.GetAsset(sprite => OnSpriteLoaded(sprite, _heroIcon));
            _heroPlacmentIcon.gameObject.SetActive(true);
        }

        public void ClearHero()
        {
            HeroId = null;
            _heroIcon.sprite = _initialImage;
            _heroIcon.SetNativeSize();
            _heroPlacmentIcon.gameObject.SetActive(false);
        }

        /// <summary>
        /// A null sprite keeps the current image. The scale is reset to 1 in both cases.
        /// </summary>
        void OnSpriteLoaded(Sprite sprite, Image image)
        {
            if (sprite != null)
            {
                image.sprite = sprite;
                image.SetNativeSize();
            }
            image.transform.localScale = Vector3.one;
        }

        public void OnButtonClick()
        {
            if (ButtonClick != null)
            {
                ButtonClick(HeroId);
            }
        }

        /// <summary>
        /// Removes the subscribers so they are not kept alive by a destroyed object.
        /// </summary>
        private void OnDestroy()
        {
            ButtonClick = null;
        }
    }
}
