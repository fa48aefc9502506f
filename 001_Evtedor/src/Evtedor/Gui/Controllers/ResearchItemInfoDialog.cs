/*
 * Shows a read-only card for one research entry: its localized title, its level counted from 1,
 * its description, one detail row per entry, and a 3D preview. A PreviewRenderer is created in
 * Init and is shown only when the dialog is open and the renderer exists, whichever of those
 * happens last. Outside the Location game state, the renderer is hidden while another view is on
 * top. Back runs the callback given to Init before closing. Close and OnDispose both destroy the
 * renderer.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/UnitUpgradeDialog/ResearchItemInfoDialog")]
    public class ResearchItemInfoDialog : GuiController
	{
		[SerializeField]
		private Vector3 _previewItemRotation;

		[SerializeField]
		private Text _title;

		[SerializeField]
		private Text _levelLabel;

		[SerializeField]
		private Text _description;

		[SerializeField]
		private VerticalLayoutGroup _detailsContainer;

		[SerializeField]
		private GameObject _detailsItemPrefab;

		[SerializeField]
		private GameObject _previewRendererPrefab;

		[SerializeField]
		private RectTransform _imageRect;

		[SerializeField]
		private GameObject _spinner;

		[SerializeField]
		private SpritesMap _spritesMap;

		private PreviewRenderer _previewRenderer;

		/// <summary>
		/// Set by Init and cleared in OnDispose.
		/// </summary>
		private Action _prevDialogCallback;

		public void Init(InfoDialogEntry entry, Action backCallback = null, bool showBonus = false)
		{
			_guiManager.TopChanged += OnTopChanged;
			_prevDialogCallback = backCallback;
			int level = entry.Level;
			_title.text = Locale.TryGet(entry.Name).ToUpperInvariant();
			// The stored level is zero-based, so level 0 is shown as 1.
			_levelLabel.text = Locale.TryGet("formated_level", level + 1).ToUpperInvariant();
			_description.text = Locale.TryGet(entry.Desc);
			InitializeDetails(entry.GetDetails(false, showBonus));
			InitializePreview(entry);
		}

		private void InitializeDetails(List<ItemDetailsEntry> entries)
		{
			foreach (ItemDetailsEntry entry in entries)
			{
				InfoDetailsElement infoDetailsElement = global::GameObjectExtensions.InstantiateInParent<InfoDetailsElement>(_detailsItemPrefab.gameObject, _detailsContainer.transform, false);
				infoDetailsElement.Init(entry, _spritesMap);
			}
		}

		private void InitializePreview(InfoDialogEntry entry)
		{
			// The renderer has no parent, so it is not under the dialog and must be destroyed
			// explicitly.
			_previewRenderer = global::GameObjectExtensions.InstantiateInParent<PreviewRenderer>(_previewRendererPrefab, null, false);
			_previewRenderer.Init(entry.PrefabId, _imageRect, _previewItemRotation, entry.Rotatable, delegate(bool loading)
			{
				_spinner.SetActive(loading);
			}, delegate
			{
				OnPreviewLoaded();
			});
		}

		private void OnPreviewLoaded()
		{
			ShowPreview();
		}

		protected override void OnOpened()
		{
			ShowPreview();
		}

		private void ShowPreview()
		{
			// Called both when loading finishes and when the dialog opens, so the preview appears
			// whichever event comes second.
			if (_isDialogOpened && !(_previewRenderer == null))
			{
				_previewRenderer.Show(show: true);
			}
		}

		public void OnBackClicked()
		{
			if (_prevDialogCallback != null)
			{
				// Runs before Close, letting the previous dialog open first.
				_prevDialogCallback();
			}
			Close();
		}

		public override void Close()
		{
			DestroyPreviewRenderer();
			base.Close();
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			_guiManager.TopChanged -= OnTopChanged;
			_prevDialogCallback = null;
			DestroyPreviewRenderer();
		}

		private void OnTopChanged(IGuiView view)
		{
			if (!(_previewRenderer == null) && GameStateManager.GameState != GameState.Location)
			{
				// The renderer stays active only while this exact dialog is the top view.
				_previewRenderer.gameObject.SetActive(object.ReferenceEquals(view, this));
			}
		}

		private void DestroyPreviewRenderer()
		{
			// The Unity null check also catches an already destroyed object. Clearing the field
			// makes a second call from Close or OnDispose do nothing.
			if (!(_previewRenderer == null) && !(_previewRenderer.gameObject == null))
			{
				UnityEngine.Object.Destroy(_previewRenderer.gameObject);
				_previewRenderer = null;
			}
		}
	}
}
