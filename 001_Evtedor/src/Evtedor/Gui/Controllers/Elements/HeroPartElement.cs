/*
 * Shows a hero-part entry in a market carousel, always in its locked look: a desaturated portrait
 * loaded asynchronously and the collected count against the definition's part count.
 * SetEnvironment must run before Init, because Init reads the hero definition from _defs. Clicks
 * on the element or its info button are raised as events with the hero def id. OnDestroy disposes
 * the sprite loader and clears Clicked.
 */
using Evtedor.Extension;
using Evtedor.Gui.Data.Heroes;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Resources;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class HeroPartElement : MarketElementBase, ICarouselItem<HeroPartData>
    {
        [SerializeField]
        Image _heroImage;

        [SerializeField]
        Text _hintText;

        [SerializeField]
        Text _levelText;

        [SerializeField]
        GameObject _lockedTopContainer;

        [SerializeField]
        Text _lockedCollectText;

        [SerializeField]
        GameObject _unlockedTopContainer;

        [SerializeField]
        Text _unlockedCollectText;

        [SerializeField]
        GameObject _detailsContainer;

        [SerializeField]
        Text _detailsHealthText;

        [SerializeField]
        Text _detailsDamageText;

        [SerializeField]
        Image _heroStatusIcon;

        [SerializeField]
        Transform _fuseStarsContainer;

        [SerializeField]
        GameObject _fuseStarPrefab;

        [SerializeField]
        SpritesMap _spritesMap;

        public event Action<string> Clicked;

        public event Action<string> InfoClicked;

        public HeroPartData Data { get; private set; }

        /// <summary>
        /// Casts the transform, so the element must sit under a RectTransform.
        /// </summary>
        public RectTransform Rect { get { return (RectTransform)transform; } }

        /// <summary>
        /// Kept so OnDestroy can dispose the loaded sprite resource.
        /// </summary>
        IResource<Sprite> _heroImageLoader;

        string _defId;

        DefData _defs;

        public void SetEnvironment(DefData defs)
        {
            _defs = defs;
        }

        public void Clear()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Resets the locked, unlocked, details, stars and status parts each time, so a reused
        /// element shows no earlier state.
        /// </summary>
        public void Init(HeroPartData data)
        {
            Data = data;
            _defId = Data.DefId;
            var def = _defs.heroes[_defId];
            _heroImageLoader = ResourceStorage.Instance.Get<Sprite>(def.icon);
            _heroImageLoader.GetAsset(sprite =>
            {
                // May run after Init returns, once the asset is loaded.
                _heroImage.sprite = sprite;
            });
            _hintText.text = Locale.TryGet("heropart_open_hint");
            _fuseStarsContainer.gameObject.SetActive(false);
            _lockedTopContainer.SetActive(true);
            _unlockedTopContainer.SetActive(false);
            _detailsContainer.SetActive(false);
            _heroStatusIcon.gameObject.SetActive(false);

            GuiEffect.Desaturate(_heroImage.gameObject, this, true);
            // The owned part count and the definition's required count are passed as format
            // arguments to the localized text.
            _lockedCollectText.text = Locale.TryGet("heropart_collected", Data.Count, def.partCount);
        }

        public void InfoButtonClick()
        {
            // Events with no subscribers are skipped.
            if (InfoClicked != null)
            {
                InfoClicked(_defId);
            }
        }

        public void OnClicked()
        {
            if (Clicked != null)
            {
                Clicked(_defId);
            }
        }

        void OnDestroy()
        {
            if (_heroImageLoader != null)
            {
                _heroImageLoader.Dispose();
                _heroImageLoader = null;
            }

            Clicked = null;
        }
    }
}
