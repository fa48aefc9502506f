/*
 * Shows information about a map item: its name in upper case, its level counted from one, its
 * localized description, a column of header and detail rows, and a 3D preview drawn into an image
 * area. Init fills the texts and rows and starts loading the preview. The preview is shown only
 * while the dialog is open, whether loading ends before or after opening. While the dialog exists,
 * another view coming to the top hides the detail tooltips and the preview. Closing or disposing
 * the dialog destroys the renderer, and disposing also ends the TopChanged subscription.
 */
using Evtedor;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Fx;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Utils.GuiEffect;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/InfoDialog")]
    public class InfoDialog : GuiController
    {
        [SerializeField]
        private Text			_title;

		[SerializeField]
		private Text			_levelLabel;

		[SerializeField]
		private Text 			_description;

        [SerializeField]
        private VerticalLayoutGroup _detailsContainer;

        [SerializeField]
        private GameObject _detailsItemPrefab;

        [SerializeField]
        private GameObject _headerItemPrefab;

		[SerializeField]
		private GameObject _previewRendererPrefab;

		[SerializeField]
		private GameObject _spinner;

		[SerializeField]
        private Vector3 _previewItemRotation;

        [SerializeField]
		private RectTransform _imageRect;

		[SerializeField]
        private SpritesMap _spriteMap;

        private PreviewRenderer _previewRenderer;

        private float? _filledStatus;

        public void Init(IMapItemModel model)
        {
            // Storage models also give their fill level, which OnPreviewLoaded later applies to
            // the preview as a disable factor.
            var resStorageModel = model as ResStorageModel;
            if (resStorageModel != null)
            {
                _filledStatus = resStorageModel.GetFilledStatus();
            }
            Init(model.MapItemDef, model.Level, model.GetDetailsInfo(false));
        }

        public virtual void Init(MapItemDef mapItemDef, int level, List<ItemDetailsEntry> entries)
        {
            // Each Init call subscribes again, while OnDispose removes the handler only once.
            _guiManager.TopChanged += OnTopChanged;

            _title.text = mapItemDef.GetFormattedName().ToUpperInvariant();
            // The level is zero-based here, so level 0 is shown as 1 in the localized format.
            _levelLabel.text = String.Format(Locale.TryGet("formated_level").ToUpperInvariant(), level + 1);
            
			_description.text = Locale.TryGet(mapItemDef.desc);
			
			InitializeDetails(entries);

            // The preview uses the prefab of the "idle" state at the given level, so the level
            // must be a valid index into mapItemDef.levels.
            InitializePreview(mapItemDef.levels[level].states["idle"].prefabId);
		}

        private void AddHeader(ItemDetailsEntry entry)
        {
            var elementObject = _headerItemPrefab.InstantiateInParent<InfoHeaderElement>(_detailsContainer.transform);
            elementObject.Init(entry.Label);
        }

        private void AddDetails(ItemDetailsEntry entry)
        {
            var elementObject = _detailsItemPrefab.InstantiateInParent<InfoDetailsElement>(_detailsContainer.transform);
            elementObject.Init(entry, _spriteMap);
        }

        private void InitializeDetails(List<ItemDetailsEntry> entries)
        {
			foreach(var entry in entries)
			{
				if(entry.IsHeader)
				{
					AddHeader(entry);
				}
				else
				{
					AddDetails(entry);
				}
			}
		}

        private void InitializePreview(string prefabId)
        {
            _previewRenderer = _previewRendererPrefab.InstantiateInParent<PreviewRenderer>();
            // The renderer turns the spinner on or off through the SetActive delegate and calls
            // OnPreviewLoaded once the prefab object exists.
            _previewRenderer.Init(prefabId, _imageRect, _previewItemRotation, false, _spinner.SetActive, OnPreviewLoaded);
		}

        protected override void OnOpened()
        {
            // Opening may come before or after loading ends, so ShowPreview is called from both
            // places and the later one shows the preview.
            ShowPreview();
        }

        private void OnPreviewLoaded(GameObject previewObject)
        {
            if (_filledStatus != null)
            {
                previewObject.GetComponent<RenderHelper>().SetDisableFactor(_filledStatus.Value);
            }
            _previewRenderer.TryShowIdleAnimation();
            // If the dialog is not open yet, this call does nothing and OnOpened shows the preview
            // later.
            ShowPreview();
        }

        private void ShowPreview()
        {
            if (!_isDialogOpened)
            {
                return;
            }
            if(_previewRenderer != null)
            {
                _previewRenderer.Show(true);
                // The spinner stays visible until the renderer reports that its object has loaded.
                _spinner.SetActive(!_previewRenderer.IsLoaded);
            }
        }

        public void OnCloseClicked()
        {
            // The renderer is destroyed before the close request, and its field is cleared, so the
            // later dispose does not destroy it a second time.
            DestroyPreviewRenderer();
            _guiManager.Close(this);
        }

        private void DestroyPreviewRenderer()
        {
            if (_previewRenderer != null && _previewRenderer.gameObject != null)
            {
                GameObject.Destroy(_previewRenderer.gameObject);
                _previewRenderer = null;
            }
        }

        private void OnTopChanged(IGuiView view)
        {
            // When another view is on top, open tooltips of the detail rows are hidden.
            if (!ReferenceEquals(view, this))
            {
                var subTooltips = _detailsContainer.GetComponentsInChildren<InfoDetailsElement>();
                foreach (var subItem in (subTooltips ?? new InfoDetailsElement[0]))
                {
                    subItem.HideTooltip();
                }
            }
            if (_previewRenderer != null && !GameStateManager.GameState.IsLoading())
            {
                // The preview object is active only while this dialog is the top view; while the
                // game state is loading, its active flag is left as it is.
                _previewRenderer.gameObject.SetActive(ReferenceEquals(view, this));
            }
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            _guiManager.TopChanged -= OnTopChanged;
            DestroyPreviewRenderer();
        }
    }
}
